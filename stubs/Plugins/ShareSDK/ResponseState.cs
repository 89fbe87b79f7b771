// Stand-in for ShareSDK (cn.sharesdk.unity3d.ResponseState): the result of a share request.
namespace cn.sharesdk.unity3d
{
	public enum ResponseState
	{
		Success = 1,
		Fail = 2,
		Cancel = 3
	}
}
