using System;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;

using Sylelor.ContentSharing.Common;
using Sylelor.ContentSharing.Shell;
using Sylelor.ContentSharing.ZWSAPI.SylelorWS;

namespace EvteNix.BusinessClass
{
    /// <summary>
    /// Allow to add contact into user contact list
    /// </summary>
    public class Contact
    {
        //Dependency
        private Sylelor.ContentSharing.Shell.AppShell _AppShell;
        private Global.UserInstanceInfo _UserInfo;
        private string              _ContactName;
        private string              _DeviceCode;
        private string              _GroupID;
        private UserContact[] _zgContacts;
        private string _ContactEmail;

        // This is dependency object that have method to call the Message Box
        Global.ErrorMessage.ErrorMessage _MessageController;


        //Constructor
        /// <summary>
        /// Constructor of Contact
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="deviceCode"></param>
        /// <param name="contactName"></param>
        /// <param name="messageController"></param>
        public Contact(Global.UserInstanceInfo userInfo, string deviceCode, string contactName, Global.ErrorMessage.ErrorMessage messageController)
            : this(userInfo, deviceCode, contactName, messageController, null)
            { }


        /// <summary>
        /// Constructor of Contact
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="deviceCode"></param>
        /// <param name="contactName"></param>
        /// <param name="messageController"></param>
        public Contact(Global.UserInstanceInfo userInfo, string deviceCode, string contactName, Global.ErrorMessage.ErrorMessage messageController, string groupID)
        {
            _UserInfo = userInfo;
            _DeviceCode = deviceCode;
            _ContactName = contactName;
            _GroupID = groupID;

            // The shell comes from the shared single instance, so every Contact reads the same
            // local records.
            _AppShell = Global.SingleInstance.GetAppShell();

            //Set dependency value
            _MessageController = messageController;
        }



        #region PROPERTY
        /// <summary>
        /// Get and Set (Email Address, get the value if existed only)
        /// </summary>
        public string ContactEmail 
        { 
            get { return _ContactEmail; }
            set { _ContactEmail = value; }
        }

        public UserContact[] ZgContacts
        {
            get { return _zgContacts; }
            set { _zgContacts = value; }
        }
        #endregion


