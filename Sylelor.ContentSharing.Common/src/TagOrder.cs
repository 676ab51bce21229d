/*
 * Sort keys for tags, numbered 1 to 4 from Title to PV.
 */
namespace Sylelor.ContentSharing.Common
{
	public enum TagOrder
	{
		Title=1,
		UserName,
		GroupName,
		PV
	}
}
