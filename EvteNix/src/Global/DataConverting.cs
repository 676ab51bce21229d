/*
 * Converts contact data between the server's contact objects, ping field arrays,
 * ObjectContactDevice and typed dataset rows, and merges contacts announced by pings into the
 * local store. LoadZWSDataToObject and LoadPWSDataToObject each build an ObjectContactDevice that
 * holds string flags ("1"/"0"), "(null)" placeholders and matching boolean GUI flags.
 * LoadObjectToDataSet then copies that object into whichever dataset row it is given. The ping
 * update methods look the contact up through AppShell.GetSingleContactUser, fill fields from the
 * stored record by column position, and then modify the contact or add it. Casting supplies the
 * numeric status codes (1 allowed, 2 pending) that these methods test and write.
 */
namespace EvteNix.Global
{
	using System;
	using System.Data;    
	using Sylelor.ContentSharing.Common;
	using Sylelor.ContentSharing.Common.Objects;
	using EvteNix.Global.Enums;
	using EvteNix.XMLSchema;
	using Sylelor.ContentSharing.ZWSAPI;
	using Sylelor.ContentSharing.Shell;
    /// <summary>
    /// This class contains all the methods to convert one object type to another
    /// </summary>
	public class DataConverting
	{	
		//================================================================================
        /// <summary>
        /// This methos converts the object types from ZWS to ObjectContactDevice type
		/// This is used to load the data to Local DataBase
        /// </summary>
        /// <param name="userName">User Name</param>
        /// <param name="zWSData">Object from ZWS  </param>
        /// <returns> object </returns>
		//================================================================================
        public static object LoadZWSDataToObject(string userName, object zWSData)
        {
            // Only a UserContact is converted; any other input falls through and the method
            // returns null.
            if (zWSData is Sylelor.ContentSharing.Common.UserContact)
            {
                Sylelor.ContentSharing.Common.UserContact userContact = (Sylelor.ContentSharing.Common.UserContact)zWSData;
                
                // isOnline starts true and is cleared by either of two checks: an empty public
                // address, or a stale keep-alive. For example, a keep-alive at 10:00 with an
                // online_timeout of 5 gives 10:05, so a server time of 10:06 marks the contact
                // offline.
                bool isOnline = true;
                bool isVisible = false;
                bool isBlocked = false;
                
                if (userContact.PublicIPAddress == null || userContact.PublicIPAddress.Length == 0)
                {
                    isOnline = false;
                }
                // The server time arrives as a tick count in the ZWS custom header and is turned
                // back into a DateTime, so staleness is judged against server time rather than the
                // local clock.
                System.DateTime serverCurrentTime = new DateTime(SingleInstance.GetZWSInstance().CustomHeaderValue.serverCurrentTime);
                System.DateTime lastUpdatedTime = userContact.keepAliveTime.AddMinutes(Library.online_timeout);
                if (lastUpdatedTime < serverCurrentTime)
                {
                    isOnline = false;
                }
                // Allowed makes the contact visible, and Blocked makes it both visible and
                // blocked; Pending, Deleted and any other status leave both flags false.
                if (userContact.currentStatus == Sylelor.ContentSharing.Common.ContactStatus.Allowed)
                {
                    isVisible = true;
                }
                if (userContact.currentStatus == Sylelor.ContentSharing.Common.ContactStatus.Blocked)
                {
                    isBlocked = true;
                    isVisible = true;
                }                
                // The user name takes precedence, and the email address is used only when the user
                // name is exactly the empty string. The chosen value is trimmed and then used as
                // both display name and contact user ID.
                string userContactEmail =  userContact.userName == "" ? userContact.emailAddress : userContact.userName;
                userContactEmail = userContactEmail.Trim();

                ObjectContactDevice contactDevice = new ObjectContactDevice();
                contactDevice.SylelorUserID = userName;
				contactDevice.SylelorContactDisplayName = userContactEmail;
				contactDevice.SylelorContactUserID = userContactEmail;
				contactDevice.SylelorContactNickName = userContact.nickName;
				contactDevice.ZWSContactRecordID = userContact.sylelorContactUserID.ToString();
                contactDevice.EmailAddress = userContact.emailAddress.ToLower();
                contactDevice.BlockNotification = userContact.IsNotificationBlock ? "1" : "0";
				// The status is stored as the string form of Casting's number, so Blocked becomes
				// "3" and an unmapped status becomes "-1".
				contactDevice.ContactStatus = new Casting().CovertToInt32(userContact.currentStatus).ToString();
				// "(null)" is the text placeholder this code writes for absent values, and later
				// steps copy it into row columns as ordinary text.
				contactDevice.ContactPubKey = "(null)";				
				contactDevice.ContactDevGUID = userContact.deviceID.ToString();
                if (userContact.PublicIPAddress == null || userContact.PublicIPAddress.Length == 0)
                {
                    contactDevice.ContactPublicIP = "(null)";
                    contactDevice.ContactPort = "0";
                }
                else if (userContact.PublicIPAddress.IndexOf(":") > -1)
                {
                    contactDevice.ContactPublicIP = userContact.PublicIPAddress.Split(':')[0];
                    contactDevice.ContactPort = userContact.PublicIPAddress.Split(':')[1];
                }
                else
                {
                    contactDevice.ContactPublicIP = userContact.PublicIPAddress;
                    contactDevice.ContactPort = "80";//Default value
                }

				contactDevice.NetManagerIP = "(null)";
                //Default value
				contactDevice.NetManagerPort = "0";
				contactDevice.IsRegistered = userContact.isRegistered ? "1" : "0";
                contactDevice.IsOnline = isOnline ? "1" : "0";
				// Only the host part before the first colon is kept for the private address, so
				// its port is dropped and the public port is reused when rows are built.
				contactDevice.ContactPrivateIP = userContact.PvtIPAddress.Length == 0 ? "(null)" : userContact.PvtIPAddress.Split(':')[0];
				contactDevice.DeviceFriendlyName = userContact.deviceFriendlyName.Trim();
                // The name is trimmed before this test, so a name made only of whitespace also
                // becomes "(null)".
                if (contactDevice.DeviceFriendlyName.Length == 0)
                {
                    contactDevice.DeviceFriendlyName = "(null)";
                }

                // The boolean GUI flags repeat the string flags because LoadObjectToDataSet reads
                // the booleans, not the "1"/"0" strings.
                contactDevice.IsOnlineGUI = isOnline;
                contactDevice.IsVisibleGUI = isVisible;
                contactDevice.IsBlockedGUI = isBlocked;
                contactDevice.IsRegisteredGUI = userContact.isRegistered;

                return contactDevice;
            }
            return null;
		}
		//----------------------------------------------------------------------

