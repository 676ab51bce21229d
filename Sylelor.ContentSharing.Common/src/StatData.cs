/*
 * Groups total and recent page-view, download and offline-view counts, with a timestamp for each
 * set.
 */
using System;

namespace Sylelor.ContentSharing.Common
{
	public struct StatData
	{
		public long TotalPageView;
		public long TotalDownload;
		public long TotalOffineView;
		public DateTime TotalLastTime;
		public long RecentOfflineView;
		public long RecentPageView;
		public long RecentDownload;
		public DateTime RecentTime;
	}
}
