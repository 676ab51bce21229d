/*
 * Group message kinds numbered 1 to 6, from JoinGroup through Download.
 */
namespace Sylelor.ContentSharing.Common
{
	public enum ZaprGroupMsgType
	{
		JoinGroup=1,
		QuitGroup,
		MaxMember,
		MaxShare,
		PageView,
		Download
	}
}