		//================================================================================
        /// <summary>
        /// This method is used to update the values to the dataset
        /// This values are later updated in the actual DB in Client TAble adapter
        /// </summary>
        /// <param name="objSource">Server Data Object</param>
        /// <param name="objDestinate">DataTable object</param>
        /// <param name="isNew">if data is new</param>
		//================================================================================
        public static void LoadObjectToDataSet(object objSource, object objDestinate, bool isNew)
		{
			// Dispatch is by source type and then by destination row type, and BeginEdit/EndEdit
			// bracket each row update. A contact source with an unrecognised row, or a source of
			// any other type, changes nothing. Only the group branch throws.
			if (objSource is ObjectContactDevice)
			{
				ObjectContactDevice contactDeviceObject = (ObjectContactDevice)objSource;
				
				if ( objDestinate is DsSylelor.ZgClientTableRow )
				{
					DsSylelor.ZgClientTableRow dsZgClientTableRow = (DsSylelor.ZgClientTableRow)objDestinate;
					dsZgClientTableRow.BeginEdit();

                    // ZWSContactRecordID must hold a numeric string here, or Convert.ToInt32
                    // throws a FormatException and the row is left mid-edit.
                    dsZgClientTableRow.ZgClientID = System.Convert.ToInt32(contactDeviceObject.ZWSContactRecordID);
                    dsZgClientTableRow.UserName = contactDeviceObject.SylelorContactUserID;
                    dsZgClientTableRow.IsRegistered = contactDeviceObject.IsRegisteredGUI;

                    // Columns that identify the record (email, device code, group ID) are written
                    // only when the row is new, so later updates never overwrite them.
                    if (isNew)
					{
						dsZgClientTableRow.UserEmail = contactDeviceObject.EmailAddress;					
					}
					
                    dsZgClientTableRow.NickName = contactDeviceObject.SylelorContactNickName;
                    dsZgClientTableRow.IsLogin = contactDeviceObject.IsOnlineGUI;
					// GroupID is reset to 0 on every update, not only for new rows, so a contact
					// moved to another group returns to the root here.
					dsZgClientTableRow.GroupID = 0; //Default root group
                    dsZgClientTableRow.IsBlock = contactDeviceObject.IsBlockedGUI;
                    dsZgClientTableRow.Isvisible = contactDeviceObject.IsVisibleGUI;
                    // RecordIndex comes from SylelorUserRecordID, which is filled only after a
                    // lookup in the local store. Otherwise it keeps the object's default value.
                    dsZgClientTableRow.RecordIndex = contactDeviceObject.SylelorUserRecordID;

					dsZgClientTableRow.EndEdit();					
				}
                else if (objDestinate is DsSylelor.DeviceTableRow)
				{
                    DsSylelor.DeviceTableRow dsDeviceTableRow = (DsSylelor.DeviceTableRow)objDestinate;
					dsDeviceTableRow.BeginEdit();
					
					if ( isNew )
					{
						dsDeviceTableRow.DeviceCode = contactDeviceObject.ContactDevGUID;
					}

					dsDeviceTableRow.IsLogin = contactDeviceObject.IsOnlineGUI;
					dsDeviceTableRow.PublicKey = contactDeviceObject.ContactPubKey;
					// Host and port are joined again with a colon. A contact without an address
					// therefore gets "(null):0", and the private column reuses the public port
					// because no private port is kept.
					dsDeviceTableRow.PublicIpAddress = contactDeviceObject.ContactPublicIP + ":" + contactDeviceObject.ContactPort; 
					dsDeviceTableRow.PrivateIpAddress = contactDeviceObject.ContactPrivateIP + ":" + contactDeviceObject.ContactPort;
                    dsDeviceTableRow.RecordIndex = 0;
                    dsDeviceTableRow.NewFilesForMe = 0;
                    // LastVisitDateTime is expected to hold a tick count as text, like the one
                    // LoadPWSDataToObject writes; it is parsed with Convert.ToInt64 and rebuilt
                    // into a DateTime.
                    dsDeviceTableRow.LastNewFilesForMe = new DateTime(System.Convert.ToInt64(contactDeviceObject.LastVisitDateTime));
                    dsDeviceTableRow.DeviceName = contactDeviceObject.DeviceFriendlyName;
					dsDeviceTableRow.EndEdit();
				}
                else if (objDestinate is DsSylelor.ZgClientAndDeviceRow)
				{
                    DsSylelor.ZgClientAndDeviceRow dsZgClientAndDeviceRow = (DsSylelor.ZgClientAndDeviceRow)objDestinate;
					dsZgClientAndDeviceRow.BeginEdit();
					
					if ( isNew )
					{
						dsZgClientAndDeviceRow.UserEmail = contactDeviceObject.EmailAddress;
						dsZgClientAndDeviceRow.DeviceCode = contactDeviceObject.ContactDevGUID;
					}
                    // LastUpdate records online state as a time: now when online, and one day
                    // earlier when offline.
                    if (contactDeviceObject.IsOnlineGUI)
                    {
                        dsZgClientAndDeviceRow.LastUpdate = System.DateTime.Now;
                    }
                    else
                    {						
						dsZgClientAndDeviceRow.LastUpdate = System.DateTime.Now.AddDays(-1); 
                    }
					dsZgClientAndDeviceRow.PublicIpAddress = contactDeviceObject.ContactPublicIP + ":" + contactDeviceObject.ContactPort;
					dsZgClientAndDeviceRow.PrivateIpAddress = contactDeviceObject.ContactPrivateIP + ":" + contactDeviceObject.ContactPort;
                    // The ping address is simply the private address here; GetPingIPAddress is not
                    // consulted.
                    dsZgClientAndDeviceRow.PingIpAddress = dsZgClientAndDeviceRow.PrivateIpAddress;
                    dsZgClientAndDeviceRow.EndEdit();
				}
			}
			else if (objSource is ObjGroup)
			{
				// For a group source only the group table and the group-contact link table are
				// accepted; any other row type reaches the throw below.
				ObjGroup objGroup = (ObjGroup)objSource;
				if (objDestinate is DsSylelor.GroupTableRow)
				{
					DsSylelor.GroupTableRow dsGroupTableRow = (DsSylelor.GroupTableRow)objDestinate;
					dsGroupTableRow.BeginEdit();
					
					if (isNew)
					{
						dsGroupTableRow.GroupID = objGroup.GroupID;						
					}
					dsGroupTableRow.GroupName = objGroup.GroupName;

					dsGroupTableRow.EndEdit();
				}
				else if (objDestinate is DsSylelor.GroupAndContactRow)
				{
					DsSylelor.GroupAndContactRow dsGroupAndContactRow = (DsSylelor.GroupAndContactRow)objDestinate;
					dsGroupAndContactRow.BeginEdit();

					if (isNew)
					{
						dsGroupAndContactRow.UserEmail = objGroup.SylelorUserEmail;
						dsGroupAndContactRow.GroupID = objGroup.GroupID;						
					}
					
					dsGroupAndContactRow.EndEdit();
				}
				else
				{
					throw new Exception("LoadObjectToDataSet-Unhandled Source object");
				}
			}			
		}

