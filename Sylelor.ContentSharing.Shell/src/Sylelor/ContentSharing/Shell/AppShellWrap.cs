/*
 * Wraps a native local-database library for the app shell. Every native call in the class is
 * passed the database path that the constructor reads once from the settings singleton. Most
 * members write a trace entry, call one native function, and turn any exception into a logged
 * message plus a fallback value such as -1, false, "" or null. Text results come back through
 * unmanaged buffers. Many readers make two passes: a first call into a fixed-size buffer, then, if
 * that call returns a positive length, a second call into a buffer sized from that length. Link,
 * directory and contact writes are built as positional string rows whose column order the native
 * side relies on.
 */
using System;
using System.Security.Cryptography ;
using System.Runtime.InteropServices;
using System.Text;

using Sylelor.ContentSharing.Common.Objects;
using Sylelor.ContentSharing.Common;

namespace Sylelor.ContentSharing.Shell
{
	/// <summary>
	/// Instance members share two fields. The database path is fixed at construction, and the
	/// device ID is refreshed on each read of GetDeviceID.
	/// </summary>
	internal class AppShellWrap
	{
		#region Data Fields

		/// <summary>
		/// Overwritten with the raw stored property value on every GetDeviceID read, including the
		/// "!NO VALUE!" sentinel. The getter returns a filtered copy, and nothing else in this
		/// class reads the field.
		/// </summary>
		private string LocalDeviceID;
		/// <summary>
		/// Assigned only in the constructor. If the settings path changes later, an existing
		/// instance keeps using the old path.
		/// </summary>
		private string sylelorLocalDB;
		#endregion

		/// <summary>
		/// Only forwards the message to the app-shell trace log; despite its name it throws
		/// nothing, so callers continue to their own fallback return.
		/// </summary>
		private void SendException(	string message)
		{
			 TraceLog.WriteForAppShell(message);
		}

		/// <summary>
		/// Reads the database path from the settings singleton. A failure here is not caught,
		/// unlike the member methods, so a settings problem surfaces to whoever constructs the
		/// wrapper.
		/// </summary>
		internal AppShellWrap()
		{
			sylelorLocalDB = ZaprSettings.GetInstance().LocalDBPath;
		}

		#region PropertyFlags
		/// <summary>
		/// Returns the native count unchanged. An exception also yields -1, so a caller testing for
		/// -1 covers both a native -1 and a thrown call.
		/// </summary>
		internal int GetDirectoryNumber(string userName)
		{
            try
            {
                TraceLog.WriteForAppShellCommon("GetDirectoryNumber");
                int retValue = LibWrap.GetDirectoryNumber(userName, sylelorLocalDB);
                return retValue;
            }
            catch (Exception ex)
            {
                SendException("AppShell-GetDirectoryNumber: " + ex.Message);
                return -1;
            }
		}

		/// <summary>
		/// Same pattern as GetDirectoryNumber but for the file count: the native value passes
		/// through, and -1 is returned when the call throws.
		/// </summary>
		internal int GetFileNumber(string userName)
		{
            try
            {
                TraceLog.WriteForAppShellCommon("GetFileNumber");
                int retValue = LibWrap.GetFileNumber(userName, sylelorLocalDB);
                return retValue;
            }
            catch (Exception ex)
            {
                SendException("AppShell-GetFileNumber: " + ex.Message);
                return -1;
            }
		}

		/// <summary>
		/// Reads the stored device GUID property. GetPropertyValue already returns "" on its own
		/// failure, so the catch here only covers faults inside this getter. For example, a stored
		/// "!NO VALUE!" becomes "", and a stored GUID is returned unchanged.
		/// </summary>
		internal string GetDeviceID
		{
			get
			{
                try
                {
                    TraceLog.WriteForAppShellCommon("GetDeviceID");
                    LocalDeviceID = GetPropertyValue(Library.SylelorUserDeviceGUID);
                    // Null, empty and the "!NO VALUE!" sentinel are all treated as "no device ID",
                    // so callers need to test only for "".
                    if (LocalDeviceID == null || LocalDeviceID == String.Empty || LocalDeviceID == "!NO VALUE!")
                    {
                        return "";
                    }
                    else
                    {
                        return LocalDeviceID;
                    }
                }
                catch (Exception ex)
                {
                    SendException("AppShell-GetDeviceID: " + ex.Message);
                    return "";
                }
			}
		}
		/// <summary>
		/// Same filtering as GetDeviceID: null, "" and "!NO VALUE!" collapse to "". Unlike
		/// GetDeviceID, the name is not kept in a field.
		/// </summary>
		internal string GetDeviceName
		{
			get
			{
                try
                {
                    TraceLog.WriteForAppShellCommon("GetDeviceName");
                    string deviceName = GetPropertyValue(Library.SylelorUserDeviceName);
                    if (deviceName == null || deviceName == String.Empty || deviceName == "!NO VALUE!")
                    {
                        return "";
                    }
                    else
                    {
                        return deviceName;
                    }
                }
                catch (Exception ex)
                {
                    SendException("AppShell-GetDeviceName: " + ex.Message);
                    return "";
                }
			}
		}


		/// <summary>
		/// The int result of SetPropertyValue is discarded. A null deviceID makes the Trim inside
		/// SetPropertyValue throw, and that is caught and logged there, so this method's own catch
		/// is not reached in that case.
		/// </summary>
		internal void SetDeviceID( string deviceID)
		{
            try
            {
                TraceLog.WriteForAppShellCommon("SetDeviceID");
                SetPropertyValue(Library.SylelorUserDeviceGUID, deviceID);
            }
            catch (Exception ex)
            {
                SendException("AppShell-SetDeviceID: " + ex.Message);
                
            }
		}
		/// <summary>
		/// Writes through SetPropertyValue with its result ignored, so a failed write is visible
		/// only in the trace log.
		/// </summary>
		internal void SetDeviceName( string deviceName)
		{
            try
            {
                TraceLog.WriteForAppShellCommon("SetDeviceName");
                SetPropertyValue(Library.SylelorUserDeviceName, deviceName);
            }
            catch (Exception ex)
            {
                SendException("AppShell-SetDeviceName: " + ex.Message);
            }
		}
		#endregion
	
		#region Functionality

