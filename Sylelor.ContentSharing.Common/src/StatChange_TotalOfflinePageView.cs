/*
 * Handler shape that receives the total offline page-view count as a long.
 */
namespace Sylelor.ContentSharing.Common
{
	public delegate void StatChange_TotalOfflinePageView(long totalOfflinePageView);
}
