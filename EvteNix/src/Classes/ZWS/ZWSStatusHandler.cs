/*
 * Signs the client in to and out of the ZWS web service, picks a relay (RCS) address during
 * sign-in, and uploads the user's share list. LoginZWS authenticates with up to three tries and
 * resolves the returned relay names. With several relays it pings them on parallel threads and
 * keeps the first to answer four pings in a row. It then copies the result into the main form's
 * settings, user info and shell properties, and registers or checks the device before loading
 * contacts, templates and statistics. LogoutZWS_Thread runs LogoutZWS asynchronously and
 * EndInvoke_LogoutZWS clears statistics and closes the message pool afterwards. RCSGoldToken and
 * the device-registration status are shared between worker or UI threads and polling loops in
 * LoginZWS.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Text;

using DalveNia;

using EvteNix;
using EvteNix.Global;
using EvteNix.Classes;
using Sylelor.ContentSharing.Common;
using Sylelor.ContentSharing.ZWSAPI.SylelorWS;
using Sylelor.ContentSharing.Networking;
using Sylelor.ContentSharing.Shell;
using Ralvobex.ContentSharing.Localization;
using Ralvobex.ContentSharing.Plugin;

namespace EvteNix.Classes.ZWS
{
	/// <summary>
	/// Reads and writes the main form's settings, user info and shell in nearly every method, so it
	/// relies on _MainForm being set and is not meant for use after Dispose(true) has cleared it.
	/// </summary>
	internal class ZWSStatusHandler : IDisposable
	{

		/// <summary>
		/// Starts true so the first LogoutZWS_Thread call proceeds; LogoutZWS_Thread sets it false
		/// while a logout is pending and EndInvoke_LogoutZWS sets it back, so a logout request made
		/// meanwhile is dropped.
		/// </summary>
		internal bool IsSucessfullyLogged = true;



		/// <summary>
		/// Counts LogoutZWS retries; it is reset to 0 on a successful logout or once it exceeds 2.
		/// </summary>
		private int _TryZWSCounter = 0;

        /// <summary>
        /// Empty means no relay has been chosen; LoginZWS clears it before the parallel pings, and
        /// the first PingRCS thread to finish four good pings stores its address here.
        /// </summary>
        private string RCSGoldToken = "";

		private MDI _MainForm;

        private bool disposed = false;
        /// <summary>
        /// The managed path only drops the form reference; the flag is set on both paths, so any
        /// later call skips the body.
        /// </summary>
        internal virtual void Dispose(bool disposeManagedResources)
        {
            // Process only if mananged and unmanaged resources have 
            // not been disposed of.
            if (!this.disposed)
            {
                if (disposeManagedResources)
                {
                    _MainForm = null;
                }

                // Note that this is not thread safe.
                // Another thread could start disposing the object
                // after the managed resources are disposed,
                // but before the disposed flag is set to true.
                // If thread safety is necessary, it must be
                // implemented by the client.
            }

            disposed = true;
        }
        public void Dispose()
        {
            Dispose(true);

            // After an explicit Dispose the finalizer has nothing left to do, so it is suppressed.
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Runs only if Dispose was never called; it passes false so the form, a managed object, is
        /// not touched.
        /// </summary>
        ~ZWSStatusHandler()
        {
            Dispose(false);
        }

        internal ZWSStatusHandler(MDI mainForm)
		{
			_MainForm = mainForm;
		}


        /// <summary>
        /// Set to Start by LoginZWS before RegisterDevice; RegisterDevice sets Success, Cancel or
        /// Fail, possibly on the UI thread, while LoginZWS polls it.
        /// </summary>
        private Global.Enums.RegisterDeviceStatus _StausOfRegisterDevice;
        /// <summary>
        /// Null until the first LoginZWS, and replaced by each login. With one relay it holds that
        /// relay only if it answered; with several it holds every resolved address, not just the
        /// chosen one.
        /// </summary>
        private ArrayList zwsHandlerRCSList = null;

        public ArrayList ZwsHandlerRCSList
        {
            get { return zwsHandlerRCSList; }
        }

		/// <summary>
		/// The dialog has to run on the UI thread. Called from another thread, this re-posts itself
		/// with BeginInvoke and returns at once, leaving the status as the caller set it, so
		/// LoginZWS keeps polling until the posted call sets a result.
		/// </summary>
		private void RegisterDevice(int deviceID)
		{
			try
			{
				if (!_MainForm.InvokeRequired)// main thread
				{
					AddDeviceForm addDeviceForm = new AddDeviceForm(_MainForm._UserInstanceInfo.UserName, 
                        _MainForm._UserInstanceInfo.ZWSUserRecordID, deviceID, _MainForm._UserInstanceInfo);
                    // On OK the shell is given the device ID now held in settings; any other
                    // dialog result counts as Cancel.
                    if (addDeviceForm.ShowDialog(_MainForm) == DialogResult.OK)
					{
						this._StausOfRegisterDevice = Global.Enums.RegisterDeviceStatus.Success;
                        _MainForm._AppShell.SetDeviceID(_MainForm._ObjZaprSettings.DeviceID.ToString());
					}
					else
					{
						this._StausOfRegisterDevice = Global.Enums.RegisterDeviceStatus.Cancel;
					}
					addDeviceForm.Dispose();
				}
				else// not in the main thread
				{
                    _MainForm.BeginInvoke(new Global.Delegates.Handler_RegisterDeviceForm(this.RegisterDevice), new object[] { deviceID });
				}
			}
			catch (Exception ex)
			{
                // Any exception, including one from the dialog, ends LoginZWS's wait with Fail.
                TraceLog.WriteToExceptionLog("SylelorLiteForm-RegisterDevice: " + ex.Message);
				this._StausOfRegisterDevice = Global.Enums.RegisterDeviceStatus.Fail;
			}
		}
        /// <summary>
        /// Runs on its own thread for each relay. It pings up to four times and claims RCSGoldToken
        /// only if all four succeed and no other thread has claimed it. For example, if another
        /// relay is stored after this one's second ping, the loop breaks with pingCounter 2 and
        /// nothing is written.
        /// </summary>
        private void PingRCS(string ipAddres)
                {
            int pingCounter = 0;
            for (int i = 0; i < 4; i++)
						{
                // A new QuickestRcsServer is created for every ping.
                QuickestRcsServer rcs = new QuickestRcsServer();

                if (!"".Equals(RCSGoldToken))
                {
                    break;
                }
                // A relay that does not answer a ping is not chosen.
                if (!rcs.PingHost(ipAddres)) return;
                pingCounter++;
            }

            if (pingCounter == 4  && "".Equals(RCSGoldToken))
            {
                RCSGoldToken = ipAddres;
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread through LogoutZWS_Thread. A false LogOut result or an
        /// exception raises _TryZWSCounter and recurses. With repeated false results the attempts
        /// run at counter 0, 1 and 2, the fourth entry sees 3, resets it and returns, so LogOut is
        /// tried three times.
        /// </summary>
        private void LogoutZWS()
        {
            try
            {
                if (_TryZWSCounter > 2)
                {
                    _TryZWSCounter = 0;
                    return;
                }
                    
                ZaprRuntimeInfo zri = ZaprRuntimeInfo.GetInstance();
                long recentPageView = zri.stat.RecentPageView;
                long recentDownload = zri.stat.RecentDownload;
               
                // Share info is uploaded and the local XML database saved on every attempt,
                // retries included, before LogOut is called.
                UploadAllShareInfo(_MainForm._ObjZaprSettings.DeviceID, _MainForm._UserInstanceInfo.ZWSUserRecordID, _MainForm._UserInstanceInfo.UserName);
                Ralvobex.ContentSharing.XmlDB.ZaprXmlDB mydb = Ralvobex.ContentSharing.XmlDB.ZaprXmlDB.GetInstance();
                mydb.Serialize();
				
                if (!SingleInstance.GetZWSInstance().LogOut(
                      _MainForm._UserInstanceInfo.ZWSUserRecordID,
                      _MainForm._ObjZaprSettings.DeviceID,
                      recentPageView, recentDownload))
				{
                    _TryZWSCounter++;
			        LogoutZWS();
				}
                else
                {
                    // Clearing the count lets the next logout start again with three tries.
                    _TryZWSCounter = 0;
                    // the page view and download counters would accumulate across sessions, so they are reset on logout
                    zri.stat.resetCount();
                }
            }
            catch (Exception ex)
            {
                if (_TryZWSCounter > 2)
                {
                    _TryZWSCounter = 0;
                    TraceLog.WriteToExceptionLog("SylelorLiteForm-LogoutZWS: " + ex.Message);
                }
                else
                {
                    _TryZWSCounter++;
                    LogoutZWS();
                }
            }
        }
        /// <summary>
        /// Completion callback of the asynchronous LogoutZWS. It casts to the remoting AsyncResult
        /// to reach the delegate, ends the call, zeroes all five runtime counters, closes the
        /// message pool and sets IsSucessfullyLogged again; an exception in any step is logged.
        /// </summary>
        private void EndInvoke_LogoutZWS(IAsyncResult result)
        {
            try
            {
                System.Runtime.Remoting.Messaging.AsyncResult ar = (System.Runtime.Remoting.Messaging.AsyncResult)result;
                // Only a Handler_LogoutZWS delegate is handled; for any other delegate the
                // callback does nothing.
                if (ar.AsyncDelegate is Global.Delegates.Handler_LogoutZWS)
                {
                    ((Global.Delegates.Handler_LogoutZWS)ar.AsyncDelegate).EndInvoke(result);
                    _MainForm._ObjZaprRuntimeInfo.stat.resetAll(0, 0, 0, 0, 0); 
                    ZaprMsgPool  x =  ZaprMsgPool.getInstance();
                    x.close();
                    IsSucessfullyLogged = true;
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("SylelorLiteForm-EndInvoke_LogoutZWS: " + ex.Message);
            }
        }

        #region new Version ( add retry Wrapper )
        /// <summary>
        /// Returns true when every step succeeds. On false, errorCode holds 10, 15, 16, 44 or 45,
        /// and for 44 m_ReplaceStrings holds the user and device names. Every thrown exception,
        /// including 'No RCS is alive!' and an authentication that fails all three tries, is caught
        /// at the end and reported as 10. It blocks while relays are pinged and while device
        /// registration is pending.
        /// </summary>
        internal bool LoginZWS(ref int errorCode, ref string[] m_ReplaceStrings)
        {
            try
            {
            ZWService zWebService = SingleInstance.GetZWSInstance();
            LoginResult loginInfo = null;
            // Retry wrapper
            int retryCounter = 0;
            // If all three tries throw, the last exception is rethrown below; if
            // AuthenticateUserTest returns null without throwing, the loop still ends and this
            // placeholder is thrown.
            Exception retryException = new Exception();  // assigned so it is never null when thrown
            // The security header is rebuilt on each try from the login panel and settings; the
            // first try that returns breaks out.
            while (retryCounter < 3)
            {
                try
                {
                    retryCounter++;
            SecurityHeader m_SecurityHeaderValue = new SecurityHeader();
            m_SecurityHeaderValue.UserName = _MainForm.pnlLogin.UserName;
            m_SecurityHeaderValue.Password = Library.GetSHA1(_MainForm.pnlLogin.Password);
            // Any settings device ID of 0 or below is sent as 1; for example -1 gives 1 and 7
            // stays 7.
            m_SecurityHeaderValue.DeviceID = _MainForm._ObjZaprSettings.DeviceID <= 0 ? 1 : _MainForm._ObjZaprSettings.DeviceID;
            m_SecurityHeaderValue.PwsIPAddress = _MainForm._UserInstanceInfo.PrivateIPAddress;
            m_SecurityHeaderValue.CurrentZaprVersion = ZaprSettings.GetVersionNumber();
            m_SecurityHeaderValue.LanguageId = Ralvobex.ContentSharing.Localization.local.getCurrentLanguage();

            // The header is stored both in SingleInstance and on the service object used for the
            // calls below.
            SingleInstance.SetSecurityHeaderValue(m_SecurityHeaderValue);
            zWebService.SecurityHeaderValue = m_SecurityHeaderValue;



            loginInfo = zWebService.AuthenticateUserTest();

                    break;
                }
                catch (Exception ex)
                {
                    retryException = ex;
                }
                
                    }

            if(loginInfo == null) {
                throw retryException;
            }
                    
            // A DBNull result or a negative user ID rejects the login with code 16.
            if ((object)loginInfo is System.DBNull || loginInfo.sylelorUserID < 0)
                {
                errorCode = 16;
                    return false;
                }


            // The service has answered by this point, so the connection flag is set.
            Library.IsInternetConnected = true;
            zwsHandlerRCSList = new ArrayList();
            // GetRCSIPList
            Object[] zWSRCSIPList = loginInfo.RCSIPAddressList;

            // Each relay entry is cut at its first newline and resolved by DNS to its first
            // address; for example "host\nextra" becomes "host" and then an IP string. A newline
            // at index 0 is left in place, and an entry whose lookup fails keeps its raw value.
            for (int i = 0; i < zWSRCSIPList.Length; i++)
            {
                try
                {
                    string ipAddres = zWSRCSIPList[i].ToString();
                    if (ipAddres.IndexOf("\n") > 0)
                    {
                        ipAddres = ipAddres.Substring(0, ipAddres.IndexOf("\n"));
                    }
                    zWSRCSIPList[i] = System.Net.Dns.GetHostAddresses(ipAddres)[0].ToString();
                }
                catch (Exception ex)
                {
                }
            }

            // Ping Fast RCS
            RCSGoldToken = "";
            // No entries fail with 'No RCS is alive!'; one entry is checked directly with
            // isRCSAlive, and several are raced with PingRCS.
            if (zWSRCSIPList != null && zWSRCSIPList.Length > 0)
            { //if 1
                if (zWSRCSIPList.Length == 1)
                {
                    QuickestRcsServer rcs = new QuickestRcsServer(zWSRCSIPList[0].ToString());
                    if (rcs.isRCSAlive(true))
                    {
                        loginInfo.RCSIPAddress = zWSRCSIPList[0].ToString();
                        zwsHandlerRCSList.Add(loginInfo.RCSIPAddress);
                    }
                    else
                    {
                        throw new Exception("No RCS is alive!");
                    }

                }
                else
                {//else 1

                    // One background thread per address is created before any is started, and
                    // every address goes into zwsHandlerRCSList whatever the race result.
                    ArrayList list = new ArrayList();
                    for (int i = 0; i < zWSRCSIPList.Length; i++)
                    {
                        string rcsIp = zWSRCSIPList[i].ToString();
                        // rcsIp is declared inside the loop, so each lambda captures its own
                        // address rather than the last one.
                        Thread t = new Thread(new ThreadStart(() => { PingRCS(rcsIp); }));
                        // Background threads do not keep the process alive if a ping is still
                        // running when it exits.
                        t.IsBackground = true;
                        list.Add(t);
                        zwsHandlerRCSList.Add(rcsIp);
                    }

                    if (list.Count > 0)
                    {
                        for (int i = 0; i < list.Count; i++)
                        {
                            ((Thread)list.ToArray()[i]).Start();
                        }
                        // Waits until a relay is chosen or every ping has ended without one.
                        while ("".Equals(RCSGoldToken) && list.Cast<Thread>().Any(t => t.IsAlive))
                        { //while 2
                            // Polling once a second means a winner can be noticed up to a second
                            // late; losing threads still pinging are not waited for.
                            Thread.Sleep(1000);
                        }
                        // Every thread ended without any relay giving four good pings.
                        if ("".Equals(RCSGoldToken))
                        {
                            throw new Exception("No RCS is alive!");
                        }
                        // The winning address replaces whatever RCSIPAddress the service returned.
                        loginInfo.RCSIPAddress = RCSGoldToken;
                    }
                    else
                    {
                        throw new Exception("No RCS is alive!");
                    }
                }//end else 1

            }
            else
            {
                throw new Exception("No RCS is alive!");
            } //end if 1

            // The web server is given only the chosen relay, not the full list.
            _MainForm.Obj_PWSStatusHandler.PWSServer.SetRCSList(new string[] { loginInfo.RCSIPAddress });
            _MainForm._ObjZaprSettings.DeviceFriendlyName = loginInfo.deviceFriendlyName;

            // The save runs under a lock on the ZaprSettings singleton so it cannot overlap
            // another save that locks the same object; it is repeated below once the RCS mode has
            // been copied in.
            lock (ZaprSettings.GetInstance())
            {
            _MainForm._ObjZaprSettings.Serialize();
            }
            StringBuilder loginInfoString = new StringBuilder();
            loginInfoString.Append("ZWSLoginResult: ");
            loginInfoString.Append(" deviceFriendlyName " + loginInfo.deviceFriendlyName);
            loginInfoString.Append(" deviceID " + loginInfo.deviceID);
            loginInfoString.Append(" displayName " + loginInfo.displayName);
            loginInfoString.Append(" Email " + loginInfo.Email);
            loginInfoString.Append(" isDeviceRegistered " + loginInfo.isDeviceRegistered);
            loginInfoString.Append(" IsRCSMode " + loginInfo.IsRCSMode);
            loginInfoString.Append(" PublicIPAddress " + loginInfo.PublicIPAddress);
            loginInfoString.Append(" RCSIPAddress " + loginInfo.RCSIPAddress);
            loginInfoString.Append(" sylelorUserID " + loginInfo.sylelorUserID);
            loginInfoString.Append(" sylelorUserName " + loginInfo.sylelorUserName);

            TraceLog.WriteToTrace(loginInfoString.ToString());
            // From here the service's user ID is the record ID that later calls such as
            // GetContacts and UploadAllShareInfo use.
            _MainForm._UserInstanceInfo.ZWSUserRecordID = loginInfo.sylelorUserID;
            // The web server started before the sign-in knew the user; it serves this user's shares.
            if (_MainForm.Obj_PWSStatusHandler.PWSServer != null)
                _MainForm.Obj_PWSStatusHandler.PWSServer.UserID = loginInfo.sylelorUserID;

            _MainForm._UserInstanceInfo.ZWSUserExtendID = loginInfo.sylelorExtendID;
            _MainForm._UserInstanceInfo.UserEmail = loginInfo.Email;
            _MainForm._UserInstanceInfo.UserName = loginInfo.sylelorUserName;
            _MainForm._UserInstanceInfo.IsRCSMode = loginInfo.IsRCSMode;
            _MainForm._ObjZaprSettings.IsRCSMode = _MainForm._UserInstanceInfo.IsRCSMode;


            lock (ZaprSettings.GetInstance())
            {
            _MainForm._ObjZaprSettings.Serialize();
            }
            // Trim runs before the empty check, so an address of only spaces also gives code 10.
            _MainForm._UserInstanceInfo.RCSAddress = loginInfo.RCSIPAddress.Trim();
            if (_MainForm._UserInstanceInfo.RCSAddress == null || _MainForm._UserInstanceInfo.RCSAddress.Length == 0)
            {
                errorCode = 10;
                return false;
            }
            _MainForm._UserInstanceInfo.PublicIPAddress = loginInfo.PublicIPAddress.Trim();
            _MainForm._UserInstanceInfo.GatewayPublicIPAddress = loginInfo.PublicIPAddress.Trim();

            _MainForm._AppShell.SetPropertyValue(Library.SylelorUserID, loginInfo.sylelorUserID.ToString());
            _MainForm._AppShell.SetPropertyValue(Library.SylelorUserEmail, loginInfo.Email);
            _MainForm._AppShell.SetPropertyValue(Library.SylelorUserName, _MainForm._UserInstanceInfo.UserName);
            _MainForm._AppShell.SetPropertyValue(Library.RCSAddress, _MainForm._UserInstanceInfo.RCSAddress);
            _MainForm._AppShell.SetPropertyValue(Library.SylelorUserPublicIP, _MainForm._UserInstanceInfo.PublicIPAddress);

            _MainForm.SaveUserPasswordAfterLogin();

            // An unregistered device goes through the AddDeviceForm dialog; a registered one is
            // checked with the service and its name and IP are updated.
            if (!loginInfo.isDeviceRegistered)
            {
                // Start has to be set before RegisterDevice: off the UI thread RegisterDevice only
                // posts the dialog and returns, and the loop below waits for the posted call to
                // change the status. On the UI thread the dialog runs inline and the loop exits at
                // once.
                this._StausOfRegisterDevice = Global.Enums.RegisterDeviceStatus.Start;
                this.RegisterDevice(loginInfo.deviceID);
                while (this._StausOfRegisterDevice == Global.Enums.RegisterDeviceStatus.Start)
                {
                    Thread.Sleep(100);
                }

                // Both Cancel and Fail give code 15.
                if (this._StausOfRegisterDevice != Global.Enums.RegisterDeviceStatus.Success)
                {
                    errorCode = 15;
                    return false;
                }

            }
            else
            {
                // The replacement strings for code 44 carry the user name and the device friendly
                // name.
                if (loginInfo.deviceID == -2)  // the user is already logged on elsewhere
                {
                    m_ReplaceStrings = new string[] { _MainForm._UserInstanceInfo.UserName, loginInfo.deviceFriendlyName };
                    errorCode = 44;
                    return false;

                }

                _MainForm._AppShell.SetPropertyValue(Library.SylelorUserDeviceName, loginInfo.deviceFriendlyName);
                _MainForm._AppShell.SetPropertyValue(Library.SylelorUserDeviceGUID, loginInfo.deviceID.ToString());


                _MainForm._ObjZaprSettings.DeviceID = loginInfo.deviceID;
                _MainForm._ObjZaprSettings.DeviceFriendlyName = loginInfo.deviceFriendlyName;




                // WebMethod CheckDeviceCanLogin
                String token = Library.getPCKey(_MainForm.pnlLogin.UserName,
                        loginInfo.deviceID);

                // The token from Library.getPCKey is sent with both web calls below; a result of 0
                // stops the login with code 45.
                int ret = zWebService.CheckDeviceCanLogin_r(loginInfo.sylelorUserID,
                    loginInfo.deviceID,
                    token);

                if (ret == 0)
                {
                    // this user is login at another place introduced by the feature of: "login detect"
                    errorCode = 45;
                    return false;
                }

                // WebMethod __UpdateDeviceName
                string tempIP = _MainForm._UserInstanceInfo.IsRCSMode
                    ? _MainForm._UserInstanceInfo.RCSAddress
                    : _MainForm._UserInstanceInfo.PrivateIPAddress;
                // In RCS mode the relay address is reported as the device IP, otherwise the
                // private IP. A result of -2 is only logged and the login goes on.
                int statusUpdateDevice = zWebService.UpdateDeviceName_r(loginInfo.sylelorUserID,
                        loginInfo.deviceID, loginInfo.deviceFriendlyName,
                        _MainForm._AppShell.GetPropertyValue(Library.SylelorUserPublicIP),
                        tempIP,
                        ZaprSettings.GetVersionNumber(),
                        token);
                _MainForm._ObjZaprSettings.DeviceFriendlyName = loginInfo.deviceFriendlyName;
                if (statusUpdateDevice == -2)
                {
                    TraceLog.WriteToExceptionLog("m_zwService.UpdateDeviceName: " + loginInfo.sylelorUserID
                        + "-" + statusUpdateDevice + " -" + loginInfo.deviceFriendlyName);
                }
                _MainForm._AppShell.SetPropertyValue(Library.SylelorUserDeviceName, loginInfo.deviceFriendlyName);
            }

            // DeviceName is read back from the shell property, so for a device just registered it
            // is whatever that property already held.
            _MainForm._UserInstanceInfo.DeviceID = loginInfo.deviceID;
            _MainForm._UserInstanceInfo.DeviceName = _MainForm._AppShell.GetPropertyValue(Library.SylelorUserDeviceName);

            _MainForm._UserInstanceInfo.UserContacts = zWebService.GetContacts(_MainForm._UserInstanceInfo.ZWSUserRecordID);

            WebTemplateNode[] webTemplateNodeArray = zWebService.GetWebTemplates(_MainForm._UserInstanceInfo.ZWSUserRecordID, _MainForm._ObjZaprSettings.sLocalLang);
            // The first template with IsSelect set supplies the template name and default CSS key;
            // if none is selected both keep their previous values.
            foreach (var item in webTemplateNodeArray)
            {
                if (item.IsSelect)
                {
                    _MainForm._ObjZaprRuntimeInfo.user.Template = item.templateNodeName;
                    _MainForm._ObjZaprRuntimeInfo.user.CssCode = item.webTemplateStyleLink.DefaultStyle.StyleKey;
                    break;
                }
            }
            _MainForm._ObjZaprRuntimeInfo.user.AreaCode = loginInfo.sylelorUserArea;
            // An empty display name falls back to the user name.
            if (loginInfo.displayName.Length == 0)
            {
                _MainForm._ObjZaprRuntimeInfo.user.NickName = _MainForm._UserInstanceInfo.UserName;
            }
            else
            {
                _MainForm._ObjZaprRuntimeInfo.user.NickName = loginInfo.displayName;
            }

            // Server totals and recent counts replace the local runtime counters.
            StatData managedataxx = zWebService.GetStatDate();
            _MainForm._ObjZaprRuntimeInfo.stat.resetAll(
            managedataxx.TotalPageView,
            managedataxx.TotalDownload,
            managedataxx.RecentOfflineView,
            managedataxx.RecentPageView,
            managedataxx.RecentDownload);

            // The upload reads the database object as it stands, before Deserialize below loads
            // it.
            UploadAllShareInfo(_MainForm._ObjZaprSettings.DeviceID, _MainForm._UserInstanceInfo.ZWSUserRecordID, _MainForm._UserInstanceInfo.UserName);
            
            Ralvobex.ContentSharing.XmlDB.ZaprXmlDB mydb = Ralvobex.ContentSharing.XmlDB.ZaprXmlDB.GetInstance();
            mydb.Deserialize();

            // The message pool is started last, after every step that can fail;
            // EndInvoke_LogoutZWS closes it.
            ZaprMsgPool msgPool = ZaprMsgPool.getInstance();
            msgPool.init();

            return true;
            }
            catch (Exception ex)
            {
                // All exceptions map to code 10, the same code as an empty relay address.
                TraceLog.WriteToExceptionLog("SylelorLiteForm-LoginExecute: " + ex.Message);
                errorCode = 10;
                return false;
            }
		}
		#endregion

        /// <summary>
        /// Starts LogoutZWS on a thread-pool thread through the delegate's BeginInvoke and returns
        /// at once; while the flag is false the call does nothing.
        /// </summary>
        internal void LogoutZWS_Thread()
        {
            try
            {
                if (IsSucessfullyLogged)
                {
                    IsSucessfullyLogged = false;
                    Global.Delegates.Handler_LogoutZWS hLogout = new Global.Delegates.Handler_LogoutZWS(LogoutZWS);
                    hLogout.BeginInvoke(new AsyncCallback(this.EndInvoke_LogoutZWS), null);
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("SylelorLiteForm-LogoutZWS_Thread: " + ex.Message);
            }
        }
        /// <summary>
        /// Returns the service's relay list as given, with no newline trimming or DNS lookup, or
        /// null if the call throws.
        /// </summary>
        internal string[] GetRCSsFromZWS()
        {
            string[] rcsList = null;
            try
            {
                ZWService zWSService = SingleInstance.GetZWSInstance();

                rcsList = zWSService.GetRCSs();


            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("SylelorLiteForm-GetRCSsFromZWS: " + ex.Message);
            }
            return rcsList;
        }

        /// <summary>
        /// Unlike the overload without arguments, each entry is cast to string, cut at its first
        /// newline and resolved to its first DNS address, keeping the raw value if that fails. An
        /// exception outside the per-entry block is logged and rcsList is returned as it stands,
        /// null if the service call itself threw.
        /// </summary>
        internal string[] GetRCSsFromZWS(String userId, String languageId, String pwsIpAddress)
        {
            string[] rcsList = null;
            try
            {
                ZWService zWSService = SingleInstance.GetZWSInstance();

                Object[] zWSRCSIPList = zWSService.GetRCSIPList(userId, languageId, pwsIpAddress);

                rcsList = new string[zWSRCSIPList.Length];
                for (int i = 0; i < zWSRCSIPList.Length; i++)
                {
                    rcsList[i] = (string)zWSRCSIPList[i];
                    try
                    {
                        string ipAddres = rcsList[i].ToString();
                        if (ipAddres.IndexOf("\n") > 0)
                        {
                            ipAddres = ipAddres.Substring(0, ipAddres.IndexOf("\n"));
                        }
                        rcsList[i] = System.Net.Dns.GetHostAddresses(ipAddres)[0].ToString();
                    }
                    catch (Exception ex)
                    {
                    }
                }

            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("SylelorLiteForm-GetRCSsFromZWS: " + ex.Message);
            }
            return rcsList;
        }

        /// <summary>
        /// Resolves entries the same way but returns an ArrayList that is never null: empty when
        /// the service returns nothing or throws. Entries that fail to resolve are added raw.
        /// </summary>
        internal ArrayList GetRCSIPFromZWS(String userId, String languageId, String pwsIpAddress)
        {
            ArrayList arrayRCSIP=new ArrayList();
            try
            {
                ZWService zWSService = SingleInstance.GetZWSInstance();

                Object[] zWSRCSIPList = zWSService.GetRCSIPList(userId, languageId, pwsIpAddress);
                if (zWSRCSIPList != null && zWSRCSIPList.Length > 0)
                {
                    for (int i = 0; i < zWSRCSIPList.Length; i++)
                    {
                       try
                    {
                        string ipAddres = zWSRCSIPList[i].ToString();
                        if (ipAddres.IndexOf("\n") > 0)
                        {
                            ipAddres = ipAddres.Substring(0, ipAddres.IndexOf("\n"));
                        }
                        zWSRCSIPList[i] = System.Net.Dns.GetHostAddresses(ipAddres)[0].ToString();
                    }
                    catch (Exception ex)
                    {
                    }
                    arrayRCSIP.Add(zWSRCSIPList[i]);
                }
                }

            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("SylelorLiteForm-GetRCSIPFromZWS: " + ex.Message);
            }
            return arrayRCSIP;
        }

        /// <summary>
        /// Passes the current relay to GetRCSIP and returns its answer, or null on any exception.
        /// </summary>
        internal string GetRCSIPFromZWS(string oldRCSIP)
        {
            string rcsIP = null;
            try
            {
                ZWService zWSService = SingleInstance.GetZWSInstance();

                rcsIP = zWSService.GetRCSIP(oldRCSIP);


            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("SylelorLiteForm-GetRCSIPFromZWS: " + ex.Message);
            }
            return rcsIP;
        }

        /// <summary>
        /// Sends the device name and both IP addresses from userInfo but the device ID from
        /// settings; returns the service result, or -1 if anything throws.
        /// </summary>
        internal int UpdateDeviceInfo(UserInstanceInfo userInfo)
        {
            int intResult = -1;
            try
            {
                ZWService zWSService = SingleInstance.GetZWSInstance();
                string token = Library.getPCKey(userInfo.UserName,
                        _MainForm._ObjZaprSettings.DeviceID);
                intResult = zWSService.UpdateDeviceName_r(userInfo.ZWSUserRecordID, _MainForm._ObjZaprSettings.DeviceID,
                    userInfo.DeviceName, userInfo.PublicIPAddress, userInfo.PrivateIPAddress,
                    ZaprSettings.GetVersionNumber(), token);

            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("SylelorLiteForm-GetRCSIPFromZWS: " + ex.Message);
            }
            return intResult;
        }

        /// <summary>
        /// Builds one UserPCShareinfo from every share item the XML database lists for userid and
        /// sends it in a single UpdateAllShareInfo call. Failures are written only to Trace, so
        /// LoginZWS and LogoutZWS carry on after a failed upload.
        /// </summary>
        internal void UploadAllShareInfo(int deviceid, int userid, string username)
        {
            try{
            string pcKey = Library.getPCKey(username, deviceid);
            UserPCShareinfo upcShareinfo = new UserPCShareinfo();
            upcShareinfo.DeviceID = deviceid;
            upcShareinfo.UpdateTime = DateTime.Now;
            upcShareinfo.UserID = userid;
            upcShareinfo.UserPCKey = pcKey;
            upcShareinfo.ShareInfos = null;

            Ralvobex.ContentSharing.XmlDB.ZaprXmlDB zaprDB = Ralvobex.ContentSharing.XmlDB.ZaprXmlDB.GetInstance();
            Ralvobex.ContentSharing.XmlDB.ShareItemInfo[] all = zaprDB.ShareItem_ListAll(upcShareinfo.UserID);
            List<Shareinfo> shareInfoList = new List<Shareinfo>();
            Shareinfo shareinfo;
            foreach (Ralvobex.ContentSharing.XmlDB.ShareItemInfo item in all)
            {
                // An item is skipped only when both the group ID -2 and the DIY head hash match.
                if (item.GroupID == -2 && item.HashCode == Library.DiyHeadHashcode)
                    continue; //skip the DIY head


                shareinfo = new Shareinfo();
                shareinfo.GroupID = item.GroupID;
                shareinfo.Hash = item.HashCode;
                shareinfo.Title = item.Title;
                shareinfo.Description = item.Description;
                // Tags are wrapped so the string starts and ends with the delimiter; with
                // delimiter D and tags "a" it becomes "DaD".
                shareinfo.Tag = Library.TagDelimiter + item.Tags + Library.TagDelimiter;
                
                shareinfo.FileDateTime = item.FileLastModify;
                shareinfo.IsDir = item.IsDir;
                shareinfo.FileSize = item.FileSize;
                shareinfo.LastModify = item.LastModifyDateTime;
                shareinfo.CreateTime = item.CreateDateTime;
                shareinfo.FileNmae = item.FileName;
                // Only Private maps to Block2; every other security value is sent as NoBlock.
                if (item.Security == Ralvobex.ContentSharing.XmlDB.ShareItemSecurity.Private)
                {
                    shareinfo.Security = (int)ShareItemSecurity_0020.Block2;
                }
                else
                {
                    shareinfo.Security = (int)ShareItemSecurity_0020.NoBlock;
                }

                shareinfo.PageView = item.PageView;
                shareinfo.DownLoad = item.Download;

                shareInfoList.Add(shareinfo);
            }
            upcShareinfo.ShareInfos = shareInfoList.ToArray();

            ZWService zWSService = SingleInstance.GetZWSInstance();
            zWSService.UpdateAllShareInfo(upcShareinfo);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Exception : ZWSStatusHandler.UploadAllShareInfo - " + ex.Message );
            }
        }

        /// <summary>
        /// Builds the same upload from the shell's contact listing instead of the XML database. The
        /// text after the last meta separator is split into records, each parsed by GetShareInfo,
        /// and records it returns null for are dropped. If one character or fewer remains after
        /// trimming, ShareInfos stays null and the upload is still sent.
        /// </summary>
        internal void UploadAllShareInfo_old(int deviceid, int userid, string username)
        {
            try
            {
            string pcKey = Library.getPCKey(username, deviceid);
            UserPCShareinfo upcShareinfo = new UserPCShareinfo();
            upcShareinfo.DeviceID = deviceid;
            upcShareinfo.UpdateTime = DateTime.Now;
            upcShareinfo.UserID = userid;
            upcShareinfo.UserPCKey = pcKey;
            upcShareinfo.ShareInfos = null;


            AppShell shell = AppShell.GetAppShellInstance();
            string recordStr = shell.GetListForContact(Library.default_PWSRoot,
                username, username,
                "ZUserID ASC", 1, -1);
            string[] records = null;
            recordStr = recordStr.Substring(recordStr.LastIndexOf(Library.MetaSplitCharacter) + 1);
            if (recordStr.Trim().Length > 1)
            {
                // Split treats every character of RecordSplitCharacter as a separator.
                records = recordStr.Split(Library.RecordSplitCharacter.ToCharArray());
                ArrayList shareInfoList = new ArrayList();
                Shareinfo shareinfo;
                if (records != null)
                {
                    for (int i = 0; i < records.Length; i++)
                    {
                        shareinfo = GetShareInfo(records[i], username);
                        if (shareinfo != null)
                        {
                            shareInfoList.Add(shareinfo);
                        }
                    }
                }
                // The ArrayList is copied into the typed array the service object carries.
                upcShareinfo.ShareInfos = new Shareinfo[shareInfoList.Count];
                for (int i = 0; i < shareInfoList.Count; i++)
                {
                    upcShareinfo.ShareInfos[i] = (Shareinfo)shareInfoList[i];
                }
            }
            ZWService zWSService = SingleInstance.GetZWSInstance();
            zWSService.UpdateAllShareInfo(upcShareinfo);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Exception : ZWSStatusHandler.UploadAllShareInfo - " + ex.Message );
            }
        }

/// <summary>
/// Parses one column-separated record, reading columns 0 to 2, 4 to 7, 9 and optionally 11; the DIY
/// head hash gives null. Columns 0, 2 and 7 are decrypted in that order, and if a decryption
/// throws, the columns not yet reached stay as stored.
/// </summary>
private Shareinfo GetShareInfo(string sInfo, string username)
{
    string[] sInfoRecord = sInfo.Split(Library.ColumnSplitCharacter.ToCharArray());
    string hashCode = sInfoRecord[1];
    if (hashCode.Equals(Library.DiyHeadHashcode))
    {
        return null;
    }
    else
    {
            try
            {
                sInfoRecord[0] = Library.Decrypt(sInfoRecord[0]);
                sInfoRecord[2] = Library.Decrypt(sInfoRecord[2]);
                sInfoRecord[7] = Library.Decrypt(sInfoRecord[7]);
            }
            catch (Exception ex) { }

            Shareinfo upsInfo = new Shareinfo();
            upsInfo.Hash = sInfoRecord[1];

            // Column 9 equal to "1" marks a directory, sent with size 0 and the folder's time;
            // otherwise the size comes from column 6 and the time from the file.
            if (sInfoRecord[9] == "1") {
                upsInfo.FileDateTime = ShareInfo_GetDirLastModify(hashCode, username);
                upsInfo.IsDir = true;
                upsInfo.FileSize = 0;
            } else {
                upsInfo.FileDateTime = ShareInfo_GetFileLastModify(hashCode, username);
                upsInfo.IsDir = false;
                upsInfo.FileSize = Convert.ToInt64(sInfoRecord[6]);
            }

            // Columns 4 and 5 hold tick counts; for example 0 gives DateTime.MinValue.
            upsInfo.LastModify = new DateTime(Convert.ToInt64(sInfoRecord[4]));
            upsInfo.CreateTime = new DateTime(Convert.ToInt64(sInfoRecord[5]));
            // Column 0 is treated as a path and reduced to its file name.
            upsInfo.FileNmae = ShareInfo_GetFileName(sInfoRecord[0]);
            upsInfo.Title = sInfoRecord[2];
            // The literal "(null)" in title or description is sent as an empty string.
            if (upsInfo.Title == "(null)") upsInfo.Title = "";
            upsInfo.Description = sInfoRecord[7];
            if (upsInfo.Description == "(null)") upsInfo.Description = "";
            // Column 11 is optional, and only the value "2" maps to Block2.
            if (sInfoRecord.Length > 11 && !string.IsNullOrEmpty(sInfoRecord[11]) &&
                sInfoRecord[11].Equals("2"))
            {
                upsInfo.Security = (int)ShareItemSecurity_0020.Block2;
            }
            else
            {
                upsInfo.Security = (int)ShareItemSecurity_0020.NoBlock;
            }

            return upsInfo;
        }
    }



        /// <summary>
        /// Returns the part after the last separator, and backslashes take priority: if any is
        /// present, slashes are ignored, so "a\b/c" gives "b/c". "C:\d\f.txt" gives "f.txt", a
        /// trailing separator as in "C:\d\" returns the whole path, and no separator returns "".
        /// </summary>
        private string ShareInfo_GetFileName(string filePath)
        {
            int indexPos = -1;
            if (filePath.IndexOf("\\") > -1)
            {
                indexPos = filePath.LastIndexOf("\\");
            }
            else if (filePath.IndexOf("/") > -1)
            {
                indexPos = filePath.LastIndexOf("/");
            }
            if (indexPos > -1)
            {
                indexPos += 1;
                if (!filePath.Substring(indexPos).Equals(""))
                {
                    return filePath.Substring(indexPos);
                }
                return filePath.Substring(0, indexPos);
            }
            return "";
        }

        /// <summary>
        /// Turns a hash path into a local folder and returns its last write time. The text before
        /// the first '/' goes through the shell's PathFromHash and the rest is appended; for
        /// example "h/x/y" with root R gives R\x\y once slashes become backslashes. Any exception
        /// yields DateTime.Now.
        /// </summary>
        private DateTime ShareInfo_GetDirLastModify(string hashPath, string username)
        {
            try
            {
                AppShell shell = AppShell.GetAppShellInstance();
                int indexPos = hashPath.IndexOf("/");
                string ancestorHash, ancestorDir;
                if (indexPos > -1)
                {
                    ancestorHash = hashPath.Substring(0, indexPos);
                    ancestorDir = hashPath.Substring(indexPos + 1);
                }
                else
                {
                    ancestorHash = hashPath;
                    ancestorDir = "";
                }
                string ancestorDirRoot = shell.PathFromHash(ancestorHash, username);
                if (ancestorDir.Length > 0)
                {
                    ancestorDirRoot = ancestorDirRoot + "\\" + ancestorDir;
                }
                ancestorDirRoot = ancestorDirRoot.Replace("/", "\\");
                DirectoryInfo info = new DirectoryInfo(ancestorDirRoot);
                return info.LastWriteTime;
            }
            catch (Exception ex)
            {
                return DateTime.Now;
            }
        }

        /// <summary>
        /// Builds the path the same way as ShareInfo_GetDirLastModify but reads a file's last write
        /// time; any exception yields DateTime.Now.
        /// </summary>
        private DateTime ShareInfo_GetFileLastModify(string hashPath, string username)
        {
            try
            {
                AppShell shell = AppShell.GetAppShellInstance();
                int indexPos = hashPath.IndexOf("/");
                string ancestorHash, ancestorDir;
                if (indexPos > -1)
                {
                    ancestorHash = hashPath.Substring(0, indexPos);
                    ancestorDir = hashPath.Substring(indexPos + 1);
                }
                else
                {
                    ancestorHash = hashPath;
                    ancestorDir = "";
                }
                string ancestorDirRoot = shell.PathFromHash(ancestorHash, username);
                if (ancestorDir.Length > 0)
                {
                    ancestorDirRoot = ancestorDirRoot + "\\" + ancestorDir;
                }
                ancestorDirRoot = ancestorDirRoot.Replace("/", "\\");
                FileInfo info = new FileInfo(ancestorDirRoot);
                return info.LastWriteTime;
            }
            catch (Exception ex)
            {
                return DateTime.Now;
            }
        }
    }
}