		/// <summary>
		/// Any nonzero native result counts as a valid schema, negative values included. For
		/// example, 1 or -1 gives true, while 0 or a thrown call gives false.
		/// </summary>
		internal bool CheckSchema()
		{
			try
			{
                TraceLog.WriteForAppShellCommon("CheckSchema");
				int retValue = 0;
				retValue = LibWrap.VerifyLocalDBSchema(sylelorLocalDB);
				if (retValue == 0)
				{ 
					return false;
				}
				return true;
			}
			catch(Exception ex)
			{
				SendException("AppShell-CheckSchema: " + ex.Message);
				return false;
			}
		}
		#region  Items
		/// <summary>
		/// Builds one positional row from the contact object and hands it to the native insert. The
		/// native return value, or -1 on an exception, goes straight back to the caller.
		/// </summary>
		internal int AddContacts(ObjectContactDevice contactDevice)
		{
			string []dataRow;
			int retValue;
			try
			{
                TraceLog.WriteForAppShellCommon("AddContacts");
				// The 18 fields are positional, with the user ID first and the device friendly
				// name last. ModifyContact builds the same order, so a change to the order must be
				// made in both places to match the native columns.
				dataRow = new string[] {contactDevice.SylelorUserID,contactDevice.SylelorContactDisplayName,contactDevice.SylelorContactUserID,contactDevice.ZWSContactRecordID
				,contactDevice.EmailAddress,contactDevice.BlockNotification
				,contactDevice.ContactStatus,contactDevice.ContactPubKey,contactDevice.ContactDevGUID,contactDevice.ContactPublicIP,contactDevice.ContactPort,contactDevice.NetManagerIP,contactDevice.NetManagerPort,contactDevice.LastVisitDateTime
				,contactDevice.IsRegistered ,contactDevice.IsOnline,contactDevice.ContactPrivateIP,contactDevice.DeviceFriendlyName};
				retValue = -1;
				retValue = LibWrap.AddContact(sylelorLocalDB, dataRow);
				return retValue;
			}
			catch(Exception ex)
			{
				SendException("AppShell-AddContacts: " + ex.Message);
				return -1;
			}
		}
		/// <summary>
		/// Normalizes the link's comment, display name and password in place on the caller's
		/// object. It then encrypts three fields and sends a 14-slot row plus the plain local path
		/// to the native insert.
		/// </summary>
		internal int AddLinks(ObjectLink linkInfo)
		{
			int isDir;
			string path,security, displayName, comment;
			string []dataRow;
			int retValue;
			try
			{
                TraceLog.WriteForAppShellCommon("AddLinks");
				// The directory flag becomes the text "1" or "0" in the sixth row slot.
				isDir = 0;
				path = linkInfo.LocalPath;
				if (linkInfo.IsDirection == true)
					isDir = 1;
				security = "";
				displayName = "";
				comment = "";
				// If any step in this block throws, the encrypted fields keep their initial ""
				// values and the row is still written. Likewise, any normalization already applied
				// stays on the caller's object.
				try
				{
					// The literal text "(null)" is handled like a real null, and both are replaced
					// with a single space. The encrypted comment is therefore the encryption of "
					// ", not of an empty string.
					if (linkInfo.Comment == null || linkInfo.Comment.Equals("(null)") == true)
					{
						linkInfo.Comment = " ";
					}
					if (linkInfo.DisplayName == null || linkInfo.DisplayName.Equals("(null)")== true)
					{
						linkInfo.DisplayName = " ";
					}

					// A null password becomes "", so the last row slot holds a string rather than
					// null.
					if(String.IsNullOrEmpty(linkInfo.SecurityPassword) == true)
					{
						linkInfo.SecurityPassword = "";
					}
					
					// The slot named security carries the encrypted local path. AddLink also
					// receives the unencrypted path separately, as its third argument.
					security = Library.Encrypt(linkInfo.LocalPath);		
					displayName = Library.Encrypt(linkInfo.DisplayName);
					comment = Library.Encrypt(linkInfo.Comment);							
				}
				catch(Exception)
				{
					
				}
				
				// Fourteen slots. FileHashCode fills both the fourth and the seventh. The Security
				// enum is written as its integer text, and the dates as DateTime.Ticks in decimal,
				// where 10000000 ticks equal one second. Two fixed "0" slots sit before the
				// password.
				dataRow = new string[] {
							linkInfo.SylelorUserName,
							((int)linkInfo.Security).ToString(),
							security,
							linkInfo.FileHashCode,
							displayName,
							isDir.ToString(),
							linkInfo.FileHashCode,	
							linkInfo.DateModified.Ticks.ToString(),
							linkInfo.DateCreated.Ticks.ToString(),
							linkInfo.FileSize.ToString(),
							comment,
							"0",
							"0",
							linkInfo.SecurityPassword};	

				// Passes the plain path alongside the row. AddDirectory makes the same call shape
				// but without the path argument.
				retValue = LibWrap.AddLink(sylelorLocalDB, dataRow,path);
				return retValue;
			}
			catch(Exception ex)
			{
				SendException("AppShell-AddLinks: " + ex.Message);
				return -1;
			}
		}
	
		/// <summary>
		/// Shares AddLinks' normalization, encryption and row layout, and mutates the caller's
		/// object in the same way. The only differences are that no plain path argument is passed
		/// and that the native directory insert is called.
		/// </summary>
		internal int AddDirectory(ObjectLink linkInfo)
		{
			int isDir;
			string security,displayName, comment;
			string []dataRow;
			int retValue;
			try
			{
                TraceLog.WriteForAppShellCommon("AddDirectory");
				isDir = 0;
				if (linkInfo.IsDirection == true)
					isDir = 1;
				security = "";
				displayName = "";
				comment = "";
				// As in AddLinks, an exception during normalization or encryption leaves the three
				// encrypted slots as "" while the row is still sent.
				try
				{
					if (linkInfo.Comment == null || linkInfo.Comment.Equals("(null)") == true)
					{
						linkInfo.Comment = " ";
					}
					if (linkInfo.DisplayName == null || linkInfo.DisplayName.Equals("(null)")== true)
					{
						linkInfo.DisplayName = " ";
					}

					if(String.IsNullOrEmpty(linkInfo.SecurityPassword) == true)
					{
						linkInfo.SecurityPassword = "";
					}
					
					security = Library.Encrypt(linkInfo.LocalPath);
					displayName = Library.Encrypt(linkInfo.DisplayName);
					comment = Library.Encrypt(linkInfo.Comment);							
				}
				catch(Exception)
				{
					
				}
				// Identical layout to AddLinks and ModifyLink, so any change to a column's
				// position has to be applied to all three rows.
				dataRow = new string[] {
							linkInfo.SylelorUserName,
							((int)linkInfo.Security).ToString(),
							security,
							linkInfo.FileHashCode,
							displayName,
							isDir.ToString(),
							linkInfo.FileHashCode,	
							linkInfo.DateModified.Ticks.ToString(),
							linkInfo.DateCreated.Ticks.ToString(),
							linkInfo.FileSize.ToString(),
							comment,
							"0",
							"0",
							linkInfo.SecurityPassword};	

				retValue = LibWrap.AddDirectory(sylelorLocalDB, dataRow);
				return retValue;
			}
			catch(Exception ex)
			{
				SendException("AppShell-AddDirectory: " + ex.Message);
				return -1;
			}
		}
		#endregion
		#region  Fetch Data
		/// <summary>
		/// A null thumbnail is sent as the bytes of the text "0" with a declared length of zero, so
		/// the native side receives a non-null buffer. Failures are only logged.
		/// </summary>
		internal void SetThumbNail(int recordID, byte[] ThumbnailData)
		{
			try
			{
                TraceLog.WriteForAppShellCommon("SetThumbNail");
				if (ThumbnailData == null)
				{
					// Encoding.Default turns "0" into a one-byte array, but the length argument
					// passed is 0, not that byte count.
					LibWrap.SetThumbNail(sylelorLocalDB, recordID, Encoding.Default.GetBytes("0"), 0 );
				}
				else
				{
					LibWrap.SetThumbNail(sylelorLocalDB, recordID, ThumbnailData, ThumbnailData.Length );
				}
			}
			catch(Exception ex)
			{
				SendException("AppShell-SetThumbNail: " + ex.Message);
			}

		}

		/// <summary>
		/// Reads a stored thumbnail as base64 text and decodes it to bytes. It returns null for a
		/// missing value, the "0" marker, a -1 result or a decode failure.
		/// </summary>
		internal byte[] GetThumbNail( string hashCode, string userName)
		{
            try
            {
                TraceLog.WriteForAppShellCommon("GetThumbNail");
                int nLen;
                // The first pass uses a 10000-byte buffer that this method owns and must free on
                // every return path.
                IntPtr ptrRetValue = Marshal.AllocHGlobal(10000);

                // The trailing 0 and 1 select the first and second pass. A positive first result
                // is taken as the text length, and the buffer is replaced with one of length plus
                // one, leaving room for the terminating zero byte. For example, a return of 120
                // leads to a 121-byte buffer.
                nLen = LibWrap.GetThumbNail(ptrRetValue, hashCode, userName , sylelorLocalDB, 0);
                if (nLen > 0)
                {
                    Marshal.FreeHGlobal(ptrRetValue);
                    ptrRetValue = Marshal.AllocHGlobal(nLen + 1);
                    nLen = LibWrap.GetThumbNail(ptrRetValue, hashCode, userName, sylelorLocalDB, 1);

                }

                // A -1 from whichever call ran last means no record. A first-pass result of 0
                // skips reallocation, and the 10000-byte buffer is read as it is.
                if (nLen == -1)
                {
                    Marshal.FreeHGlobal(ptrRetValue);
                    return null;
                }
                string retValue = Marshal.PtrToStringAnsi(ptrRetValue);
                Marshal.FreeHGlobal(ptrRetValue);
                // "!NO VALUE!" and "0" both mean no thumbnail. "0" matches the marker SetThumbNail
                // sends for a null image.
                if (retValue.Equals("!NO VALUE!") == true || retValue.Equals("0") == true)
                {
                    return null;
                }

                // A FormatException from non-base64 text is caught below and logged, and null is
                // returned. As a worked case, "AAEC" decodes to the three bytes 0, 1, 2.
                byte[] data = Convert.FromBase64String(retValue);
                return data;
            }
            catch (Exception ex)
            {
                SendException("AppShell-GetThumbNail: " + ex.Message);
                return null;
            }
		}