        //================================================================================
        /// <summary>
        /// This method will return the ping Ip address
        /// </summary>
        /// <param name="publicIPAddress">Friend's public Ip Address</param>
        /// <param name="privateIPAddress">friend's private Ip Address</param>
        internal static string GetPingIPAddress(string publicIPAddress, string privateIPAddress)
        {
            // Host parts are compared with their ports stripped, and the address returned keeps
            // its port. A public host equal to the RCS host means traffic makes a round trip
            // through that server, so the public address is used.
            string rcsAddress = UserInstanceInfo.GetUserInstanceInfo().RCSAddress;
            string rcsIPAddress = rcsAddress.IndexOf(":") > -1 ? rcsAddress.Substring(0, rcsAddress.IndexOf(":")) : rcsAddress;
            string ip_publicIPAddress = publicIPAddress.IndexOf(":") > -1 ? publicIPAddress.Substring(0, publicIPAddress.IndexOf(":")) : publicIPAddress;
            //Round trip.
            if (ip_publicIPAddress.Equals(rcsIPAddress))
            {
                return publicIPAddress;
            }
            //Same gateway
            string gatewayPublicIPAddress = UserInstanceInfo.GetUserInstanceInfo().GatewayPublicIPAddress;
            string gatewayIPAddress = gatewayPublicIPAddress.IndexOf(":") > -1 ? gatewayPublicIPAddress.Substring(0, gatewayPublicIPAddress.IndexOf(":")) : gatewayPublicIPAddress;
            if (ip_publicIPAddress.Equals(gatewayIPAddress))
            {
                return privateIPAddress;
            }
            return publicIPAddress;
        }

