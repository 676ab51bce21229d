using System.Collections;

namespace Sylelor.ContentSharing.Common.Objects
{
    /// <summary>
    /// A contact offered for e-mail notification: chosen by itself (IsEmailSelected) or through
    /// the groups listed in EmailSelectedByGroups.
    /// </summary>
    public class ObjectContact
    {
        private int _SylelorContactRecordID;
        public int SylelorContactRecordID
        {
            get { return _SylelorContactRecordID; }
            set { _SylelorContactRecordID = value; }
        }

        private string _SylelorContactUserID;
        public string SylelorContactUserID
        {
            get { return _SylelorContactUserID; }
            set { _SylelorContactUserID = value; }
        }

        private string _SylelorContactNickName;
        public string SylelorContactNickName
        {
            get { return _SylelorContactNickName; }
            set { _SylelorContactNickName = value; }
        }

        private string _EmailAddress;
        public string EmailAddress
        {
            get { return _EmailAddress; }
            set { _EmailAddress = value; }
        }

        private bool _IsRegistered;
        public bool IsRegistered
        {
            get { return _IsRegistered; }
            set { _IsRegistered = value; }
        }

        private bool _IsOnline;
        public bool IsOnline
        {
            get { return _IsOnline; }
            set { _IsOnline = value; }
        }

        /// <summary>
        /// This is set apart from EmailSelectedByGroups; changing one leaves the other as it is.
        /// </summary>
        private bool _IsEmailSelected;
        public bool IsEmailSelected
        {
            get { return _IsEmailSelected; }
            set { _IsEmailSelected = value; }
        }

        /// <summary>
        /// The list is empty for a new contact and never null, since there is no setter; it is
        /// changed in place. Its items are untyped.
        /// </summary>
        private ArrayList _EmailSelectedByGroups = new ArrayList();
        public ArrayList EmailSelectedByGroups
        {
            get { return _EmailSelectedByGroups; }
        }
    }
}
