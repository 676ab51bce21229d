using System.Collections;

namespace Sylelor.ContentSharing.Common.Objects
{
    /// <summary>
    /// A local contact group with the contacts (ObjectContact) it holds.
    /// </summary>
    public class ObjGroup
    {
        private int _GroupID;
        public int GroupID
        {
            get { return _GroupID; }
            set { _GroupID = value; }
        }

        private string _GroupName;
        public string GroupName
        {
            get { return _GroupName; }
            set { _GroupName = value; }
        }

        private string _OwnerUserName;
        public string OwnerUserName
        {
            get { return _OwnerUserName; }
            set { _OwnerUserName = value; }
        }

        private string _SylelorUserEmail;
        public string SylelorUserEmail
        {
            get { return _SylelorUserEmail; }
            set { _SylelorUserEmail = value; }
        }

        /// <summary>
        /// This is a plain flag; setting it does not change the contacts.
        /// </summary>
        private bool _IsSelected;
        public bool IsSelected
        {
            get { return _IsSelected; }
            set { _IsSelected = value; }
        }

        /// <summary>
        /// The list is created empty with each group and has no setter, so it is never null and is
        /// changed in place. Its items are untyped, so readers must cast them.
        /// </summary>
        private ArrayList _Contacts = new ArrayList();
        public ArrayList Contacts
        {
            get { return _Contacts; }
        }
    }
}
