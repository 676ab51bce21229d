/*
 * Sort keys for groups, starting at 1, so PageView is 2.
 */
namespace Sylelor.ContentSharing.Common
{
	public enum GroupOrder
	{
		UserName=1,
		PageView
	}
}
