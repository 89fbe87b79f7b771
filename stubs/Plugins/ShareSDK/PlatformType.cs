// Stand-in for ShareSDK (cn.sharesdk.unity3d.PlatformType): the platform a share went to (the game names no platform).
namespace cn.sharesdk.unity3d
{
	public enum PlatformType
	{
	}
}