		/// <summary>
		/// The statement text goes to the native side exactly as given. The native result is
		/// returned, or -1 stays in place if the call throws.
		/// </summary>
		internal int UpdateDb(string sql)
		{
			int retValue = -1;
			try
			{
                TraceLog.WriteForAppShellCommon("UpdateDb");
				retValue = LibWrap.UpdateDb(sql, sylelorLocalDB);
			}
			catch(Exception ex)
			{
				SendException("AppShell-UpdateDbs: " + ex.Message);
			}
			return retValue;
		}
		/// <summary>
		/// Returns the native classification for a hash code, keeping the initial -1 when the call
		/// throws.
		/// </summary>
		internal int WhatIs( string HashCode)
		{
			int retValue = -1;
			try
			{
                TraceLog.WriteForAppShellCommon("WhatIs");
				retValue = LibWrap.WhatIs(HashCode, sylelorLocalDB);
			}
			catch(Exception ex)
			{
				SendException("AppShell-WhatIs: " + ex.Message);
			}
			return retValue;
		}

		/// <summary>
		/// Same as WhatIs but keyed by record ID. The trace label passed here is empty.
		/// </summary>
		internal int WhatIsID( int RecordID)
		{
			int retValue = -1;
			try
			{
                TraceLog.WriteForAppShellCommon("");
				retValue = LibWrap.WhatIsID(RecordID, sylelorLocalDB);
			}
			catch(Exception ex)
			{
				SendException("AppShell-WhatIsID: " + ex.Message);
			}
			return retValue;
		}

		/// <summary>
		/// Two-pass read that starts with a 500-byte buffer. A -1 result returns "", and an
		/// exception also returns "", since that is retValue's initial value.
		/// </summary>
		internal string ItemFromRecordID(int RecordID)
		{
			string retValue = "";
			try
			{
                TraceLog.WriteForAppShellCommon("ItemFromRecordID");
				int nLen;
				IntPtr ptrRetValue = Marshal.AllocHGlobal(500);

				// GetLinkItem calls the same native function with a 10000-byte first buffer. That
				// only changes how often the second pass is needed when the first result is 0.
				nLen = LibWrap.ItemFromRecordID(ptrRetValue, RecordID, sylelorLocalDB, 0);
				if (nLen > 0)
				{
					Marshal.FreeHGlobal(ptrRetValue);
					ptrRetValue = Marshal.AllocHGlobal(nLen + 1);
					nLen = LibWrap.ItemFromRecordID(ptrRetValue, RecordID, sylelorLocalDB, 1);

				}

				if (nLen == -1)
				{
					Marshal.FreeHGlobal(ptrRetValue);
					return "";
				}
				retValue = Marshal.PtrToStringAnsi(ptrRetValue);
				Marshal.FreeHGlobal(ptrRetValue);

			}
			catch(Exception ex)
			{
				SendException("AppShell-ItemFromRecordID: " + ex.Message);
			}
			return retValue;
		}

		/// <summary>
		/// Two-pass read keyed by hash and user name. Converting and freeing the buffer sit in an
		/// inner try, so a conversion fault still frees the buffer and is logged with the "Row"
		/// prefix.
		/// </summary>
		internal string ItemFromHash(string HashCode, string sylelorUsername)
		{
			string retValue = "";
			try
			{
                TraceLog.WriteForAppShellCommon("ItemFromHash");
				int nLen;
				IntPtr ptrRetValue = Marshal.AllocHGlobal(10000);

				nLen = LibWrap.ItemFromHash(ptrRetValue, HashCode, sylelorLocalDB, sylelorUsername, 0);
				if (nLen > 0)
				{
					Marshal.FreeHGlobal(ptrRetValue);
					ptrRetValue = Marshal.AllocHGlobal(nLen + 1);
					nLen = LibWrap.ItemFromHash(ptrRetValue, HashCode, sylelorLocalDB, sylelorUsername, 1);

				}

				if (nLen == -1)
				{
					Marshal.FreeHGlobal(ptrRetValue);
					return "";
				}
				// Both branches free the buffer exactly once. If the conversion throws, retValue
				// stays "".
				try
				{
					retValue = Marshal.PtrToStringAnsi(ptrRetValue);
					Marshal.FreeHGlobal(ptrRetValue);
				}
				catch (Exception ex)
				{
                    Marshal.FreeHGlobal(ptrRetValue);

                    SendException("AppShell-ItemFromHash: Row" + ex.Message);
				}
			}
			catch(Exception ex)
			{
				// Only affects the log text: a null hash appears there as "-1". The parameter is
				// local, so the caller's value is untouched.
				if (HashCode == null)
				{
					HashCode = "-1";
				}
				SendException("AppShell-ItemFromHash: HashCode-" + HashCode + ": " + ex.Message);
			}
			return retValue;
		}

		/// <summary>
		/// Reads the stored path, which AddLinks writes encrypted, and returns it decrypted. A -1
		/// result or an exception gives "".
		/// </summary>
		internal string PathFromHash(string HashCode, string userName)
		{
			string retValue = "";
			try
			{
                TraceLog.WriteForAppShellCommon("PathFromHash");
				int nLen;
				IntPtr ptrRetValue = Marshal.AllocHGlobal(4000);

				nLen = LibWrap.PathFromHash(ptrRetValue, HashCode, sylelorLocalDB, userName , 0);
				if (nLen > 0)
				{
					Marshal.FreeHGlobal(ptrRetValue);
					ptrRetValue = Marshal.AllocHGlobal(nLen + 1);
					nLen = LibWrap.PathFromHash(ptrRetValue, HashCode, sylelorLocalDB, userName, 1);

				}

				if (nLen == -1)
				{
					Marshal.FreeHGlobal(ptrRetValue);
					return "";
				}
				retValue = Marshal.PtrToStringAnsi(ptrRetValue);
				// If decryption throws, the undecrypted text read from the buffer is returned
				// instead, so callers may receive ciphertext.
				try
				{
					retValue = Library.Decrypt(retValue);
				}
				catch(Exception)
				{
				}
				Marshal.FreeHGlobal(ptrRetValue);

			}
			catch(Exception ex)
			{
				SendException("AppShell-PathFromHash: " + ex.Message);
			}
			return retValue;
		}

		/// <summary>
		/// Looks up one contact by user ID, contact user ID and device GUID. Only the last
		/// meta-delimited part of the result is returned, or null when the result holds no column
		/// separator.
		/// </summary>
		internal string GetSingleContactUser(string SylelorUserID, string SylelorContactUserID, string DevGUID)
		{
            try
            {
                TraceLog.WriteForAppShellCommon("GetSingleContactUser");
                int nLen;
                IntPtr ptrRetValue = Marshal.AllocHGlobal(10000);

                // Trim runs on both passes. A null contact user ID makes Trim throw, which is
                // caught below, and null is returned.
                nLen = LibWrap.GetSingleContactUser(ptrRetValue, SylelorUserID, SylelorContactUserID.Trim(), DevGUID, sylelorLocalDB, 0);
                if (nLen > 0)
                {
                    Marshal.FreeHGlobal(ptrRetValue);
                    ptrRetValue = Marshal.AllocHGlobal(nLen+1);
                    nLen = LibWrap.GetSingleContactUser(ptrRetValue, SylelorUserID, SylelorContactUserID.Trim(), DevGUID, sylelorLocalDB, 1);
                }

                // No -1 check happens here, so whatever text the buffer holds is examined.
                string retValue = Marshal.PtrToStringAnsi(ptrRetValue);
                Marshal.FreeHGlobal(ptrRetValue);
                // With column separator C, record separator R and meta separator M, the text "hdr
                // M a C b R" first loses every R, becoming "hdr M a C b". It is then cut after the
                // last M, leaving "a C b".
                if (retValue.IndexOf(Library.ColumnSplitCharacter) >-1)  
                {
                    retValue = retValue.Replace(Library.RecordSplitCharacter, "");
                    retValue = retValue.Substring(retValue.LastIndexOf(Library.MetaSplitCharacter) + 1);
                    return retValue;
                }
                return null;
            }
            catch (Exception ex)
            {
                SendException("AppShell-GetSingleContactUser: " + ex.Message);
                return null;
            }
		}