        /// <summary>
        /// This methos converts the object types from PWS to ObjectContact types 
		/// This is used to load the data to Local DataBase		
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="contactData"></param>
        /// <param name="isOnline"></param>
        /// <param name="isVisible"></param>
        /// <param name="isBlocked"></param>
        /// <param name="pwsDelegateType"></param>
        /// <returns></returns>
        public static ObjectContactDevice LoadPWSDataToObject(string userName, string[] contactData,
            bool isOnline, bool isVisible, bool isBlocked, PWSDelegateType pwsDelegateType)			
		{
            // Field positions in contactData depend on the delegate type and the array length. A
            // ping of any length other than 6 or 9 leaves every field except the GUI flags at its
            // default.
            ObjectContactDevice contactDevice = new ObjectContactDevice();

            if (pwsDelegateType == PWSDelegateType.PingReceived)
            {
                if (contactData.Length == 6)
                {
                    // Six-field layout: [0] contact user ID, [1] device name, [4] device GUID, [5]
                    // email; [2] and [3] are not read.
                    contactDevice.SylelorUserID = userName;
                    contactDevice.SylelorContactDisplayName = contactData[0].Trim();
                    contactDevice.SylelorContactUserID = contactData[0].Trim();
                    contactDevice.EmailAddress = contactData[5].Trim();
                    contactDevice.ContactDevGUID = contactData[4].Trim();
                    // The local time is stored as a tick string, which LoadObjectToDataSet later
                    // parses into LastNewFilesForMe.
                    contactDevice.LastVisitDateTime = DateTime.Now.Ticks.ToString();
                    contactDevice.IsRegistered = "1";
                    contactDevice.IsOnline = isOnline ? "1" : "0";
                    contactDevice.DeviceFriendlyName = contactData[1].Trim();
                }
                else if (contactData.Length == 9)
                {
                    // Nine-field layout: [0] user ID, [1] device name, [4] private host:port, [5]
                    // public host:port, [6] server record ID, [7] device GUID, [8] email, which
                    // unlike the others is not trimmed.
                    contactDevice.SylelorUserID = userName;
                    contactDevice.SylelorContactDisplayName = contactData[0].Trim();
                    contactDevice.SylelorContactUserID = contactData[0].Trim();
                    contactDevice.ZWSContactRecordID = contactData[6].Trim();
                    contactDevice.EmailAddress = contactData[8];
                    contactDevice.ContactPubKey = "(null)";
                    //Get remote IP Address
                    if (contactData[5].Trim().IndexOf(":") > -1)//This is the Public IPAddress										
                    {
                        contactDevice.ContactPublicIP = contactData[5].Trim().Split(':')[0];
                        contactDevice.ContactPort = contactData[5].Trim().Split(':')[1];
                    }
                    else
                    {
                        contactDevice.ContactPublicIP = contactData[5].Trim();
                        contactDevice.ContactPort = "80";//This is the default value
                    }

                    contactDevice.ContactDevGUID = contactData[7].Trim();
                    contactDevice.LastVisitDateTime = DateTime.Now.Ticks.ToString();
                    contactDevice.IsRegistered = "1";
                    contactDevice.IsOnline = isOnline ? "1" : "0";
                    contactDevice.ContactPrivateIP = contactData[4].Trim().Split(':')[0];
                    contactDevice.DeviceFriendlyName = contactData[1].Trim();
                }
            }
            else if (pwsDelegateType == PWSDelegateType.DiePingReceived)
            {
                // A die ping is read without a length check, and only [0] (untrimmed) and [1] are
                // used, so address and GUID fields stay unset. UpdateLocalDBAfterRecivedSylelorDie
                // fills them in later from the local record.
                contactDevice.SylelorUserID = userName;
                contactDevice.SylelorContactDisplayName = contactData[0];
                contactDevice.SylelorContactUserID = contactData[0];                
                contactDevice.IsRegistered = "1";
                contactDevice.IsOnline = isOnline ? "1" : "0";
                contactDevice.DeviceFriendlyName = contactData[1].Trim();
            }
            // The GUI flags are set on every path, and IsRegisteredGUI is always true for ping
            // data.
            contactDevice.IsOnlineGUI = isOnline;
            contactDevice.IsVisibleGUI = isVisible;
            contactDevice.IsBlockedGUI = isBlocked;
            contactDevice.IsRegisteredGUI = true;

            return contactDevice;
		}
        /// <summary>
        ///	This will update local DB if a ping is recived from a new p2p contact
        /// </summary>
        /// <param name="userName">User email address</param>
        /// <param name="contactDevice"></param>
        public static void UpdateLocalDBAfterPingReceived(string userName, object contactDevice)
        {
            AppShell appShell = SingleInstance.GetAppShell();
            if (contactDevice is ObjectContactDevice)
            {
                ObjectContactDevice contactDeviceObject = (ObjectContactDevice)contactDevice;
                try
                {
                    // ModifyContact catches and logs its own failures, so this block mainly guards
                    // the status parse. ContactStatus is then either the stored value or "2" for a
                    // newly added contact.
                    ModifyContact(userName, contactDeviceObject);
                    //Update UI here.
                    if (Convert.ToInt32(contactDeviceObject.ContactStatus) == 1)//Allowed contact
                    {
                        // The visibility flag is set after the store has been written, so it
                        // changes only the in-memory object.
                        contactDeviceObject.IsVisibleGUI = true;
                    }                    
                }
                catch (Exception exp)
                {
                    TraceLog.WriteToExceptionLog("DataConverting-UpdateLocalDBAfterPingReceived: " + exp.Message);
                }
            }
        }       

