/*
 * Holds the details of one contact's device as a plain data carrier with get/set properties and no
 * logic of its own. Nothing here validates, converts or links values, and every setter stores
 * exactly what it is given. Unset strings read as null, the four bool flags as false and the
 * record ID as 0.
 */
namespace Sylelor.ContentSharing.Common.Objects
{
    public class ObjectContactDevice
    {
        private string _SylelorUserID;

        public string SylelorUserID
        {
            get { return _SylelorUserID; }
            set { _SylelorUserID = value; }
        }

        private string _SylelorContactDisplayName;

        public string SylelorContactDisplayName
        {
            get { return _SylelorContactDisplayName; }
            set { _SylelorContactDisplayName = value; }
        }

        private string _SylelorContactUserID;

        public string SylelorContactUserID
        {
            get { return _SylelorContactUserID; }
            set { _SylelorContactUserID = value; }
        }

        /// <summary>
        /// Kept as text, unlike SylelorUserRecordID further down, which is an int.
        /// </summary>
        private string _ZWSContactRecordID;

        public string ZWSContactRecordID
        {
            get { return _ZWSContactRecordID; }
            set { _ZWSContactRecordID = value; }
        }

        private string _EmailAddress;

        public string EmailAddress
        {
            get { return _EmailAddress; }
            set { _EmailAddress = value; }
        }

        /// <summary>
        /// BlockNotification is text and IsBlockedGUI below is a separate bool; the class keeps no
        /// link between them, so each must be set on its own.
        /// </summary>
        private string _BlockNotification;

        public string BlockNotification
        {
            get { return _BlockNotification; }
            set { _BlockNotification = value; }
        }

        private string _ContactStatus;

        public string ContactStatus
        {
            get { return _ContactStatus; }
            set { _ContactStatus = value; }
        }

        private string _ContactPubKey;

        public string ContactPubKey
        {
            get { return _ContactPubKey; }
            set { _ContactPubKey = value; }
        }

        private string _ContactDevGUID;

        public string ContactDevGUID
        {
            get { return _ContactDevGUID; }
            set { _ContactDevGUID = value; }
        }

        /// <summary>
        /// Addresses and ports, for the contact and for the net manager, are kept as strings, so
        /// nothing here parses them or checks their range; a malformed address or a port such as
        /// "70000" is stored as given and fails only where a caller converts it.
        /// </summary>
        private string _ContactPublicIP;

        public string ContactPublicIP
        {
            get { return _ContactPublicIP; }
            set { _ContactPublicIP = value; }
        }

        private string _ContactPort;

        public string ContactPort
        {
            get { return _ContactPort; }
            set { _ContactPort = value; }
        }

        private string _NetManagerIP;

        public string NetManagerIP
        {
            get { return _NetManagerIP; }
            set { _NetManagerIP = value; }
        }

        private string _NetManagerPort;

        public string NetManagerPort
        {
            get { return _NetManagerPort; }
            set { _NetManagerPort = value; }
        }

        /// <summary>
        /// Stored as text with no format enforced, so a caller must parse it before comparing or
        /// sorting visits.
        /// </summary>
        private string _LastVisitDateTime;

        public string LastVisitDateTime
        {
            get { return _LastVisitDateTime; }
            set { _LastVisitDateTime = value; }
        }

        /// <summary>
        /// IsRegistered and IsOnline are strings, while IsRegisteredGUI and IsOnlineGUI further
        /// down are bools; no property updates its counterpart.
        /// </summary>
        private string _IsRegistered;

        public string IsRegistered
        {
            get { return _IsRegistered; }
            set { _IsRegistered = value; }
        }

        private string _IsOnline;

        public string IsOnline
        {
            get { return _IsOnline; }
            set { _IsOnline = value; }
        }

        /// <summary>
        /// Held apart from ContactPublicIP above; either one may be null while unset.
        /// </summary>
        private string _ContactPrivateIP;

        public string ContactPrivateIP
        {
            get { return _ContactPrivateIP; }
            set { _ContactPrivateIP = value; }
        }
        private string _DeviceFriendlyName;

        public string DeviceFriendlyName
        {
            get { return _DeviceFriendlyName; }
            set { _DeviceFriendlyName = value; }
        }
        private string _SylelorContactNickName;

        public string SylelorContactNickName
        {
            get { return _SylelorContactNickName; }
            set { _SylelorContactNickName = value; }
        }
        /// <summary>
        /// Each of the four GUI flags reads false until it is set.
        /// </summary>
        private bool _IsOnlineGUI;

        public bool IsOnlineGUI
        {
            get { return _IsOnlineGUI; }
            set { _IsOnlineGUI = value; }
        }
        private bool _IsVisibleGUI;

        public bool IsVisibleGUI
        {
            get { return _IsVisibleGUI; }
            set { _IsVisibleGUI = value; }
        }

        private bool _IsBlockedGUI;

        public bool IsBlockedGUI
        {
            get { return _IsBlockedGUI; }
            set { _IsBlockedGUI = value; }
        }

        private bool _IsRegisteredGUI;

        public bool IsRegisteredGUI
        {
            get { return _IsRegisteredGUI; }
            set { _IsRegisteredGUI = value; }
        }

        /// <summary>
        /// Defaults to 0 when unset, so here 0 cannot be told apart from a missing value.
        /// </summary>
        private int _SylelorUserRecordID;

        public int SylelorUserRecordID
        {
            get { return _SylelorUserRecordID; }
            set { _SylelorUserRecordID = value; }
        }
    }
}
