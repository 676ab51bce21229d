/*
 * Handler shape that receives the total download count as a long.
 */
namespace Sylelor.ContentSharing.Common
{
	public delegate void StatChange_TotalDownload(long totalDownload);
}