        /// <summary>
        /// This method update local DB when a new p2p contact comes.
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="contactDeviceObject"></param>
        private static void ModifyContact(string userName, ObjectContactDevice contactDeviceObject)
        {
            try
            {
                AppShell appShell = SingleInstance.GetAppShell();
                // The lookup returns one delimited record, or null when the contact is not stored
                // yet. This method reads columns 0 (record index), 6 (block notification), 7
                // (status) and 12/13 (net manager host and port) by position.
                string contactData = appShell.GetSingleContactUser(userName, contactDeviceObject.SylelorContactUserID, "(null)");
                if (contactData != null)
                {
                    string[] columns = contactData.Split(Library.ColumnSplitCharacter.ToCharArray());
                    int recordIndex = Convert.ToInt32(columns[0]);
                    // The record index found here is what LoadObjectToDataSet later writes to
                    // RecordIndex; without this lookup it keeps the object's default.
                    contactDeviceObject.SylelorUserRecordID = recordIndex;
                    contactDeviceObject.BlockNotification = columns[6];
                    contactDeviceObject.ContactStatus = columns[7];
                    // On an existing contact the device GUID from the ping is replaced with
                    // "(null)" before the stored record is modified.
                    contactDeviceObject.ContactDevGUID = "(null)";
                    contactDeviceObject.NetManagerIP = columns[12];
                    contactDeviceObject.NetManagerPort = columns[13];

                    appShell.ModifyContact(contactDeviceObject);
                }
                else
                {					
					// A contact not yet stored is added with notifications blocked, status "2"
					// (Pending in Casting's numbering), net manager values "0" and hidden in the
					// GUI.
					contactDeviceObject.BlockNotification = "1";
					contactDeviceObject.ContactStatus = "2";
					contactDeviceObject.NetManagerIP = "0";
					contactDeviceObject.NetManagerPort = "0";
                	contactDeviceObject.IsVisibleGUI = false;

                    appShell.AddContacts(contactDeviceObject);
                }
            }
            catch (Exception exp)
            {
                TraceLog.WriteToExceptionLog("DataConverting-ModifyContact: " + exp.Message);
            }
        }

