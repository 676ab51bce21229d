using System.Drawing;

namespace MelroRen.Images
{
    /// <summary>
    /// The program's icons: its window icon, the tray icons for on line and off line, and the
    /// pictures of the message kinds (system, user, group).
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

        public static Image GetMsgSysIcon()
        {
            return Images_A.ico_msg_system;
        }

        public static Image GetMsgUserIcon()
        {
            return Images_A.ico_msg_user;
        }

        public static Image GetMsgGroupIcon()
        {
            return Images_A.ico_msg_group;
        }
    }
}
