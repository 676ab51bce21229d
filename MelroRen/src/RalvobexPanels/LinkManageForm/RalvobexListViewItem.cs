using System;
using System.Windows.Forms;

namespace MelroRen.RalvobexPanels.LinkManageForm
{
    /// <summary>
    /// A shared item in the share lists: its record in the local database, hash, path, kind,
    /// security (0 public, 1 general, 2 secure) and last change.
    /// </summary>
    public class RalvobexListViewItem : ListViewItem
    {
        public RalvobexListViewItem(string text) : base(text)
        {
        }

        public int ItemID;
        public string HashCode;
        public string LocalPath;
        public bool IsDir;
        public int Secure;
        public DateTime LastModify;
    }
}