        /// <summary>
        /// This will update local DB if a ping is recived from a new p2p contact
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="contactDevice"></param>
        public static bool UpdateLocalDBAfterRecivedSylelorDie(string userName, ObjectContactDevice contactDevice)
        {
            // Returns true only when the contact already exists and its modification completes. It
            // returns false when the contact is not found or any step throws, and unlike
            // ModifyContact it never adds a contact.
            try
            {
                AppShell appShell = SingleInstance.GetAppShell();
                string contactData = appShell.GetSingleContactUser(userName, contactDevice.SylelorContactUserID, "(null)");
                if (contactData != null)
                {
                    string[] columns = contactData.Split(Library.ColumnSplitCharacter.ToCharArray());
                    int recordIndex = Convert.ToInt32(columns[0]);
                    contactDevice.SylelorUserRecordID = recordIndex;
                    // Record ID (column 4), block notification (6), status (7) and public key (8)
                    // always come from the stored record; the other fields are taken from it only
                    // when the ping left them null.
                    contactDevice.ZWSContactRecordID = columns[4];
                    //Try to update the columns which is null.
                    if (contactDevice.EmailAddress == null)//EmailAddress
                    {
                        contactDevice.EmailAddress = columns[5];
                    }
                    contactDevice.BlockNotification = columns[6];
                    contactDevice.ContactStatus = columns[7];
                    contactDevice.ContactPubKey = columns[8];                    
                    if (contactDevice.ContactDevGUID == null)//ContactDevGUID
                    {
                        contactDevice.ContactDevGUID = columns[9];
                    }                                        
                    // Host and port are filled together, so a contact whose public host is set
                    // keeps its own port even if that port is null. The test is for null, not for
                    // the "(null)" placeholder text.
                    if (contactDevice.ContactPublicIP == null)//ContactPublicIP & ContactPort
                    {
						contactDevice.ContactPublicIP = columns[10];
						contactDevice.ContactPort = columns[11];
                    }                                                            
                    if (contactDevice.NetManagerIP == null)//NetManagerIP & NetManagerPort
                    {
                        contactDevice.NetManagerIP = columns[12];
                        contactDevice.NetManagerPort = columns[13];
                    }
                    if (contactDevice.ContactPrivateIP == null)//ContactPrivateIP
                    {
                        // Column 17 holds the stored private host; no private port is restored
                        // because this code never keeps one.
                        contactDevice.ContactPrivateIP = columns[17];
                    }
                    
                    appShell.ModifyContact(contactDevice);
                    //Update UI here.
                    if (Convert.ToInt32(contactDevice.ContactStatus) == 1)//Allowed contact
                    {
						// As in the ping-received path, visibility is set only on the object after
						// the stored record has been modified.
						contactDevice.IsVisibleGUI = true;
                    }
                    return true;
                }
                return false;
            }
            catch (Exception exp)
            {
                TraceLog.WriteToExceptionLog("DataConverting-UpdateLocalDBAfterRecivedSylelorDie: " + exp.Message);
                return false;
            }
        }
    }

    /// <summary>
    /// This class converts the contact status of the web service to its local number
    /// </summary>
    public class Casting
    {
        /// <summary>
        /// This method returns the local number of a contact status
        /// </summary>
        /// <param name="m_status">Contact status from ZWS</param>
        /// <returns>Local status number, -1 if unknown</returns>
        public int CovertToInt32(Sylelor.ContentSharing.Common.ContactStatus m_status)
        {
            // Allowed, Pending, Blocked and Deleted map to 1, 2, 3 and 4. The update methods
            // depend on this numbering when they test for "1" and write "2" for new contacts.
            if (m_status == Sylelor.ContentSharing.Common.ContactStatus.Allowed)
            {
                return 1;
            }
            if (m_status == Sylelor.ContentSharing.Common.ContactStatus.Pending)
            {
                return 2;
            }
            if (m_status == Sylelor.ContentSharing.Common.ContactStatus.Blocked)
            {
                return 3;
            }
            if (m_status == Sylelor.ContentSharing.Common.ContactStatus.Deleted)
            {
                return 4;
            }
            // Any other status maps to -1, which LoadZWSDataToObject stores as the string "-1".
            return -1;
        }
    }
}