		/// <summary>
		/// Same parsing as GetSingleContactUser, but keyed by contact email, which is trimmed and
		/// so must not be null.
		/// </summary>
		internal string GetSingleContactEmail(string SylelorUserID, string ContactEmail, string DevGUID)
		{
            try
            {
                TraceLog.WriteForAppShellCommon("GetSingleContactEmail");
                int nLen;
                IntPtr ptrRetValue = Marshal.AllocHGlobal(10000);

                nLen = LibWrap.GetSingleContactEmail(ptrRetValue, SylelorUserID, ContactEmail.Trim(), DevGUID, sylelorLocalDB, 0);
                if (nLen > 0)
                {
                    Marshal.FreeHGlobal(ptrRetValue);
                    ptrRetValue = Marshal.AllocHGlobal(nLen + 1);
                    nLen = LibWrap.GetSingleContactEmail(ptrRetValue, SylelorUserID, ContactEmail.Trim(), DevGUID, sylelorLocalDB, 1);

                }

                string retValue = Marshal.PtrToStringAnsi(ptrRetValue);
                Marshal.FreeHGlobal(ptrRetValue);
                if (retValue.IndexOf(Library.ColumnSplitCharacter) > -1)
                {
                    retValue = retValue.Replace(Library.RecordSplitCharacter, "");
                    retValue = retValue.Substring(retValue.LastIndexOf(Library.MetaSplitCharacter) + 1);
                    return retValue;
                }
                return null;
            }
            catch (Exception ex)
            {
                SendException("AppShell-GetSingleContactEmail: " + ex.Message);
                return null;
            }
		}

		/// <summary>
		/// Same parsing as the other single-contact lookups, keyed by contact index and group ID.
		/// Neither key is trimmed.
		/// </summary>
		internal string GetSingleContactGroup(string SylelorUserID, string ContactIndex, string GroupID)
		{
            try
            {
                TraceLog.WriteForAppShellCommon("GetSingleContactGroup");
                int nLen;
                IntPtr ptrRetValue = Marshal.AllocHGlobal(10000);

                nLen = LibWrap.GetSingleContactGroup(ptrRetValue, SylelorUserID, ContactIndex, GroupID, sylelorLocalDB, 0);
                if (nLen > 0)
                {
                    Marshal.FreeHGlobal(ptrRetValue);
                    ptrRetValue = Marshal.AllocHGlobal(nLen + 1);
                    nLen = LibWrap.GetSingleContactGroup(ptrRetValue, SylelorUserID, ContactIndex, GroupID, sylelorLocalDB, 1);

                }

                string retValue = Marshal.PtrToStringAnsi(ptrRetValue);
                Marshal.FreeHGlobal(ptrRetValue);
                if (retValue.IndexOf(Library.ColumnSplitCharacter) > -1)
                {
                    retValue = retValue.Replace(Library.RecordSplitCharacter, "");
                    retValue = retValue.Substring(retValue.LastIndexOf(Library.MetaSplitCharacter) + 1);
                    return retValue;
                }
                return null;
            }
            catch (Exception ex)
            {
                SendException("AppShell-GetSingleContactGroup: " + ex.Message);
                return null;
            }
		}

		/// <summary>
		/// Two-pass read starting at 500 bytes. The raw text is returned without any separator
		/// parsing, or "" on an exception.
		/// </summary>
		internal string GetContactStatus( string sylelorUserID, string sylelorContactUserID)
		{
            try
            {
                TraceLog.WriteForAppShellCommon("GetContactStatus");
                int nLen;
                IntPtr ptrRetValue = Marshal.AllocHGlobal(500);

                nLen = LibWrap.GetContactStatus(ptrRetValue, sylelorUserID, sylelorContactUserID, sylelorLocalDB, 0);
                if (nLen > 0)
                {
                    Marshal.FreeHGlobal(ptrRetValue);
                    ptrRetValue = Marshal.AllocHGlobal(nLen + 1);
                    nLen = LibWrap.GetContactStatus(ptrRetValue, sylelorUserID, sylelorContactUserID, sylelorLocalDB, 1);

                }

                string retValue = Marshal.PtrToStringAnsi(ptrRetValue);
                Marshal.FreeHGlobal(ptrRetValue);
                return retValue;
            }
            catch (Exception ex)
            {
                SendException("AppShell-GetContactStatus: " + ex.Message);
                return "";
            }
		}
		/// <summary>
		/// A single native call into a fixed 500-byte buffer, with no length query and no second
		/// pass. The result is read straight from that buffer.
		/// </summary>
		internal string GetContactStatusEmail( string sylelorUserID, string sylelorContactEmail)
		{
            try
            {
                TraceLog.WriteForAppShellCommon("GetContactStatusEmail");
                IntPtr ptrRetValue = Marshal.AllocHGlobal(500);
                LibWrap.GetContactStatusEmail(ptrRetValue, sylelorUserID, sylelorContactEmail, sylelorLocalDB);

                string retValue = Marshal.PtrToStringAnsi(ptrRetValue);
                Marshal.FreeHGlobal(ptrRetValue);
                return retValue;
            }
            catch (Exception ex)
            {
                SendException("AppShell-GetContactStatusEmail: " + ex.Message);
                return "";
            }
		}

		/// <summary>
		/// The row layout matches AddContacts, and the record is addressed by SylelorUserRecordID.
		/// It returns true whenever the native call doesn't throw.
		/// </summary>
		internal bool ModifyContact(ObjectContactDevice contactDevice)
		{
            try
            {
                TraceLog.WriteForAppShellCommon("ModifyContact");
                string[] dataRow = new string[] {contactDevice.SylelorUserID,contactDevice.SylelorContactDisplayName,contactDevice.SylelorContactUserID,contactDevice.ZWSContactRecordID,
				contactDevice.EmailAddress,contactDevice.BlockNotification,
				contactDevice.ContactStatus,contactDevice.ContactPubKey,contactDevice.ContactDevGUID,contactDevice.ContactPublicIP,contactDevice.ContactPort,contactDevice.NetManagerIP,contactDevice.NetManagerPort,contactDevice.LastVisitDateTime,
				contactDevice.IsRegistered,contactDevice.IsOnline, contactDevice.ContactPrivateIP, contactDevice.DeviceFriendlyName};
                LibWrap.ModifyContact(contactDevice.SylelorUserRecordID, sylelorLocalDB, dataRow);
                return true;
            }
            catch (Exception ex)
            {
                SendException("AppShell-ModifyContact: " + ex.Message);
                return false;
            }
		}
		/// <summary>
		/// Errors are only logged, so a caller gets no signal that the delete failed.
		/// </summary>
		internal void DeleteContact(int recordID)
		{
            try
            {
                TraceLog.WriteForAppShellCommon("DeleteContact");
                LibWrap.DeleteContact(recordID, sylelorLocalDB);
            }
            catch (Exception ex)
            {
                SendException("AppShell-DeleteContact: " + ex.Message);
            }

		}
		/// <summary>
		/// Same as DeleteContact but for an item record: failures reach the trace log only.
		/// </summary>
		internal void DeleteItem(int recordID)
		{
            try
            {
                TraceLog.WriteForAppShellCommon("DeleteItem");
                LibWrap.DeleteItem(recordID, sylelorLocalDB);
            }
            catch (Exception ex)
            {
                SendException("AppShell-DeleteItem: " + ex.Message);
            }

		}

