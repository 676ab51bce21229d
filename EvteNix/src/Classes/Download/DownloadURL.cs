/*
 * Holds a download's source URL and destination path. Reading Destination may complete the path
 * with a file name taken from the last segment of the URL's path, and it stores that completed
 * path back into the field, so later reads return it unchanged.
 */
using System;
using System.IO;

namespace EvteNix.Classes.Download
{
    public class DownloadURL
    {
        private string dest;
        private string url;

        public DownloadURL()
        {
            url = string.Empty;
            dest = string.Empty;
        }
        public DownloadURL(string url)
        {
            this.url = string.Empty;
            this.dest = string.Empty;
            this.url = url;
        }
        public DownloadURL(string url, string dest)
        {
            this.url = string.Empty;
            this.dest = string.Empty;
            this.url = url;
            this.dest = dest;
        }
        public string Destination
        {
            get
            {
                if ((Path.GetFileName(dest) == string.Empty) || Directory.Exists(dest))
                {
                    Uri urlobj = new Uri(url);
                    dest = Path.Combine(dest, urlobj.Segments[urlobj.Segments.Length - 1].ToString());
                }
                return dest;
            }
            set
            {
                dest = value;
            }
        }
        public string URL
        {
            get
            {
                return url;
            }
        }
    }
}
