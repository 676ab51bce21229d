/*
 * Declares the download progress callback signature and the four states a download can be in:
 * downloading, completed, failed or canceled.
 */
namespace EvteNix.Classes.Download
{
    using System.Runtime.CompilerServices;
    using EvteNix;
    using EvteNix.Global;
    using EvteNix.Global.Enums;
    using EvteNix.Global.Delegates;

    public delegate void DownloadProgressHandler(object sender, DownloadEventArgs e);

    public enum DownloadStatus
    {
        Downloading,
        Completed,
        Failed,
        Canceled
    }
}