		/// <summary>
		/// Returns everything after the first record separator, or null if there is none, as well
		/// as on an exception. For example, with R as the separator, "hdr R x R y" gives "x R y".
		/// </summary>
		internal string GetContactNames(string sylelorUserID)
		{
            try
            {
                TraceLog.WriteForAppShellCommon("GetContactNames");
                IntPtr ptrRetValue = Marshal.AllocHGlobal(10000);
                int nLen = LibWrap.ListContacts(ptrRetValue, sylelorUserID, sylelorLocalDB, 0);
                if (nLen > 0)
                {
                    Marshal.FreeHGlobal(ptrRetValue);
                    ptrRetValue = Marshal.AllocHGlobal(nLen + 1);
                    nLen = LibWrap.ListContacts(ptrRetValue, sylelorUserID, sylelorLocalDB, 1);
                }

                string retValue = Marshal.PtrToStringAnsi(ptrRetValue);
                Marshal.FreeHGlobal(ptrRetValue);
                if (retValue.IndexOf(Library.RecordSplitCharacter) != -1)
                {
                    retValue = retValue.Substring(retValue.IndexOf(Library.RecordSplitCharacter) + 1);
                }
                else
                {
                    return null;
                }
                return retValue;
            }
            catch (Exception ex)
            {
                SendException("AppShell-GetContactNames: " + ex.Message);
                return null;
            }
		}
		#endregion
		#region  General
		/// <summary>
		/// A single native call into a fixed 4000-byte buffer, with no length query. The raw stored
		/// text is returned, sentinel values included, and "" is returned on an exception. The
		/// device getters rely on this.
		/// </summary>
		internal string GetPropertyValue( string propertyName)
		{
            try
            {
                TraceLog.WriteForAppShellCommon("GetPropertyValue");
                IntPtr ptrRetValue = Marshal.AllocHGlobal(4000);
                LibWrap.GetPropertyValue(ptrRetValue, propertyName, sylelorLocalDB);
                string retValue = Marshal.PtrToStringAnsi(ptrRetValue);
                Marshal.FreeHGlobal(ptrRetValue);
                return retValue;
            }
            catch (Exception ex)
            {
                SendException("AppShell-GetPropertyValue: " + ex.Message);
                return "";
            }
		}

		/// <summary>
		/// The value is trimmed before it is stored, so "  abc " is saved as "abc". A null value
		/// throws on Trim, is logged here, and returns -1.
		/// </summary>
		internal int SetPropertyValue( string propertyName,string propertyValue)
		{
            try
            {
                TraceLog.WriteForAppShellCommon("SetPropertyValue");
                int retValue = LibWrap.SetPropertyValue(propertyName, propertyValue.Trim(), sylelorLocalDB);
                return retValue;
            }
            catch (Exception ex)
            {
                SendException("AppShell-SetPropertyValue: " + ex.Message);
                return -1;
            }
		}
		#endregion


		#endregion

        /// <summary>
        /// Two-pass read starting at 500 bytes, with the user ID trimmed. It returns null when the
        /// text has no record separator but "" on an exception, so callers see two different empty
        /// results.
        /// </summary>
        internal string GetUserRecords(string m_userID)
        {
            try
            {
                TraceLog.WriteForAppShellCommon("GetUserRecords");
                int nLen;
                IntPtr ptrRetValue = Marshal.AllocHGlobal(500);

                nLen = LibWrap.GetRecsUser(ptrRetValue, m_userID.Trim(), sylelorLocalDB, 0);
                if (nLen > 0)
                {
                    Marshal.FreeHGlobal(ptrRetValue);
                    ptrRetValue = Marshal.AllocHGlobal(nLen + 1);
                    nLen = LibWrap.GetRecsUser(ptrRetValue, m_userID.Trim(), sylelorLocalDB, 1);

                }

                string retValue = Marshal.PtrToStringAnsi(ptrRetValue);
                Marshal.FreeHGlobal(ptrRetValue);
                if (retValue.IndexOf(Library.RecordSplitCharacter) == -1)
                {
                    return null;
                }
                // With no meta separator, LastIndexOf gives -1, the start index becomes 0, and the
                // whole text is returned.
                retValue = retValue.Substring(retValue.LastIndexOf(Library.MetaSplitCharacter) + 1);

                return retValue;
            }
            catch (Exception ex)
            {
                SendException("AppShell-GetUserRecords: " + ex.Message);
                return "";
            }
        }

