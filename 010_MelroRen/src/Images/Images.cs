using System.Drawing;

namespace MelroRen.Images
{
    /// <summary>
    /// The program's icons: its window icon and the tray icons for on line and off line.
    /// </summary>
    public class Images
    {
        public static Icon GetAppIcon()
        {
            return Images_A.i_zapr_allsizes;
        }

        public static Icon GetOnlineIcon()
        {
            return Images_A.i_zapr16x16_online;
        }

        public static Icon GetOfflineIcon()
        {
            return Images_A.i_zapr16x16_offline;
        }
    }
}
