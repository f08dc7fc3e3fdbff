// Namespaces that the scripts import and use nothing from.
namespace Core.Task
{
}

namespace Core.Utilities
{
}

namespace Core.Windows
{
}

namespace Core.Sound.Xml
{
}

namespace Core.Controller
{
}