        /// <summary>
        /// Two-pass read of the MIME type list that returns only the third part after splitting on
        /// the meta separator, or "" when there are fewer than three parts.
        /// </summary>
        internal string GetMimeTypes()
        {
            try
            {
                TraceLog.WriteForAppShellCommon("GetMimeTypes");
                int nLen;
                IntPtr ptrRetValue = Marshal.AllocHGlobal(10000);

                nLen = LibWrap.GetMimeTypes(ptrRetValue, sylelorLocalDB, 0);
                if (nLen > 0)
                {
                    Marshal.FreeHGlobal(ptrRetValue);
                    ptrRetValue = Marshal.AllocHGlobal(nLen + 1);
                    nLen = LibWrap.GetMimeTypes(ptrRetValue, sylelorLocalDB, 1);

                }
 
                string retValue = Marshal.PtrToStringAnsi(ptrRetValue);
                Marshal.FreeHGlobal(ptrRetValue);
                // Splitting on ToCharArray makes every character of MetaSplitCharacter a separator
                // on its own. With M as the only character, "a M b M c M d" splits into four parts
                // and returns "c".
                string[] mimeTypes = retValue.Split(Library.MetaSplitCharacter.ToCharArray());
                if (mimeTypes.Length > 2)
                {
                    return mimeTypes[2];
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                SendException("AppShell-GetMimeTypes: " + ex.Message);
                return "";
            }
        }

        /// <summary>
        /// Two-pass read for one file extension. The raw text is returned with no -1 or sentinel
        /// check, and "" is returned on an exception.
        /// </summary>
        internal string GetMimeType(string FileExt)
        {
            string retValue = "";
            try
            {
                TraceLog.WriteForAppShellCommon("GetMimeType");
                int nLen;
                IntPtr ptrRetValue = Marshal.AllocHGlobal(500);

                nLen = LibWrap.GetMimeType(ptrRetValue,FileExt, sylelorLocalDB, 0);
                if (nLen > 0)
                {
                    Marshal.FreeHGlobal(ptrRetValue);
                    ptrRetValue = Marshal.AllocHGlobal(nLen + 1);
                    nLen = LibWrap.GetMimeType(ptrRetValue,FileExt, sylelorLocalDB, 1);

                }

                retValue = Marshal.PtrToStringAnsi(ptrRetValue);
                Marshal.FreeHGlobal(ptrRetValue);
            }
            catch (Exception ex)
            {
                SendException("AppShell-GetMimeType: " + ex.Message);
            }
            return retValue;
        }

        /// <summary>
        /// StartRec and Count are passed straight through for paging, and the raw text is returned.
        /// Trace and log entries use the GetListForContact label, which all four list variants
        /// share.
        /// </summary>
        internal string GetListForContactWithFilter(string ParentHash,string OwnerUserID, string UserID, string SortColumn, int StartRec, int Count)
        {
            try
            {
                TraceLog.WriteForAppShellCommon("GetListForContact");
                int nLen;
                IntPtr ptrRetValue = Marshal.AllocHGlobal(10000);

                nLen = LibWrap.GetListForContactWithFilter(ptrRetValue, ParentHash, OwnerUserID, UserID, SortColumn, StartRec, Count, sylelorLocalDB, 0);
                if (nLen > 0)
                {
                    Marshal.FreeHGlobal(ptrRetValue);
                    ptrRetValue = Marshal.AllocHGlobal(nLen + 1);
                    nLen = LibWrap.GetListForContactWithFilter(ptrRetValue, ParentHash, OwnerUserID, UserID, SortColumn, StartRec, Count, sylelorLocalDB, 1);

                }
                // The text is copied out before the buffer is freed, because the buffer must not
                // be read after FreeHGlobal.
                string rtnValue = Marshal.PtrToStringAnsi(ptrRetValue);
                string ret = rtnValue;
                Marshal.FreeHGlobal(ptrRetValue);
                return ret;
            }
            catch (Exception ex)
            {
                SendException("AppShell-GetListForContact: " + ex.Message);
                return "";
            }
        }


        /// <summary>
        /// Same shape and paging arguments as the filtered variant, calling the unfiltered native
        /// list. A -1 result is not checked, and "" is returned on an exception.
        /// </summary>
        internal string GetListForContact(string ParentHash,string OwnerUserID, string UserID, string SortColumn, int StartRec, int Count)
        {
            try
            {
                TraceLog.WriteForAppShellCommon("GetListForContact");
                int nLen;
                IntPtr ptrRetValue = Marshal.AllocHGlobal(10000);

                nLen = LibWrap.GetListForContact(ptrRetValue, ParentHash, OwnerUserID, UserID, SortColumn, StartRec, Count, sylelorLocalDB, 0);
                if (nLen > 0)
                {
                    Marshal.FreeHGlobal(ptrRetValue);
                    ptrRetValue = Marshal.AllocHGlobal(nLen + 1);
                    nLen = LibWrap.GetListForContact(ptrRetValue, ParentHash, OwnerUserID, UserID, SortColumn, StartRec, Count, sylelorLocalDB, 1);

				}

                string rtnValue = Marshal.PtrToStringAnsi(ptrRetValue);
                string ret = rtnValue;
				Marshal.FreeHGlobal(ptrRetValue);
                return ret;
            }
            catch (Exception ex)
            {
                SendException("AppShell-GetListForContact: " + ex.Message);
                return "";
            }
		}

        /// <summary>
        /// Same shape as GetListForContact but calls the native public listing. Its log entries
        /// carry the shared GetListForContact label.
        /// </summary>
        internal string GetListForContactPublic(string ParentHash, string OwnerUserID, string UserID, string SortColumn, int StartRec, int Count)
        {
            try
            {
                TraceLog.WriteForAppShellCommon("GetListForContact");
                int nLen;
                IntPtr ptrRetValue = Marshal.AllocHGlobal(10000);

                nLen = LibWrap.GetListForContactPublic(ptrRetValue, ParentHash, OwnerUserID, UserID, SortColumn, StartRec, Count, sylelorLocalDB, 0);
                if (nLen > 0)
                {
                    Marshal.FreeHGlobal(ptrRetValue);
                    ptrRetValue = Marshal.AllocHGlobal(nLen + 1);
                    nLen = LibWrap.GetListForContactPublic(ptrRetValue, ParentHash, OwnerUserID, UserID, SortColumn, StartRec, Count, sylelorLocalDB, 1);

                }

                string rtnValue = Marshal.PtrToStringAnsi(ptrRetValue);
                string ret = rtnValue;
                Marshal.FreeHGlobal(ptrRetValue);
                return ret;
            }
            catch (Exception ex)
            {
                SendException("AppShell-GetListForContact: " + ex.Message);
                return "";
            }
        }

        /// <summary>
        /// Same shape as GetListForContact but calls the native secure listing. The raw buffer text
        /// is returned as it is.
        /// </summary>
        internal string GetListForContactSecure(string ParentHash, string OwnerUserID, string UserID, string SortColumn, int StartRec, int Count)
        {
            try
            {
                TraceLog.WriteForAppShellCommon("GetListForContact");
                int nLen;
                IntPtr ptrRetValue = Marshal.AllocHGlobal(10000);

                nLen = LibWrap.GetListForContactSecure(ptrRetValue, ParentHash, OwnerUserID, UserID, SortColumn, StartRec, Count, sylelorLocalDB, 0);
                if (nLen > 0)
                {
                    Marshal.FreeHGlobal(ptrRetValue);
                    ptrRetValue = Marshal.AllocHGlobal(nLen + 1);
                    nLen = LibWrap.GetListForContactSecure(ptrRetValue, ParentHash, OwnerUserID, UserID, SortColumn, StartRec, Count, sylelorLocalDB, 1);

                }

                string rtnValue = Marshal.PtrToStringAnsi(ptrRetValue);
                string ret = rtnValue;
                Marshal.FreeHGlobal(ptrRetValue);
                return ret;
            }
            catch (Exception ex)
            {
                SendException("AppShell-GetListForContact: " + ex.Message);
                return "";
            }
        }

        /// <summary>
        /// Two-pass read of the template tag list with no inputs beyond the database path. The raw
        /// text is returned, or "" on an exception.
        /// </summary>
        internal string GetTemplateTags()
        {
            try
            {
                TraceLog.WriteForAppShellCommon("GetTemplateTags");
                int nLen;
                IntPtr ptrRetValue = Marshal.AllocHGlobal(10000);

                nLen = LibWrap.GetTemplateTags(ptrRetValue, sylelorLocalDB, 0);
                if (nLen > 0)
                {
                    Marshal.FreeHGlobal(ptrRetValue);
                    ptrRetValue = Marshal.AllocHGlobal(nLen + 1);
                    nLen = LibWrap.GetTemplateTags(ptrRetValue, sylelorLocalDB, 1);

                }

                string rtnValue = Marshal.PtrToStringAnsi(ptrRetValue);
                Marshal.FreeHGlobal(ptrRetValue);
                return rtnValue;
            }
            catch (Exception ex)
            {
                SendException("AppShell-GetTemplateTags: " + ex.Message);
                return "";
            }
        }

        /// <summary>
        /// Here -1 is checked right after the first pass and returns "". After the second pass the
        /// buffer is read whatever that pass returned.
        /// </summary>
        internal string CommentFromHash(string HashCode, string userid)
        {
            string retValue = "CommentFromHash";
            try
            {
                TraceLog.WriteForAppShellCommon("");
                int nLen;
                IntPtr ptrRetValue = Marshal.AllocHGlobal(10000);

                nLen = LibWrap.CommentFromHash(ptrRetValue, HashCode, sylelorLocalDB, userid, 0);
                if (nLen == -1)
                {
                    Marshal.FreeHGlobal(ptrRetValue);
                    return "";
                }
                if (nLen > 0)
                {
                    Marshal.FreeHGlobal(ptrRetValue);
                    ptrRetValue = Marshal.AllocHGlobal(nLen + 1);
                    nLen = LibWrap.CommentFromHash(ptrRetValue, HashCode, sylelorLocalDB, userid, 1);

                }

                retValue = Marshal.PtrToStringAnsi(ptrRetValue);
                Marshal.FreeHGlobal(ptrRetValue);


            }
            catch (Exception ex)
            {
                SendException("AppShell-CommentFromHash: " + ex.Message);
            }
            return retValue;
        }
        /// <summary>
        /// Any nonzero native result means the name is available. A zero result or an exception
        /// gives false, so a failed check reads as "not available".
        /// </summary>
        internal bool IsGroupNameAvailable(string userName, string groupName)
        {
            try
            {
                TraceLog.WriteForAppShellCommon("IsGroupNameAvailable");
                int retValue = 0;
                retValue = LibWrap.IsGroupNameAvailable(userName, groupName, sylelorLocalDB);
                if (retValue == 0)
                { 
                    return false;
                }
                return true;
            }
            catch(Exception ex)
            {
                SendException("AppShell-IsGroupNameAvailable: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Two-pass read keyed by the template key. A -1 from the last pass or an exception gives
        /// "", otherwise the raw template text is returned.
        /// </summary>
        internal  string GetTemplate(string TemplateKey)
        {
            try
            {
                TraceLog.WriteForAppShellCommon("GetTemplate");
                int nLen;
                IntPtr ptrRetValue = Marshal.AllocHGlobal(10000);

                nLen = LibWrap.GetTemplate(ptrRetValue, TemplateKey, sylelorLocalDB, 0);
                if (nLen > 0)
                {
                    Marshal.FreeHGlobal(ptrRetValue);
                    ptrRetValue = Marshal.AllocHGlobal(nLen + 1);
                    nLen = LibWrap.GetTemplate(ptrRetValue, TemplateKey, sylelorLocalDB, 1);

                }

                if (nLen == -1)
                {
                    Marshal.FreeHGlobal(ptrRetValue);
                    return "";
                }
                string retValue = Marshal.PtrToStringAnsi(ptrRetValue);
                Marshal.FreeHGlobal(ptrRetValue);
                return retValue;
            }
            catch (Exception ex)
            {
                SendException("AppShell-GetTemplate: " + ex.Message);
                return "";
            }

        }
        /// <summary>
        /// Calls the same native function as ItemFromRecordID but starts with a 10000-byte buffer.
        /// It returns "" for -1 and on an exception.
        /// </summary>
        internal string GetLinkItem(int recordID)
        {
            try
            {
                TraceLog.WriteForAppShellCommon("GetLinkItem");
                int nLen;
                IntPtr ptrRetValue = Marshal.AllocHGlobal(10000);

                nLen = LibWrap.ItemFromRecordID(ptrRetValue, recordID, sylelorLocalDB, 0);
                if (nLen > 0)
                {
                    Marshal.FreeHGlobal(ptrRetValue);
                    ptrRetValue = Marshal.AllocHGlobal(nLen + 1);
                    nLen = LibWrap.ItemFromRecordID(ptrRetValue, recordID, sylelorLocalDB, 1);

                }

                if (nLen == -1)
                {
                    Marshal.FreeHGlobal(ptrRetValue);
                    return "";
                }
                string retValue = Marshal.PtrToStringAnsi(ptrRetValue);
                Marshal.FreeHGlobal(ptrRetValue);
                return retValue;
            }
            catch (Exception ex)
            {
                SendException("AppShell-GetLinkItem: " + ex.Message);
                return "";
            }

        }


        /// <summary>
        /// Unlike most readers, both outcomes share one free call: -1 maps to "" and anything else
        /// is read from the buffer.
        /// </summary>
        internal  string GetStyleSheet(string StyleSheetKey)
        {
            try
            {
                TraceLog.WriteForAppShellCommon("GetStyleSheet");
                int nLen;
                IntPtr ptrRetValue = Marshal.AllocHGlobal(10000);

                nLen = LibWrap.GetStyleSheet(ptrRetValue, StyleSheetKey, sylelorLocalDB, 0);
                if (nLen > 0)
                {
                    Marshal.FreeHGlobal(ptrRetValue);
                    ptrRetValue = Marshal.AllocHGlobal(nLen + 1);
                    nLen = LibWrap.GetStyleSheet(ptrRetValue, StyleSheetKey, sylelorLocalDB, 1);

                }

                string retValue;
                if (nLen == -1)
                {
                    retValue = "";
                }
                else
                {
                    retValue = Marshal.PtrToStringAnsi(ptrRetValue);
                }
                Marshal.FreeHGlobal(ptrRetValue);
                return retValue;
            }
            catch (Exception ex)
            {
                SendException("AppShell-GetStyleSheet: " + ex.Message);
                return "";
            }

        }

		#region ModifyLink
		/// <summary>
		/// Applies the same in-place normalization, encryption and 14-slot row as AddLinks. The row
		/// then replaces the record addressed by LoalDBKey, and true is returned whenever the
		/// native call does not throw.
		/// </summary>
		internal bool ModifyLink(ObjectLink linkInfo)
		{
			int isDir;
			string security, displayName, comment;
			string []dataRow;
			try
			{
                TraceLog.WriteForAppShellCommon("ModifyLink");
				isDir = 0;
				if (linkInfo.IsDirection == true)
					isDir = 1;
				security = "";
				displayName = "";
				comment = "";
				// An exception here leaves the encrypted slots as "" and the modified row is still
				// written over the existing record.
				try
				{
					if (linkInfo.Comment == null || linkInfo.Comment.Equals("(null)") == true)
					{
						linkInfo.Comment = " ";
					}
					if (linkInfo.DisplayName == null || linkInfo.DisplayName.Equals("(null)")== true)
					{
						linkInfo.DisplayName = " ";
					}

					if(String.IsNullOrEmpty(linkInfo.SecurityPassword) == true)
					{
						linkInfo.SecurityPassword = "";
					}
					
					security = Library.Encrypt(linkInfo.LocalPath);		
					displayName = Library.Encrypt(linkInfo.DisplayName);
					comment = Library.Encrypt(linkInfo.Comment);							
				}
				catch(Exception)
				{
					
				}
				dataRow = new string[] {
										linkInfo.SylelorUserName,
										((int)linkInfo.Security).ToString(),
										security,
										linkInfo.FileHashCode,
										displayName,
										isDir.ToString(),
										linkInfo.FileHashCode,	
										linkInfo.DateModified.Ticks.ToString(),
										linkInfo.DateCreated.Ticks.ToString(),
										linkInfo.FileSize.ToString(),
										comment,
										"0",
										"0",
										linkInfo.SecurityPassword};	

				// The native result is ignored, so only a thrown exception makes this method
				// return false.
				LibWrap.ModifyLink(linkInfo.LoalDBKey, sylelorLocalDB, dataRow);
				return true;
			}
			catch(Exception ex)
			{
				SendException("AppShell-ModifyLink: " + ex.Message);
				return false;
			}
		}
        #endregion
        #region "Group Management"
        /// <summary>
        /// The row has two slots, owner user name first and group name second, which the native
        /// insert reads by position.
        /// </summary>
        internal int AddGroup(ObjGroup objGroup)
        {
            string[] dataRow;
            int retValue;
            try
            {
                TraceLog.WriteForAppShellCommon("AddGroup");
                dataRow = new string[] { objGroup.OwnerUserName, objGroup.GroupName };
                retValue = -1;
                retValue = LibWrap.AddGroup(sylelorLocalDB, dataRow);
                return retValue;
            }
            catch (Exception ex)
            {
                SendException("AppShell-AddGroup: " + ex.Message);
                return -1;
            }
        }
        /// <summary>
        /// Returns the native result, or -1 if the call throws.
        /// </summary>
        internal int DeleteGroup(string sylelorUserID, int groupID)
        {
            try
            {
                TraceLog.WriteForAppShellCommon("DeleteGroup");
                int retValue = -1;
                retValue = LibWrap.DeleteGroup(sylelorUserID, groupID,sylelorLocalDB);
                return retValue;
            }
            catch (Exception ex)
            {
                SendException("AppShell-DeleteGroup: " + ex.Message);
                return -1;
            }
        }
        /// <summary>
        /// Links a contact record to a group for the given owner. The native result is passed
        /// through, with -1 on an exception.
        /// </summary>
        internal int AddContactToGroup(string sylelorUserID, int contactRecordID, int groupID)
        {
            try
            {
                TraceLog.WriteForAppShellCommon("AddContactToGroup");
                int retValue = -1;
                retValue = LibWrap.AddContactToGroup(sylelorUserID, contactRecordID, groupID, sylelorLocalDB);
                return retValue;
            }
            catch (Exception ex)
            {
                SendException("AppShell-AddContactToGroup: " + ex.Message);
                return -1;
            }

        }
        /// <summary>
        /// Calls the native remove-from-group function despite this method's name. The result is
        /// passed through, with -1 on an exception.
        /// </summary>
        internal int RemoveContactToGroup(string sylelorUserID, int contactRecordID, int groupID)
        {
            try
            {
                TraceLog.WriteForAppShellCommon("RemoveContactToGroup");
                int retValue = -1;
                retValue = LibWrap.RemoveContactFromGroup(sylelorUserID, contactRecordID, groupID, sylelorLocalDB);
                return retValue;
            }
            catch (Exception ex)
            {
                SendException("AppShell-RemoveContactToGroup: " + ex.Message);
                return -1;
            }

        }
        /// <summary>
        /// Two-pass read of the owner's groups. -1 or an exception gives "", otherwise the raw text
        /// is returned.
        /// </summary>
        internal string GetGroupsByOwner(string sylelorUserID)
        {
            try
            {
                TraceLog.WriteForAppShellCommon("GetGroupsByOwner");
                int nLen;
                IntPtr ptrRetValue = Marshal.AllocHGlobal(10000);

                nLen = LibWrap.GetGroupsByOwner(ptrRetValue, sylelorUserID, sylelorLocalDB, 0);
                if (nLen > 0)
                {
                    Marshal.FreeHGlobal(ptrRetValue);
                    ptrRetValue = Marshal.AllocHGlobal(nLen + 1);
                    nLen = LibWrap.GetGroupsByOwner(ptrRetValue, sylelorUserID, sylelorLocalDB, 1);

                }
                if (nLen == -1)
                {
                    Marshal.FreeHGlobal(ptrRetValue);
                    return "";
                }
                string retValue = Marshal.PtrToStringAnsi(ptrRetValue);
                Marshal.FreeHGlobal(ptrRetValue);
                return retValue;
            }
            catch (Exception ex)
            {
                SendException("AppShell-GetGroupsByOwner: " + ex.Message);
                return "";
            }
        }
        /// <summary>
        /// Two-pass read of the contacts in one group, with the same -1-to-"" handling as
        /// GetGroupsByOwner.
        /// </summary>
        internal string GetContactsInGroup(string sylelorUserID, int groupID)
        {
            try
            {
                TraceLog.WriteForAppShellCommon("GetContactsInGroup");
                int nLen;
                IntPtr ptrRetValue = Marshal.AllocHGlobal(10000);

                nLen = LibWrap.ListContactsInGroup(ptrRetValue, sylelorUserID, groupID, sylelorLocalDB, 0);
                if (nLen > 0)
                {
                    Marshal.FreeHGlobal(ptrRetValue);
                    ptrRetValue = Marshal.AllocHGlobal(nLen + 1);
                    nLen = LibWrap.ListContactsInGroup(ptrRetValue, sylelorUserID, groupID, sylelorLocalDB, 1);

                }
                if (nLen == -1)
                {
                    Marshal.FreeHGlobal(ptrRetValue);
                    return "";
                }

                string retValue = Marshal.PtrToStringAnsi(ptrRetValue);
                Marshal.FreeHGlobal(ptrRetValue);
                return retValue;
            }
            catch (Exception ex)
            {
                SendException("AppShell-GetContactsInGroup: " + ex.Message);
                return "";
            }
        }
        /// <summary>
        /// Two-pass read of the owner's contacts that belong to no group. -1 or an exception gives
        /// "".
        /// </summary>
        internal string GetContactsNoInGroup(string sylelorUserID)
        {
            try
            {
                TraceLog.WriteForAppShellCommon("GetContactsNoInGroup");
                int nLen;
                IntPtr ptrRetValue = Marshal.AllocHGlobal(10000);

                nLen = LibWrap.ListContactsInNoGroup(ptrRetValue, sylelorUserID, sylelorLocalDB, 0);
                if (nLen > 0)
                {
                    Marshal.FreeHGlobal(ptrRetValue);
                    ptrRetValue = Marshal.AllocHGlobal(nLen + 1);
                    nLen = LibWrap.ListContactsInNoGroup(ptrRetValue, sylelorUserID, sylelorLocalDB, 1);

                }
                if (nLen == -1)
                {
                    Marshal.FreeHGlobal(ptrRetValue);
                    return "";
                }

                string retValue = Marshal.PtrToStringAnsi(ptrRetValue);
                Marshal.FreeHGlobal(ptrRetValue);
                return retValue;
            }
            catch (Exception ex)
            {
                SendException("AppShell-GetContactsNoInGroup: " + ex.Message);
                return "";
            }
        }
        /// <summary>
        /// Adds an item to a group and returns the native result, or -1 on an exception.
        /// </summary>
        internal int AddItemToGroup(string sylelorUserID, int itemID, int groupID)
        {
            try
            {
                TraceLog.WriteForAppShellCommon("AddItemToGroup");
                int retValue = -1;
                retValue = LibWrap.AddItemToGroup(sylelorUserID, itemID, groupID, sylelorLocalDB);
                return retValue;
            }
            catch (Exception ex)
            {
                SendException("AppShell-AddItemToGroup: " + ex.Message);
                return -1;
            }
        }
        /// <summary>
        /// Adds an item to a single contact rather than a group, with the same pass-through and -1
        /// fallback.
        /// </summary>
        internal int AddItemToContact(string sylelorUserID, int itemID, int contactID)
        {
            try
            {
                TraceLog.WriteForAppShellCommon("AddItemToContact");
                int retValue = -1;
                retValue = LibWrap.AddItemToContact(sylelorUserID, itemID, contactID, sylelorLocalDB);
                return retValue;
            }
            catch (Exception ex)
            {
                SendException("AppShell-AddItemToContact: " + ex.Message);
                return -1;
            }
        }
        /// <summary>
        /// Removes an item from a group. The native result is passed through, with -1 when the call
        /// throws.
        /// </summary>
        internal int RemoveItemFromGroup(string sylelorUserID, int itemID, int groupID)
        {
            try
            {
                TraceLog.WriteForAppShellCommon("RemoveItemFromGroup");
                int retValue = -1;
                retValue = LibWrap.RemoveItemFromGroup(sylelorUserID, itemID, groupID, sylelorLocalDB);
                return retValue;
            }
            catch (Exception ex)
            {
                SendException("AppShell-RemoveItemFromGroup: " + ex.Message);
                return -1;
            }

        }
        /// <summary>
        /// Removes an item from a single contact. The native result is passed through, with -1 when
        /// the call throws.
        /// </summary>
        internal int RemoveItemFromContact(string sylelorUserID, int itemID, int contactID)
        {
            try
            {
                TraceLog.WriteForAppShellCommon("RemoveItemFromContact");
                int retValue = -1;
                retValue = LibWrap.RemoveItemFromContact(sylelorUserID, itemID, contactID, sylelorLocalDB);
                return retValue;
            }
            catch (Exception ex)
            {
                SendException("AppShell-RemoveItemFromContact: " + ex.Message);
                return -1;
            }

        }
        /// <summary>
        /// Renames by group record ID alone, with no owner argument. The native result is passed
        /// through, with -1 on an exception.
        /// </summary>
        internal int RenameGroup(int groupRecordID, string newName)
        {
            try
            {
                TraceLog.WriteForAppShellCommon("RenameGroup");
                int retValue = -1;
                retValue = LibWrap.RenameGroup(groupRecordID, newName, sylelorLocalDB);
                return retValue;
            }
            catch (Exception ex)
            {
                SendException("AppShell-RenameGroup: " + ex.Message);
                return -1;
            }
        }
        #endregion
        /// <summary>
        /// The argument and listType values go to the native list call unchanged and choose what it
        /// lists. A -1 result or an exception gives "".
        /// </summary>
        internal string GetItemList(string sylelorUserID, int argument,int listType)
        {
            try
            {
                TraceLog.WriteForAppShellCommon("GetItemList");
                int nLen;
                IntPtr ptrRetValue = Marshal.AllocHGlobal(10000);

                nLen = LibWrap.ListItems(ptrRetValue, sylelorUserID, argument, listType, sylelorLocalDB, 0);
                if (nLen > 0)
                {
                    Marshal.FreeHGlobal(ptrRetValue);
                    ptrRetValue = Marshal.AllocHGlobal(nLen + 1);
                    nLen = LibWrap.ListItems(ptrRetValue, sylelorUserID, argument, listType, sylelorLocalDB, 1);
                }
                if (nLen == -1)
                {
                    Marshal.FreeHGlobal(ptrRetValue);
                    return "";
                }

                string retValue = Marshal.PtrToStringAnsi(ptrRetValue);
                Marshal.FreeHGlobal(ptrRetValue);
                return retValue;
            }
            catch (Exception ex)
            {
                SendException("AppShell-GetItemList: " + ex.Message);
                return "";
            }

        }
	}
}
