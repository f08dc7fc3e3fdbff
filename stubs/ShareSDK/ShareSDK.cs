// Stand-in for the ShareSDK Unity plugin: there is no network and no share platform here, so the
// share menu answers at once through the handler that nothing was shared.
using System.Collections;

namespace cn.sharesdk.unity3d
{
    public enum ResponseState { Success, Fail, Cancel }

    public enum PlatformType { }

    public enum MenuArrowDirection { Up }

    public delegate void ShareResultEvent(ResponseState state, PlatformType type, Hashtable shareInfo, Hashtable error, bool end);

    public static class ShareSDK
    {
        public static void showShareMenu(ArrayList platforms, Hashtable content, int x, int y, MenuArrowDirection direction, ShareResultEvent resultHandler)
        {
            Hashtable error = new Hashtable();
            error["error_code"] = -1;
            error["error_msg"] = "no network";
            resultHandler(ResponseState.Fail, default(PlatformType), null, error, true);
        }
    }
}
