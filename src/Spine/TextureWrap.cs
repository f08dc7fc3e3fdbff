/*
 * Texture wrap modes; MirroredRepeat is listed first and so is the zero default.
 */
namespace Spine
{
	public enum TextureWrap
	{
		MirroredRepeat, ClampToEdge, Repeat
	}
}
