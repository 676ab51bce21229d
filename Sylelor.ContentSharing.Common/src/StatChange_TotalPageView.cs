/*
 * Handler shape that receives the total page-view count as a long.
 */
namespace Sylelor.ContentSharing.Common
{
	public delegate void StatChange_TotalPageView(long totalPageView);
}
