/*
 * Holds the signed-in user's identity, device name and addresses in public mutable fields, shared
 * through one instance that GetUserInstanceInfo creates on first use.
 */
namespace EvteNix.Global
{
    public class UserInstanceInfo
    {
        public bool IsRCSMode;

        public string RCSAddress;

        public string UserEmail;

        public string UserName;

        public string PrivateIPAddress;

        public string PublicIPAddress;

        public string GatewayPublicIPAddress;

        public string DeviceName;

        public string Basic2AdvancedTransferMode;

        public Sylelor.ContentSharing.Common.UserContact[] UserContacts;

        /// <summary>
        /// The three ids start at -1 until assigned.
        /// </summary>
        public int ZWSUserRecordID = -1;

        public int ZWSUserExtendID = -1;

        public int DeviceID = -1;

        private static UserInstanceInfo _UserInstanceInfo;

        /// <summary>
        /// Returns the same instance on every call once it exists, so changes made by one caller
        /// are seen by all.
        /// </summary>
        public static UserInstanceInfo GetUserInstanceInfo()
        {
            if (_UserInstanceInfo == null)
            {
                _UserInstanceInfo = new UserInstanceInfo();
            }
            return _UserInstanceInfo;
        }
    }
}
