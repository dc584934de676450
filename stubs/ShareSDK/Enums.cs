// Stand-in for the ShareSDK plug-in's PlatformType and ResponseState enums (members used by src only).
namespace cn.sharesdk.unity3d
{
    public enum PlatformType
    {
        WeChatMoments = 23
    }

    public enum ResponseState
    {
        Success,
        Fail,
        Cancel
    }
}
