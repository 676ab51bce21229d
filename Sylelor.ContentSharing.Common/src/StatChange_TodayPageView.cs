/*
 * Handler shape that receives today's page-view count as a long.
 */
namespace Sylelor.ContentSharing.Common
{
	public delegate void StatChange_TodayPageView(long todayPageView);
}
