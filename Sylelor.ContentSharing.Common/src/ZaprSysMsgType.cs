/*
 * System message layouts numbered from 1, so ContentAndDetailPage is 4.
 */
namespace Sylelor.ContentSharing.Common
{
	public enum ZaprSysMsgType
	{
		Text=1,
		ContentPage,
		DetailPage,
		ContentAndDetailPage
	}
}
