/*
 * Keeps the user's page views and downloads at three levels: totals, today's, and recent ones not
 * yet reported. Each increase bumps all three of its kind under one lock and then raises the
 * change events. resetAll loads figures from the web service and clears the recent counts and
 * per-share rows; resetCount clears only those. Nothing here adds to HashInfo.
 */
using System;
using System.Collections.Generic;

namespace Sylelor.ContentSharing.Common
{
    /// <summary>
    /// A share's views and downloads since the last report to the web service.
    /// </summary>
    public class ZaprHashStatInfo
    {
        /// <summary>
        /// GroupID and HashCode name the share; PageView and Download are its counts.
        /// </summary>
        public int GroupID;
        public string HashCode;
        public long PageView;
        public long Download;
    }

    /// <summary>
    /// The page views and downloads of the user's space: totals (from the web service, then
    /// counted here), today's, and the recent ones not yet reported. Each change raises its event.
    /// </summary>
    public class ZaprRuntimeStatInfo
    {
        public event StatChange_TotalPageView totalPageViewChange;
        public event StatChange_TotalDownload totalDownloadChange;
        public event StatChange_TotalOfflinePageView totalOfflinePageView;
        public event StatChange_TodayPageView todayPageViewChange;
        public event StatChange_TodayDownload todayDownloadChange;
        public event StatChange_UpdateDateTime updateDataTime;

        /// <summary>
        /// Guards the counters and HashInfo in the methods below; the public fields can still be
        /// written directly, without the lock or the events.
        /// </summary>
        private readonly object _lock = new object();

        public long TotalPageView;
        public long TotalDownload;
        public long TotalOfflinePageView;
        public long TodayPageView;
        public long TodayDownload;
        /// <summary>
        /// Grow with each view or download and go back to 0 in resetCount and resetAll; today's
        /// counts change only by increase or resetAll.
        /// </summary>
        public long RecentPageView;
        public long RecentDownload;
        public DateTime UpdateDateTime = DateTime.Now;
        public List<ZaprHashStatInfo> HashInfo = new List<ZaprHashStatInfo>();

        public void increasePageView()
        {
            lock (_lock)
            {
                TotalPageView++;
                TodayPageView++;
                RecentPageView++;
                UpdateDateTime = DateTime.Now;
            }
            // Handlers get the field as read here, after the lock, so a concurrent increase may
            // already be counted in it.
            if (totalPageViewChange != null) totalPageViewChange(TotalPageView);
            if (todayPageViewChange != null) todayPageViewChange(TodayPageView);
            if (updateDataTime != null) updateDataTime(UpdateDateTime);
        }

        public void increaseDownload()
        {
            lock (_lock)
            {
                TotalDownload++;
                TodayDownload++;
                RecentDownload++;
                UpdateDateTime = DateTime.Now;
            }
            if (totalDownloadChange != null) totalDownloadChange(TotalDownload);
            if (todayDownloadChange != null) todayDownloadChange(TodayDownload);
            if (updateDataTime != null) updateDataTime(UpdateDateTime);
        }

        /// <summary>
        /// Forgets the recent counts once they have been reported.
        /// </summary>
        public void resetCount()
        {
            lock (_lock)
            {
                // Totals and today's counts stay, and no event is raised.
                RecentPageView = 0;
                RecentDownload = 0;
                HashInfo.Clear();
            }
        }

        /// <summary>
        /// Takes the figures the web service holds for the user.
        /// </summary>
        public void resetAll(long totalPageView, long totalDownload, long offlinePageView, long todayPageView, long todayDownload)
        {
            lock (_lock)
            {
                TotalPageView = totalPageView;
                TotalDownload = totalDownload;
                TotalOfflinePageView = offlinePageView;
                TodayPageView = todayPageView;
                TodayDownload = todayDownload;
                RecentPageView = 0;
                RecentDownload = 0;
                HashInfo.Clear();
                UpdateDateTime = DateTime.Now;
            }
            // Every figure's event fires, even if its value did not change, followed by the update
            // time.
            if (totalPageViewChange != null) totalPageViewChange(TotalPageView);
            if (totalDownloadChange != null) totalDownloadChange(TotalDownload);
            if (totalOfflinePageView != null) totalOfflinePageView(TotalOfflinePageView);
            if (todayPageViewChange != null) todayPageViewChange(TodayPageView);
            if (todayDownloadChange != null) todayDownloadChange(TodayDownload);
            if (updateDataTime != null) updateDataTime(UpdateDateTime);
        }
    }
}
