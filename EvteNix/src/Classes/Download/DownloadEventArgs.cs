namespace EvteNix.Classes.Download
{
	using System;

    /// <summary>
    /// This class extends EventArgs. This class receives the signal from the plugins as they raise calls to the plugin host.
    /// This raises an event from plugin proxy classes.
    /// </summary>
    public class DownloadEventArgs : EventArgs
    {
        /// <summary>
        /// Fields that the chosen constructor does not set stay at zero or null. For example, a
        /// state-only event reports 0 percent.
        /// </summary>
        long currentFileSize;
        string downloadState;
        int percentDone;
        long totalFileSize;

        /// <summary>
        /// Public constructor
        /// </summary>
        /// <param name="state">State of download</param>
        public DownloadEventArgs(string state)
        {
            this.downloadState = state;
        }

        /// <summary>
        /// This constructor is used to pass the state and % of task done value
        /// </summary>
        /// <param name="percentDone"></param>
        /// <param name="state"></param>
        public DownloadEventArgs(int percentDone, string state)
        {
            this.percentDone = percentDone;
            this.downloadState = state;
        }

        /// <summary>
        /// Public constructor
        /// </summary>
        /// <param name="totalFileSize">Total file size</param>
        /// <param name="currentFileSize">Curren file size</param>
        public DownloadEventArgs(long totalFileSize, long currentFileSize)
        {
            this.totalFileSize = totalFileSize;
            this.currentFileSize = currentFileSize;
            // The sizes are converted to double before dividing, so the result is not cut to 0 by
            // integer division. For example, 250 of 1000 bytes gives 25. If totalFileSize is 0,
            // the quotient is NaN or infinity, and the int cast of that value is not a meaningful
            // percentage. The percentage is computed only here, so changing the sizes later
            // through the setters does not update PercentDone.
            this.percentDone = (int)(((double)currentFileSize / (double)totalFileSize) * 100.0);
        }

        /// <summary>
        /// Property to allow check the current file size in byte
        /// </summary>
        public long CurrentFileSize { get { return this.currentFileSize; } set { this.currentFileSize = value; } }

        /// <summary>
        /// Property to allow check the download state
        /// </summary>
        public string DownloadState { get { return this.downloadState; } }

        /// <summary>
        /// Prpoerty to allow check the percentage downloaded
        /// </summary>
        public int PercentDone { get { return this.percentDone; } }

        /// <summary>
        /// Property to allow check the total file size in byte
        /// </summary>
        public long TotalFileSize { get { return this.totalFileSize; } set { this.totalFileSize = value; } }
    }
}