        #region METHOD
        /// <summary>
        /// Check the Contact Name is in email format or username format
        /// </summary>
        /// True if Email Format
        public bool IsEmailAddress()
        {
            Regex vReg = new Regex(@"^\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*$");
            // Throws when the contact name is null, since Regex.IsMatch rejects a null input.
            if (!vReg.IsMatch(_ContactName))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Check username for invalid characters
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private bool IsValidateInput(string input)
        {
            // Only ASCII letters, digits, '-' and '_' pass, at least one of them; an empty string
            // fails.
            Regex regex = new Regex(@"^([a-zA-Z0-9]|-|_)+$");

            if(!(regex.IsMatch(input)))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true when the existing contact is not yet a member of _GroupID; throws when the
        /// contact has no local record.
        /// </summary>
        private bool IsNewContactInGroup(bool isEmail)
        {
            //Get the contact in the Contact Local DB
            string contactInfo = null;

            if (isEmail)
            {
                // The "(null)" argument is passed as literal text to the shell lookup.
                contactInfo = _AppShell.GetSingleContactEmail(_UserInfo.UserName, _ContactName, "(null)");
            }
            else
            {
                contactInfo = _AppShell.GetSingleContactUser(_UserInfo.UserName, _ContactName, "(null)");
            }

            //Contact not existed in the Local DB
            int contactID = 0;

            if (contactInfo != null)
            {
                //Compose the Array to keep the data
                string[] conntactInfoArr = contactInfo.Split(Library.ColumnSplitCharacter.ToCharArray());

                // The record is split on the library column separator; column 0 must parse as an
                // int and column 5 must exist, otherwise Convert or the index throws and
                // AddContact reports failure through its catch.
                contactID = Convert.ToInt32(conntactInfoArr[0]);
                // Side effect: ContactEmail is filled only on this path, from the local record.
                _ContactEmail = conntactInfoArr[5];                
            }
            else
            {
                throw new Exception("AddContactForm-AddContactExecute: No Contact in the localDB");    
            }

            //Check the member of a Group in the localDB
            string contactGroupInfo = _AppShell.GetSingleContactGroup(_UserInfo.UserName, contactID.ToString(), _GroupID);

            // Any non-null group record means the contact already belongs to the group.
            if (contactGroupInfo != null)
            {
                return false;
            }

            return true;
        }




        /// <summary>
        /// Only can add the contact, when there is the name of that Contact
        /// </summary>
        /// <param name="bSilence">True to suppress the messages to the user</param>
        /// <returns></returns>
        public bool AddContact(bool bSilence)
        {
            string[] arrFormats;

            try
            {
                // A null contact name throws here and is swallowed by the catch below, returning
                // false with no message.
                if (_ContactName.Length == 0)
                {
                    if (!bSilence)
                        _MessageController.CallMessage(Global.ErrorMessage.ErrorMessageCollection.CHECK_CONTACT_EMPTY);
                    return false;
                }

                // Email-shaped names skip the character and length rules, which apply to user
                // names only.
                bool bIsEmailAddress = IsEmailAddress();

                if (!bIsEmailAddress)
                {
                    //Check username for invalid characters
                    if (!(IsValidateInput(_ContactName)))
                    {
                        if (!bSilence)
                            _MessageController.CallMessage(Global.ErrorMessage.ErrorMessageCollection.USERNAME_INVALID_CHARACTER);
                        return false;
                    }
                    //Check username length
                    else if (_ContactName.Length > 16)
                    {
                        if (!bSilence)
                            _MessageController.CallMessage(Global.ErrorMessage.ErrorMessageCollection.USERNAME_INVALID_LENGTH);
                        return false;
                    }
                }

                //contactType's value is 1 for contact by username
                short bContactType = 1;

                //contactType's value is 2 for contact by email address
                if (bIsEmailAddress)
                {
                    bContactType = 2;
                }

                //Check if it is their own Email
                if ((_UserInfo.UserEmail.ToLower() == _ContactName.ToLower()) || (_UserInfo.UserName.ToLower() == _ContactName.ToLower()))
                {
                    if (!bSilence)
                        _MessageController.CallMessage(Global.ErrorMessage.ErrorMessageCollection.CONTACT_YOURSELF);
                    return false;
                }


                //Check Contact status in the local DB
                string contactStatus = null;

                if (bIsEmailAddress)
                {
                    contactStatus = _AppShell.GetContactStatusEmail(_UserInfo.UserName, _ContactName);
                }
                else
                {
                    contactStatus = _AppShell.GetContactStatus(_UserInfo.UserName, _ContactName);
                }


                //if already have contact in the local DB
                if (contactStatus != null && contactStatus.Length > 0)
                {
                    //status = 1 mean already exist the contact in the Local DB
                    if (contactStatus == "1")
                    {
                        //If you adding in the Group, and a contact does not belong to this group, it is not an error
                        if (_GroupID != null)
                        {

                            // Adding an existing contact to a group it is not in is a success; if
                            // it is already in the group it falls through to the duplicate
                            // message.
                            if (IsNewContactInGroup(bIsEmailAddress))
                            {
                                return true;
                            }
                        }

                        //Notify the user that already contact information in the contact LocalDB
                        arrFormats = new string[] { _ContactName };

                        if (!bSilence)
                            _MessageController.CallMessage(Global.ErrorMessage.ErrorMessageCollection.EXISTED_CONTACT, arrFormats);
                        return false;
                    }
                    else
                    {
                        //User enter just email or username only,
                        //We need to get the other from the Server
                        ZWService zws = Global.SingleInstance.GetZWSInstance();
                        // On success the service result is kept in ZgContacts for the caller to
                        // read.
                        _zgContacts = zws.AddContact(_UserInfo.ZWSUserRecordID, bContactType, _ContactName);

                        //Wrong format
                        if (_zgContacts == null || _zgContacts[0].emailAddress.Length == 0)
                        {
                            arrFormats = new string[] { _ContactName };

                            if (!bSilence)
                                _MessageController.CallMessage(Global.ErrorMessage.ErrorMessageCollection.WRONG_USERNAME, arrFormats);

                            return false;
                        }

                        return true;
                    }
                }

                //For New Contact, Call ZWS to add
                ZWService zws2 = Global.SingleInstance.GetZWSInstance();
                _zgContacts = zws2.AddContact(_UserInfo.ZWSUserRecordID, bContactType, _ContactName);

                //Wrong format
                if (_zgContacts == null || _zgContacts[0].emailAddress.Length == 0)
                {
                    arrFormats = new string[] { _ContactName };

                    if (!bSilence)
                        _MessageController.CallMessage(Global.ErrorMessage.ErrorMessageCollection.WRONG_USERNAME, arrFormats);

                    return false;
                }
                else
                {
                    return true;
                 }
            }
            catch(Exception e)
            {
                // Every failure, including web service errors, is logged and reported as false
                // with no user message.
                TraceLog.WriteToExceptionLog("AddContactForm-AddContactExecute: " + e.Message);
                return false;       
            }

        }






        /// <summary>
        /// //Allow to add the contact in the Batch
        /// </summary>
        /// <returns></returns>
        public bool AddContactBatch()
        {

            try
            {
                if (_ContactName.Length == 0)
                {
                    return false;
                }

                bool bIsEmailAddress = IsEmailAddress();

                if (!bIsEmailAddress)
                {
                    //Check username for invalid characters
                    if (!(IsValidateInput(_ContactName)))
                    {
                        return false;
                    }
                    //Check username length
                    else if (_ContactName.Length > 16)
                    {
                        return false;
                    }
                }

                //contactType's value is 1 for contact by username
                short bContactType = 1;

                //contactType's value is 2 for contact by email address
                if (bIsEmailAddress)
                {
                    bContactType = 2;
                }

                //Check if it is their own Email
                if ((_UserInfo.UserEmail.ToLower() == _ContactName.ToLower()) || (_UserInfo.UserName.ToLower() == _ContactName.ToLower()))
                {
                    return false;
                }


                //Check Contact status in the local DB
                string contactStatus = null;

                if (bIsEmailAddress)
                {
                    contactStatus = _AppShell.GetContactStatusEmail(_UserInfo.UserName, _ContactName);
                }
                else
                {
                    contactStatus = _AppShell.GetContactStatus(_UserInfo.UserName, _ContactName);
                }


                //if already have contact in the local DB
                if (contactStatus != null && contactStatus.Length > 0)
                {
                    //status = 1 mean already exist the contact in the Local DB
                    if (contactStatus == "1")
                    {
                        //If you adding in the Group, and a contact does not belong to this group, it is not an error
                        if (_GroupID != null)
                        {
                            if (IsNewContactInGroup(bIsEmailAddress))
                            {
                                return true;
                            }
                        }

                        //Notify the user that already contact information in the contact LocalDB
                        return false;
                    }
                    else
                    {
                        //User enter just email or username only,
                        //We need to get the other from the Server
                        ZWService zws = Global.SingleInstance.GetZWSInstance();
                        _zgContacts = zws.AddContact(_UserInfo.ZWSUserRecordID, bContactType, _ContactName);

                        //Wrong format
                        if (_zgContacts == null || _zgContacts[0].emailAddress.Length == 0)
                        {
                            return false;
                        }

                        return true;
                    }
                }

                //For New Contact, Call ZWS to add
                ZWService zws2 = Global.SingleInstance.GetZWSInstance();
                _zgContacts = zws2.AddContact(_UserInfo.ZWSUserRecordID, bContactType, _ContactName);

                //Wrong format
                if (_zgContacts == null || _zgContacts[0].emailAddress.Length == 0)
                {
                    return false;
                }
                else
                {
                    //Update success
                    return true;
                }
            }
            catch (Exception e)
            {
                TraceLog.WriteToExceptionLog("AddContactForm-AddContactExecute: " + e.Message);
                return false;
            }
        }
        #endregion

    }
}
