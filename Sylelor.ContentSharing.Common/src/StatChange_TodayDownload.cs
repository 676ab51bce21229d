/*
 * Handler shape that receives today's download count as a long.
 */
namespace Sylelor.ContentSharing.Common
{
	public delegate void StatChange_TodayDownload(long todayDownload);
}
