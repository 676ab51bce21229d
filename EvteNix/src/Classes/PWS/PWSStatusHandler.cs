/*
 * Runs a PWSServerHost for the main MDI form, either as a plain server or connected to an RCS
 * relay, and turns what that server receives into updates of the contact dataset, the tree view
 * and the status indicators. PWS_Thread or RCS_Thread builds the host, attaches its events and its
 * ping, die and zing-reply handlers, and starts it asynchronously. EndInvoke_PWS marks the state
 * Off when Start returns. Most callbacks check InvokeRequired and marshal to the form before
 * touching controls or the dataset. A startup failure starts a background Reconnect2RCS loop, and
 * a server exception goes through RestartPWS, which stops the host, records the reason and
 * relaunches after a delay. PWSStatus, PWSReConnectStatus, RCSGoldToken and the static
 * isInReconnection2RCS are the state these paths share.
 */
using System;
using System.Collections;
using System.Text;
using System.Net;
using System.IO;
using System.Threading;
using System.Runtime.Remoting.Messaging;
using System.Xml.Serialization;

using Ralvobex.ContentSharing.Localization;
using Ralvobex.ContentSharing.PluginHost;
using Ralvobex.ContentSharing.ClientTemplate;

using Sylelor.ContentSharing.PWSLibrary;
using Sylelor.ContentSharing.Shell;
using Sylelor.ContentSharing.Common;

using EvteNix.Global;
using EvteNix.XMLSchema;
using EvteNix.Global.Enums;
using EvteNix.Global.Delegates;

using static SolveRen.Global.Enums;
using System.Net.Sockets;
using Sylelor.ContentSharing.Networking;
using System.Windows.Forms;
using System.Data;
using System.Text;
using Sylelor.ContentSharing.Shell;
using System.Collections;
using Ralvobex.ContentSharing.Localization;
using Sylelor.ContentSharing.Common;
using EvteNix.Global;
using EvteNix.XMLSchema;
using Sylelor.ContentSharing.PWSLibrary;
using Sylelor.ContentSharing.ZWSAPI;
using System.Net;
using static SolveRen.Global.Enums;
using Sylelor.ContentSharing.Common.Objects;
using EvteNix.Global.Enums;
using EvteNix.Global.Delegates;
using System.Threading;
using System.Xml.Serialization;
using PWSStatus = EvteNix.Global.Enums.PWSStatus;

namespace EvteNix.Classes.PWS
{
    /// <summary>
    /// The reconnection guard below is static, so every instance of this handler shares it; the
    /// rest of the state is per instance.
    /// </summary>
    public class PWSStatusHandler: IDisposable
    {
        /// <summary>
        /// The object for update all devices if this op.
        /// The owner of the object must dispose resources properly.
        /// </summary>
        private MDI _MainForm;
        /// <summary>
        /// Detect that dispose method is called or not.
        /// </summary>
        private bool disposed = false;
        /// <summary>
        /// the pws server to serve PWS
        /// </summary>
        internal PWSServerHost PWSServer;
        /// <summary>
        /// Status of pws
        /// </summary>
        internal PWSStatus PWSStatus;
        /// <summary>
        /// The PWSReConnectStatus ret the connect status to RCS
        /// </summary>
        internal PWSStatus PWSReConnectStatus = PWSStatus.None;
        /// <summary>
        /// Tell where GUI is available.
        /// </summary>
        internal bool IsGUIAvailable;
        /// <summary>
        /// obj info contacts contain business logics about contacts.
        /// Live of this object depend on live of this
        /// </summary>
        internal InfoContacts Obj_InfoContacts;
        /// <summary>
        /// Pause in milliseconds between passes of Reconnect2RCS; 60000 ms is one minute. It is
        /// static, so a change affects every instance.
        /// </summary>
        private static int REFRESH_PERIOD = 60000;
        /// <summary>
        /// True while a Reconnect2RCS loop is running. Delegate_GUIStartupFailed reads it before
        /// starting another loop, and because it is static, all instances share it.
        /// </summary>
        private static Boolean isInReconnection2RCS = false;

        /// <summary>
        /// /Rcs IP is got if ping to it supported
        /// </summary>
        private String RCSGoldToken = "";


        /// <summary>
        /// Keeps the form and creates the InfoContacts object, which this handler owns and disposes
        /// in Dispose(true). The server host is not created here; PWS_Thread or RCS_Thread builds
        /// it.
        /// </summary>
        internal PWSStatusHandler(MDI mainForm)
        {
            _MainForm = mainForm;
            Obj_InfoContacts = new InfoContacts(_MainForm);
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~PWSStatusHandler()
        {
            // The finalizer passes false, so only the disposed flag is set; managed objects such
            // as InfoContacts may already have been finalized and are left alone.
            Dispose(false);
        }

        #region IDisposable Members
        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization after the managed cleanup keeps the finalizer from running
            // Dispose(false) later.
            GC.SuppressFinalize(this);
        }

        #endregion

        /// <summary>
        /// Uses the usual dispose pattern. True, from Dispose, drops the form reference and
        /// disposes InfoContacts; false, from the finalizer, only sets the flag. The disposed check
        /// turns any later call into a no-op for cleanup.
        /// </summary>
        internal virtual void Dispose(bool disposeManagedResources)
        {
            // Process only if mananged and unmanaged resources have not been disposed of.
            if (!this.disposed)
            {
                if (disposeManagedResources)
                {
                    // Dispose managed resource.
                    _MainForm = null;
                    // The null check lets a repeated dispose pass without error. Clearing the
                    // field afterwards leaves later readers with null rather than a disposed
                    // object.
                    if(this.Obj_InfoContacts != null)
                    {
                        this.Obj_InfoContacts.Dispose();
                        this.Obj_InfoContacts = null;
                    }
                }
            }
            disposed = true;
        }

        /// <summary>
        /// Completion callback for the asynchronous PWSServerHost.Start begun by PWS_Thread and
        /// RCS_Thread. Start returning means the server has stopped, so the state becomes Off.
        /// RestartPWS polls for this Off value while it waits for the old server to end. The state
        /// object passed to BeginInvoke is not read here.
        /// </summary>
        private void EndInvoke_PWS(IAsyncResult result)
        {
            try
            {
                AsyncResult ar = (AsyncResult)result;

                Handler_LaunchPWS del = (Handler_LaunchPWS)ar.AsyncDelegate;
                // EndInvoke completes the BeginInvoke call and rethrows any exception from Start.
                // Such an exception lands in the catch below, and PWSStatus is then left
                // unchanged.
                del.EndInvoke(result);
                PWSStatus = PWSStatus.Off;
                TraceLog.WriteToTrace("SET_PWS_Status: " + PWSStatus.ToString());
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("PWSStatusHandler-EndInvoke_PWS: " + ex.Message);
            }
        }

        /// <summary>
        /// Records the requested state first and calls StopPWS only when that new state is not Off.
        /// Passing PWSStatus.Off therefore just sets the field and makes no call to the server.
        /// </summary>
        internal void TerminatePWS(PWSStatus pWSStatus)
        {
            try
            {
                PWSStatus = pWSStatus;
                if (this.PWSServer != null && PWSStatus != PWSStatus.Off)
                {
                    PWSServer.StopPWS();
                    Thread.Sleep(10);
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("PWSStatusHandler-TerminatePWS: " + ex.Message);
            }
        }

        #region RCS Client Hostable Connection

        /// <summary>
        /// Zing-reply handler registered on the host by both launch methods; it passes the string
        /// on unchanged.
        /// </summary>
        internal void Delegate_PWSZingReplyRecieved(String paramRecieved)
        {
            Delegate_GUIZingReplyRecieved(paramRecieved);
        }
        /// <summary>
        /// Blocks until IsGUIAvailable is true, then, only while logged in, hands the reply to
        /// Delegate_GUIPingReceived. A zing reply therefore updates contacts exactly as a ping with
        /// the same field layout would. Invoke is synchronous, so the calling thread waits until
        /// the form has processed the reply.
        /// </summary>
        private void Delegate_GUIZingReplyRecieved(String paramRecieved)
        {
            try
            {
                // wait until Hosting Eror And LogOut was invoke
                while (!IsGUIAvailable)
                {
                    // Polls every 10 ms with no timeout; the loop ends only once IsGUIAvailable is
                    // set to true.
                    Thread.Sleep(10);
                }
                if (this._MainForm.LoginStatus == LoginPanelStatus.LogIn)
                {
                    if (_MainForm.InvokeRequired)
                    {
                        // Handler_PWSDiePingReceived serves here only as a delegate type taking
                        // one string; the target is the ping handler, not the die handler.
                        _MainForm.Invoke(new Handler_PWSDiePingReceived(Delegate_GUIPingReceived), new object[] { paramRecieved });
                    }
                    else
                    {
                        Delegate_GUIPingReceived(paramRecieved);
                    }
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("Sylelor-Delegate_GUIZingReplyRecieved:" + ex.Message);
            }
        }

        #endregion

        #region PWS Server

        /// <summary>
        /// Launch And Listen PWS
        /// </summary>
        internal void PWS_Thread()
        {
            try
            {
                // Launching covers the gap between building the host and its startup callback.
                // Delegate_GUIStartupCompleted later sets On, while EndInvoke_PWS or the catch
                // below sets Off.
                PWSStatus = PWSStatus.Launching;

                // The new host replaces any earlier one in PWSServer, and this is the instance
                // that TerminatePWS and RestartPWS stop.
                this.PWSServer = new PWSServerHost(_MainForm._IPInfo);

                this.PWSServer.UserID = this._MainForm._UserInstanceInfo.ZWSUserRecordID;

                // The events are attached before Start is invoked, so the handlers are in place
                // when the host reports startup success, failure or an exception.
                this.PWSServer.PWSStartupComplete += Delegate_PWSStartupCompleted;
                this.PWSServer.PWSStartupFail += Delegate_PWSStartupFailed;
                this.PWSServer.PWSServerException += Delegate_PWSException;

                // The HC handler sends incoming pings to CreateSendReplyRequest, the die handler
                // marks contact devices logged out, and the zing-reply handler feeds replies into
                // the ping-updating GUI path.
                InformMe handler;
                handler = Delegate_PWSPingReceived;
                this.PWSServer.SetHCHandler(handler);

                InformMe dieHandler;
                dieHandler = Delegate_PWSDiePingReceived;
                this.PWSServer.SetDieHandler(dieHandler);

                InformMe zingReplyHandler;
                zingReplyHandler = Delegate_PWSZingReplyRecieved;
                this.PWSServer.SetZingReplyHandler(zingReplyHandler);

                // Copied from the saved user settings each time a host is built.
                this.PWSServer.IsShowAllShare = SingleInstance.GetRalvobexSetting().SavedUser.IsShowAllShare;
                
                Handler_LaunchPWS launchThread;
                launchThread = this.PWSServer.Start;
                // Start runs on a thread-pool thread through the delegate's BeginInvoke, so this
                // method returns at once, and EndInvoke_PWS runs when Start finishes.
                launchThread.BeginInvoke(new AsyncCallback(this.EndInvoke_PWS), ((object)true));
                TraceLog.WriteToTrace("GUI Launch PWS");
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("PWSStatusHandler-LaunchPWS: " + ex.Message);
                // If building or wiring the host throws, the state goes straight to Off, because
                // no Start call was begun that could reach EndInvoke_PWS.
                PWSStatus = PWSStatus.Off;
                TraceLog.WriteToTrace("SET_PWS_Status: " + PWSStatus.ToString());
            }
        }

        /// <summary>
        /// Launch And Listen PWS
        /// </summary>
        internal void RCS_Thread()
        {
            try
            {
                // Follows the same build-and-start sequence as PWS_Thread, but the host gets the
                // relay address from the user info and reports success to
                // Delegate_RCSPWSStartupCompleted, which sets On itself.
                PWSStatus = PWSStatus.Launching;

                this.PWSServer = new PWSServerHost(_MainForm._IPInfo);

                this.PWSServer.UserID = this._MainForm._UserInstanceInfo.ZWSUserRecordID;

                // Called before Start so the host has the current RCSAddress when it launches.
                // Reconnect2RCS calls it again on the running host when it picks a new relay.
                this.PWSServer.SetRCSProperties(_MainForm._UserInstanceInfo.RCSAddress, true);

                this.PWSServer.PWSStartupComplete += Delegate_RCSPWSStartupCompleted;
                this.PWSServer.PWSStartupFail += Delegate_PWSStartupFailed;
                this.PWSServer.PWSServerException += Delegate_PWSException;

                // Only this launch path subscribes to relay connection changes, which
                // Delegate_RCSConnectionStatus turns into tray and status-bar updates.
                this.PWSServer.RCSConnectionStatus += Delegate_RCSConnectionStatus;
                

                InformMe handler;
                handler = Delegate_PWSPingReceived;
                this.PWSServer.SetHCHandler(handler);

                InformMe dieHandler;
                dieHandler = Delegate_PWSDiePingReceived;
                this.PWSServer.SetDieHandler(dieHandler);

                this.PWSServer.IsShowAllShare = SingleInstance.GetRalvobexSetting().SavedUser.IsShowAllShare;

                InformMe zingReplyHandler;
                zingReplyHandler = Delegate_PWSZingReplyRecieved;
                this.PWSServer.SetZingReplyHandler(zingReplyHandler);


                Handler_LaunchPWS launchThread;
                launchThread = this.PWSServer.Start;
                // The state object differs from the one PWS_Thread passes, but EndInvoke_PWS does
                // not read it, so both launches end the same way.
                launchThread.BeginInvoke(new AsyncCallback(EndInvoke_PWS), ThreadStateType.RCSPWS);
                Thread.Sleep(10);

            }
            catch (Exception ex)
            {
                // On failure this method only logs, so PWSStatus stays Launching.
                TraceLog.WriteToExceptionLog("PWSStatusHandler-LaunchRCSPWS: " + ex.Message);
            }
        }
        /// <summary>
        /// This function called ever Current RCS was invalid.
        /// </summary>
        private void Delegate_RCSConnectionStatus(Sylelor.ContentSharing.Common.PWSStatus pWSState)
        {
            try
            {
                if (_MainForm.InvokeRequired)
                {
                    // BeginInvoke posts the update to the form thread without waiting, so the
                    // host's thread is not held while the tray and status bar change.
                    _MainForm.BeginInvoke(new Handler_RCSConnectionStatus(Delegate_UpdateRCSConnectionStatus), new object[] { pWSState });
                }
                else
                {
                    Delegate_UpdateRCSConnectionStatus(pWSState);
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("PWSStatusHandler-Delegate_RCSConnectionStatus: " + ex.Message);
            }
        }
        /// <summary>
        /// This function called ever Current RCS was invalid.
        /// </summary>
        private void Delegate_UpdateRCSConnectionStatus(Sylelor.ContentSharing.Common.PWSStatus pWSState)
        {

            // RCSReconnecting shows the offline tray icon and text, and RCSConnected shows the
            // ready text; any other value leaves the GUI as it is.
            if (pWSState == Sylelor.ContentSharing.Common.PWSStatus.RCSReconnecting)
            {
                this._MainForm.ChangeSystemTray(false);
                this._MainForm.ChangeStatusBar(local.getString("Form", "Main_Status_ToolTip_Offline"));
            }
            else
            if (pWSState == Sylelor.ContentSharing.Common.PWSStatus.RCSConnected)
            {
                this._MainForm.ChangeSystemTray(true);
                this._MainForm.ChangeStatusBar(local.getString("Form", "Main_Status_ToolTip_Ready"));
            }
            
        }

        /// <summary>
        /// This function called ever PWS and Listion Thread was start.
        /// </summary>
        private void Delegate_PWSStartupCompleted(string PWSIPAddress)
        {
            try
            {
                // A successful start clears any restart reason recorded by RestartPWS.
                // TryTurnRCSAgain and Reconnect2RCS then see None.
                PWSReConnectStatus = PWSStatus.None;
                if (_MainForm.InvokeRequired)
                {
                    // PWSStatus becomes On only inside Delegate_GUIStartupCompleted, after the
                    // form thread has stored the address.
                    _MainForm.BeginInvoke(new Handler_PWSStartupCompleted(Delegate_GUIStartupCompleted), new object[] { PWSIPAddress });
                }
                else
                {
                    Delegate_GUIStartupCompleted(PWSIPAddress);
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("PWSStatusHandler-Delegate_PWSStartupCompleted: " + ex.Message);
            }
        }

        /// <summary>
        /// This function called ever PWS and Listion Thread was start.
        /// </summary>
        private void Delegate_RCSPWSStartupCompleted(string PWSIPAddress)
        {
            try
            {
                PWSReConnectStatus = PWSStatus.None;

                // For the relay host the state becomes On here, on the callback thread, before the
                // GUI work is posted. The address passed in is not stored anywhere.
                PWSStatus = PWSStatus.On;
                TraceLog.WriteToTrace("SET_PWS_Status: " + PWSStatus.ToString());

                if (_MainForm.InvokeRequired)
                {
                    _MainForm.BeginInvoke(new Handler_PWSStartupCompleted(Delegate_RCSConnectionComplete), new object[] { PWSIPAddress });
                }
                else
                {
                    Delegate_RCSConnectionComplete(PWSIPAddress);
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("PWSStatusHandler-Delegate_RCSPWSStartupCompleted: " + ex.Message);
            }
        }

        /// <summary>
        /// Set Icon for lauching RCS Success
        /// </summary>
        private void Delegate_RCSConnectionComplete(string IPAddress)
        {
            try
            {
                // Shows the connected tray icon and the ready text; the address argument is not
                // used.
                _MainForm.ChangeSystemTray(true);
                this._MainForm.ChangeStatusBar(local.getString("Form", "Main_Status_ToolTip_Ready"));
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("PWSStatusHandler-Delegate_RCSConnectionComplete: " + ex.Message);
            }
        }

        private void Delegate_GUIStartupCompleted(string PWSIPAddress)
        {
            try
            {
                TraceLog.WriteToTrace("MDI PWS Started: " + PWSIPAddress);

                string[] PWSIPAddressAndPort;
                int port;

                PWSIPAddressAndPort = PWSIPAddress.Split(new char[] { ':' });


                // A string with no colon or a non-numeric port throws here. The catch logs it, and
                // PWSStatus keeps its previous value.
                port = Convert.ToInt32(PWSIPAddressAndPort[1].Trim());

                if (port < 0)
                {
                    _MainForm._UserInstanceInfo.PrivateIPAddress = PWSIPAddressAndPort[0] + ":" + (port * -1).ToString();
                }
                else
                {
                    _MainForm._UserInstanceInfo.PrivateIPAddress = PWSIPAddress.Trim();
                }

                _MainForm._AppShell.SetPropertyValue(Library.SylelorUserPWSIPAddress, _MainForm._UserInstanceInfo.PrivateIPAddress);
                TraceLog.WriteToTrace("MDI PWS Started: " + PWSIPAddress);

                PWSStatus = PWSStatus.On;
                TraceLog.WriteToTrace("SET_PWS_Status: " + PWSStatus.ToString());
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("PWSStatusHandler-Delegate_GUIStartupCompleted: " + ex.Message);
            }
        }

        private void GenerateReplyRequest(string m_sylelorContactName, string m_Ip_Port,
            string contactDeviceFriendlyName, string EmailAddress,
            string DeviceCode, bool isAHelloPing)
        {
            try
            {
                IPAddress targetIPAdd;
                try
                {
                    if (m_Ip_Port.IndexOf(":") > -1)
                    {
                        targetIPAdd = IPAddress.Parse(m_Ip_Port.Substring(0, m_Ip_Port.IndexOf(":")));
                    }
                    else
                    {
                        targetIPAdd = IPAddress.Parse(m_Ip_Port);
                    }
                }
                catch
                {
                    // An address that fails to parse is dropped without logging.
                    return;
                }

                System.Text.StringBuilder sb = new StringBuilder();
                sb.Append("/");
                sb.Append("ZINGREPLY" + "?" + _MainForm._UserInstanceInfo.UserName
                + "&" + _MainForm._UserInstanceInfo.DeviceName + "&"
                + m_sylelorContactName
                + "&"
                + contactDeviceFriendlyName
                + "&" + _MainForm._ObjZaprSettings.DeviceID.ToString()
                + "&" + _MainForm._UserInstanceInfo.UserEmail);

                // The URL uses the whole trimmed ip:port string, not the parsed address, and
                // Library.PINGTimeOut is passed as the request timeout.
                RequestGenerator request = new RequestGenerator("http://" + m_Ip_Port.Trim() + "/", sb.ToString(), Library.PINGTimeOut);
                TraceLog.WriteToTrace("Send SylelorPing: " + m_Ip_Port + " " + sb.ToString());
                // Sending is handed off asynchronously, so the caller does not wait for the
                // contact to answer.
                SylelorPing_Thread(request);
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("SylelorLiteForm-SylelorReply: " + ex.Message);
            }
        }

        /// <summary>
        /// Answers a received ping. The string is split on '&amp;', where field 0 is the sender's
        /// user name and field 1 its device name. Each contact-device row whose joined user and
        /// device names match both, ignoring case, gets a ZINGREPLY at that row's private address.
        /// Fewer than four fields makes the method throw before the loop, and the caller's catch
        /// logs it.
        /// </summary>
        private void CreateSendReplyRequest(string paramRecieved)
        {
            String replyRequest = paramRecieved;
            string[] paramsArray = replyRequest.Split(new char[] { '&' });

            System.Text.StringBuilder sb = new StringBuilder();
            sb.Append("/");
            sb.Append("ZINGREPLY" + "?" + paramsArray[0].ToString() + "&" + paramsArray[3].ToString() + "&" + paramsArray[2].ToString() + "&" + paramsArray[1].ToString());

            foreach (DsSylelor.ZgClientAndDeviceRow row in _MainForm.ZaprDataSet.DsSylelor1.ZgClientAndDevice.Rows)
            {
                try
                {
                    // Each row is joined by email and by device code. If either lookup returns
                    // null, the property access throws, and the catch logs it before moving to the
                    // next row.
                    DsSylelor.ZgClientTableRow rowIn = _MainForm.ZaprDataSet.DsSylelor1.ZgClientTable.FindByUserEmail(row.UserEmail);
                    DsSylelor.DeviceTableRow deviceInRow = _MainForm.ZaprDataSet.DsSylelor1.DeviceTable.FindByDeviceCode(row.DeviceCode);
                    string userName = rowIn.UserName.ToString();
                    string deviceName = deviceInRow.DeviceName.ToString();
                    // ToUpper on both sides makes the match case-insensitive: a row with Anna and
                    // Laptop matches a ping carrying ANNA&laptop.
                    if (userName.ToUpper() == paramsArray[0].ToString().ToUpper() && deviceName.ToString().ToUpper() == paramsArray[1].ToString().ToUpper())
                    {
                        String sylelorContactName = rowIn.UserName.ToString();
                        string contactDeviceName = deviceInRow.DeviceName.ToString();
                        string deviceCode = deviceInRow.DeviceCode.ToString();
                        string privateIpAddress = row.PingIpAddress.ToString();
                        String EmailAdress = rowIn.UserEmail.ToString();
                        String ContactCode = rowIn.ZgClientID.ToString();

                        // Several rows can match, and each of them gets its own reply.
                        GenerateReplyRequest(sylelorContactName, row.PrivateIpAddress.ToString(), contactDeviceName, EmailAdress, deviceCode, false);
                    }
                }
                catch (Exception ex)
                {
                    TraceLog.WriteToExceptionLog("SylelorLiteForm-SendPingToContact: " + ex.Message);
                }
            }
        }

        #region SMS Reply
        /// <summary>
        /// Send the reply via SMS
        /// </summary>
        /// <param name="pingRequest">RequestGenerator</param>
        private void SylelorPing_Thread(RequestGenerator pingRequest)
        {
            try
            {

                Handler_SylelorPing SmsRequest;
                SmsRequest = pingRequest.SendSms;
                // SendSms runs on a thread-pool thread via BeginInvoke, and EndInvoke_SylelorPing
                // completes the call; the 10 ms sleep only pauses this caller.
                SmsRequest.BeginInvoke(new AsyncCallback(this.EndInvoke_SylelorPing), null);
                Thread.Sleep(10);

            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("Sylelor Ping Thread:" + ex.Message);
            }
        }

        private void EndInvoke_SylelorPing(IAsyncResult result)
        {
            try
            {
                AsyncResult ar = (AsyncResult)result;
                // The type check guards the cast, so a callback from another delegate type is
                // skipped. EndInvoke rethrows any exception from SendSms into the catch below.
                if (ar.AsyncDelegate is Handler_SylelorPing)
                {
                    Handler_SylelorPing del = (Handler_SylelorPing)ar.AsyncDelegate;
                    del.EndInvoke(result);
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("SylelorLiteForm-EndInvoke:" + ex.Message);
            }
        }
        #endregion

        #region Error with PWS Server Connection

        /// <summary>
        /// Error when launch thread
        /// </summary>
        private void Delegate_PWSStartupFailed(string errMessage, int SocketErrorCode)
        {
            try
            {
                if (_MainForm.InvokeRequired)
                {
                    // Posts the failure to the form thread without waiting. The error text and
                    // socket code are passed along, but Delegate_GUIStartupFailed does not read
                    // them.
                    _MainForm.BeginInvoke(new Handler_PWSStartupFailed(Delegate_GUIStartupFailed), new object[] { errMessage, SocketErrorCode });
                }
                else
                {
                    Delegate_GUIStartupFailed(errMessage, SocketErrorCode);
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("PWSStatusHandler-Delegate_PWSStartupFailed: " + ex.Message);
            }
        }

        /// <summary>
        /// Background loop started after a startup failure. Each pass shows the offline state and
        /// asks ZWS whether this device may log in; a result of 0 ends the pass. In RCS mode it
        /// races ping threads over the ZWS relay list and moves the host to the winner. Outside RCS
        /// mode it ends after at most logging the user out. A pass that does not reconnect waits
        /// REFRESH_PERIOD before the next.
        /// </summary>
        private void Reconnect2RCS()
        {
            String IPAdressMax = "";
            Boolean isRecconected = false;
            // Set first so Delegate_GUIStartupFailed will not start a second loop; it is cleared
            // on success and again after the loop exits.
            isInReconnection2RCS = true;

            while (!isRecconected)
            {
                try
                {
                    // The PC key is built from the user name and device ID for the login check
                    // below.
                    string PCKey = Library.getPCKey(_MainForm._UserInstanceInfo.UserName, _MainForm._ObjZaprSettings.DeviceID);
                    _MainForm.ChangeSystemTray(false);
                    _MainForm.ChangeStatusBar(local.getString("Form", "Main_Status_ToolTip_Offline"));
                                
                    #region Failed to PWS server

                    System.Collections.ArrayList threads = new System.Collections.ArrayList();
                    // A non-zero result lets the pass continue. A result of 0, or an exception
                    // from this call, leaves isRecconected false, so the loop sleeps and asks
                    // again.
                    if (SingleInstance.GetZWSInstance().CheckDeviceCanLogin_r(_MainForm._UserInstanceInfo.ZWSUserRecordID,
                        _MainForm._ObjZaprSettings.DeviceID, PCKey) != 0)
                    {
                        if (_MainForm._UserInstanceInfo.IsRCSMode)
                        {
                            
                            String selectedIpAdd = _MainForm._UserInstanceInfo.RCSAddress;
                            // The relay list comes from the ZWS status handler. If the list is
                            // null or empty the pass does nothing, and the loop retries after the
                            // sleep.
                            ArrayList rcsIpAddreses = this._MainForm.Obj_ZWSStatusHandler.ZwsHandlerRCSList;

                            // Clearing the shared token starts a new race; PingRCS threads claim
                            // it only while it is empty.
                            RCSGoldToken = "";
                            if (rcsIpAddreses != null && rcsIpAddreses.Count > 0)
                            {
                                // Create a thread for each rcs in ZWS ip list
                                for (int i = 0; i < rcsIpAddreses.Count; i++)
                                {
                                    // The address is copied into a variable scoped to this
                                    // iteration, so each thread's closure pings its own relay
                                    // rather than the last one in the list.
                                    string rcsIp = rcsIpAddreses[i].ToString();
                                    System.Threading.Thread pingThread = new System.Threading.Thread(delegate()
                                                                                { PingRCS(rcsIp);  });
                                    // As background threads, the ping threads do not keep the
                                    // process running if it exits mid-race.
                                    pingThread.IsBackground = true;
                                    threads.Add(pingThread);
                                }

                                // Begin for all pingThread
                                for (int i = 0; i < threads.Count; i++)
                                {
                                    ((System.Threading.Thread)threads.ToArray()[i]).Start();
                                }

                                // Waiting for RCStoKEN have initial
                                if (threads.Count > 0)
                                {
                                    int iWaitingTime = 0;
                                    // Polls every 500 ms up to ten times, about five seconds in
                                    // all, and a non-empty token ends the wait early.
                                    while (("".Equals(RCSGoldToken)) && (iWaitingTime < 10))
                                    {
                                        iWaitingTime++;
                                        Thread.Sleep(500);
                                    }

                                    // If at least one thread return accepted token.
                                    if (iWaitingTime < 10)
                                    {
                                        // Fewer than ten waits means a PingRCS thread claimed the
                                        // token. That address becomes both the relay address and
                                        // the private address, and the running host is pointed at
                                        // it before the network check below.
                                        IPAdressMax = RCSGoldToken;

                                        _MainForm._UserInstanceInfo.RCSAddress = IPAdressMax;
                                        _MainForm._UserInstanceInfo.PrivateIPAddress = IPAdressMax;
                                        this.PWSServer.SetRCSProperties(IPAdressMax, true);
                                        
                                        // check if network is available then reconnect pws
                                        #region
                                        try
                                        {
                                            IPAddress ipAddrressObj = IPAddress.Parse(IPAdressMax);
                                            // The network check uses port 80 on the chosen relay.
                                            IPEndPoint rcsEndPoint = new IPEndPoint(ipAddrressObj, 80);

                                            Socket socketObj =
                                                new System.Net.Sockets.Socket(
                                                System.Net.Sockets.AddressFamily.InterNetwork,
                                                System.Net.Sockets.SocketType.Stream,
                                                System.Net.Sockets.ProtocolType.Tcp);
                                            // If the connection fails, the inner catch swallows
                                            // the exception, and the next pass, one REFRESH_PERIOD
                                            // later, runs a fresh race.
                                            socketObj.Connect(rcsEndPoint);

                                            // The RCSDIE message repeats the user and device
                                            // names, ends with a NUL character and is sent as
                                            // UTF-8.
                                            string rcsRequest = "ZAPRGET RCSDIE" + "?" + this._MainForm._UserInstanceInfo.UserName + "&" +
                                                                                    this._MainForm._UserInstanceInfo.DeviceName + "&" +
                                                                                    this._MainForm._UserInstanceInfo.UserName + "&" +
                                                                                    this._MainForm._UserInstanceInfo.DeviceName + "\0";

                                            Byte[] msg = System.Text.Encoding.UTF8.GetBytes(rcsRequest);

                                            // Send, wait reply to Say Hello Response
                                            socketObj.Send(msg);
                                            // Pauses 100 ms after the send, before the host starts
                                            // its own relay connection.
                                            Thread.Sleep(100);


                                            // Connect2RCSServer runs on its own background thread,
                                            // so this loop does not wait for the relay connection
                                            // to complete.
                                            ThreadStart ts = new ThreadStart(() => PWSServer.Connect2RCSServer((object)true));
                                            Thread RCSThreadObj = new Thread(ts);
                                            RCSThreadObj.IsBackground = true;
                                            RCSThreadObj.Start();

                                            socketObj.Close();
                                            // The ZWS handler receives the updated user info with
                                            // the new relay address.
                                            this._MainForm.Obj_ZWSStatusHandler.UpdateDeviceInfo(this._MainForm._UserInstanceInfo);
                                            // Ping all rooster is logged in so contact's ip address will be updated
                                            if (this._MainForm.LoginStatus == LoginPanelStatus.LogIn)
                                            {
                                                // Pinging all rooster is logged in so contact's ip address will be updated
                                                Obj_InfoContacts.KeepContactLife(true, null);
                                            }
                                            // Only this success path and the non-RCS branch set
                                            // isRecconected, and only they end the loop.
                                            isRecconected = true;
                                            isInReconnection2RCS = false;
                                            this._MainForm.ChangeSystemTray(true);
                                            this._MainForm.ChangeStatusBar(local.getString("Form", "Main_Status_ToolTip_Online"));
                                        }
                                        catch (Exception)
                                        {
                                            // Try at the next time
                                        }
                                        #endregion // check if network is available then reconnect pws
                                    }
                                    else
                                    {
                                        // Cancel All corrent threads, they are useless now
                                        try
                                        {
                                            // When no relay claimed the token in time, the ping
                                            // threads are aborted and any error from that is
                                            // ignored; the loop then sleeps and retries.
                                            for (int i = 0; i < threads.Count; i++)
                                            {
                                                ((System.Threading.Thread)threads.ToArray()[i]).Abort();
                                            }
                                        }
                                        catch (Exception)
                                        {

                                        }
                                        IPAdressMax = selectedIpAdd;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Outside RCS mode there is no relay to reconnect to. With no restart
                            // pending (PWSReConnectStatus is None), the user is logged out and the
                            // state set Off; a pending restart is left to RestartPWS. The loop
                            // ends either way.
                            if (PWSReConnectStatus == PWSStatus.None)
                            {
                                _MainForm.LoginStatus = LoginPanelStatus.LogOut;
                                PWSStatus = PWSStatus.Off;
                            }
                            isRecconected = true;
                        }
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    // Errors from the login check or the GUI calls are logged, and the pass counts
                    // as not reconnected.
                    TraceLog.WriteToExceptionLog("PWSStatusHandler-Delegate_GUIStartupFailed-LogOutUserSession: " + ex.Message);
                }

                if (!isRecconected)
                {
                    Thread.Sleep(REFRESH_PERIOD);
                }
            }
            // Cleared again because the non-RCS branch leaves the loop without clearing the flag
            // itself.
            isInReconnection2RCS = false;
        }
      
        /// <summary>
        /// Runs on the form thread after a startup failure and starts Reconnect2RCS on a background
        /// thread, unless a loop is already marked as running.
        /// </summary>
        private void Delegate_GUIStartupFailed(string errMessage, int socketErrorCode)
        {
            #region Failed to PWS server

            if (!isInReconnection2RCS)
            {
                Thread _connect2RCSThread;
                _connect2RCSThread = new Thread(Reconnect2RCS);
                _connect2RCSThread.IsBackground = true;
                _connect2RCSThread.Start();
            }

            #endregion

        }

        #endregion Error with PWS Server Connection

        #region PWSPing

        /// <summary>
        /// notified from PWS
        /// </summary>
        private void Delegate_PWSPingReceived(String paramRecieved)
        {

            try
            {
                // wait until Hosting Eror And LogOut was invoke
                while (!IsGUIAvailable)
                {
                    Thread.Sleep(10);
                }
                // Acts only when logged in and when called off the form thread, so a call arriving
                // on the form thread does nothing. The reply work is done on this calling thread,
                // not marshalled.
                if (this._MainForm.LoginStatus == LoginPanelStatus.LogIn && _MainForm.InvokeRequired)
                {
                    #region Hello = _MainForm.InvokeRequired
                    CreateSendReplyRequest(paramRecieved);
                    #endregion
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("PWSStatusHandler-Delegate_PWSPingReceived: " + ex.Message);
            }
        }
        /// <summary>
        /// handle ping received from  PWS
        /// this thread is called 1 time from caller
        /// can be a thread or from main thread
        /// </summary>
        private void Delegate_GUIPingReceived(string sylelorResponse)
        {
            try
            {
                // wait until Hosting Eror And LogOut was invoke
                while (!IsGUIAvailable)
                {
                    Thread.Sleep(10);
                }
                if (this._MainForm.LoginStatus == LoginPanelStatus.LogIn)
                {

                    #region free the thread and add ui related work to process in main
                    // A ping has either six '&'-separated fields, with the device code at index 4
                    // and the email at index 5, or nine fields, from which LoadPWSDataToObject
                    // supplies the device GUID, email, addresses and port. Any other count is
                    // dropped.
                    string[] responseFields = sylelorResponse.Split(new char[] { '&' });

                    string sylelorContactName = null;
                    string sylelorDeviceName = null;

                    string sylelorContactDeviceCode = null;
                    string sylelorContactEmail = null;


                    if (responseFields.Length == 6)
                    {
                        sylelorContactEmail = responseFields[5];
                        sylelorContactDeviceCode = responseFields[4];
                        // The six-field form also flags the contact view for refresh.
                        _MainForm.pnlLogin.DalveNiaView.UpdateNeeded = true;
                    }
                    else if (responseFields.Length != 9)
                    {
                        return;
                    }

                    // For the six-field form, the device code and email read above then overwrite
                    // what the converter set.
                    ObjectContactDevice paramRecieved = DataConverting.LoadPWSDataToObject(_MainForm._UserInstanceInfo.UserName, responseFields,
                        true, false, false, PWSDelegateType.PingReceived);

                    if (sylelorContactDeviceCode != null)
                        paramRecieved.ContactDevGUID = sylelorContactDeviceCode;
                    if (sylelorContactEmail != null)
                        paramRecieved.EmailAddress = sylelorContactEmail;

                    // Without both a device GUID and an email the rows below cannot be keyed, so
                    // the ping is dropped.
                    if (paramRecieved.ContactDevGUID == null || paramRecieved.EmailAddress == null)
                        return;

                    // Find dataset of him
                    DsSylelor.ZgClientTableRow sylelorContactRow = this._MainForm.ZaprDataSet.DsSylelor1.ZgClientTable.FindByUserEmail(paramRecieved.EmailAddress);
                    // Unknown senders are added: the contact by email, the contact-device by email
                    // plus device code, and the device by device code. The first ping from a new
                    // device therefore creates all three rows.
                    if (sylelorContactRow == null)
                        sylelorContactRow = this._MainForm.ZaprDataSet.AddContact(paramRecieved);
                    sylelorContactRow.IsLogin = true;
                    // update time and pc and login

                    DsSylelor.ZgClientAndDeviceRow contactAndDeviceRow =
                        _MainForm.ZaprDataSet.DsSylelor1.ZgClientAndDevice.FindByUserEmailDeviceCode(paramRecieved.EmailAddress,
                        paramRecieved.ContactDevGUID);

                    if (contactAndDeviceRow == null)
                        contactAndDeviceRow = this._MainForm.ZaprDataSet.AddContactAndDevice(paramRecieved);

                    // LastUpdate is the freshness mark that the die-ping handler checks against a
                    // two-minute window.
                    contactAndDeviceRow.LastUpdate = DateTime.Now;
                    if (responseFields.Length == 9)
                    {
                        //pad to the current defaut port
                        contactAndDeviceRow.PublicIpAddress = paramRecieved.ContactPublicIP + ":" + paramRecieved.ContactPort;
                        contactAndDeviceRow.PrivateIpAddress = paramRecieved.ContactPrivateIP + ":" + paramRecieved.ContactPort;
                        contactAndDeviceRow.PingIpAddress = contactAndDeviceRow.PrivateIpAddress;
                    }




                    DsSylelor.DeviceTableRow deviceInRow = _MainForm.ZaprDataSet.DsSylelor1.DeviceTable.FindByDeviceCode(paramRecieved.ContactDevGUID);

                    // An existing device row is refreshed in place from the ping data rather than
                    // replaced.
                    if (deviceInRow == null)
                        deviceInRow = this._MainForm.ZaprDataSet.AddDevice(paramRecieved);
                    else
                        DataConverting.LoadObjectToDataSet(paramRecieved, deviceInRow, false);

                    deviceInRow.IsLogin = true;

                    //update in the GUI


                    if (sylelorContactRow.Isvisible)
                    {
                        
                        // A stored nickname overrides the one in the ping before
                        // Library.GetNickName picks the display name.
                        if (sylelorContactRow.NickName != null && sylelorContactRow.NickName != "")
                        {
                            paramRecieved.SylelorContactNickName = sylelorContactRow.NickName;
                        }
                        // The fourth argument is true here and false in
                        // Delegate_GUIDiePingReceived; the other arguments match.
                        this._MainForm.pnlLogin.DalveNiaView.UpdateNodes(paramRecieved.EmailAddress,
                           Library.GetNickName(paramRecieved.SylelorContactNickName,paramRecieved.SylelorContactUserID),
                           DalveNia.Enums.NodeType.ContactDownZapr , true, true, -1);
                        
                        this._MainForm.pnlLogin.DalveNiaView.Update();
                    }


                    // update data to sqllite
                    DataConverting.UpdateLocalDBAfterPingReceived(_MainForm._UserInstanceInfo.UserName, paramRecieved);

                    #endregion
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("PWSStatusHandler-Delegate_GUIPingReceived: " + ex.Message);
            }
        }

        #endregion PWSPing

        #region PWSDiePing

        /// <summary>
        /// Die-ping handler registered on the host. It ignores messages while logged out and
        /// otherwise posts them to the form thread without waiting.
        /// </summary>
        private void Delegate_PWSDiePingReceived(String paramReceived)
        {
            try
            {
                if (this._MainForm.LoginStatus == LoginPanelStatus.LogIn)
                {
                    if (_MainForm.InvokeRequired)
                    {
                        _MainForm.BeginInvoke(new Handler_PWSDiePingReceived(Delegate_GUIDiePingReceived), new object[] { paramReceived });
                    }
                    else
                    {
                        Delegate_GUIDiePingReceived(paramReceived);
                    }
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("PWSStatusHandler-Delegate_PWSDiePingReceived: " + ex.Message);
            }
        }

        /// <summary>
        /// Handles a contact device going away. Fields 4 and 5 are the device code and email, so
        /// fewer than six fields throws and is only logged. The device is marked logged out, and
        /// the contact is marked logged out only if none of its devices has been seen in the last
        /// two minutes.
        /// </summary>
        private void Delegate_GUIDiePingReceived(string paramReceived)
        {
            try
            {
                if (this._MainForm.LoginStatus == LoginPanelStatus.LogIn)
                {
                    string[] responseFields = paramReceived.Split(new char[] { '&' });

                    string sylelorContactEmail = responseFields[5];
                    string sylelorContactDeviceCode = responseFields[4];

                    if (sylelorContactDeviceCode == null || sylelorContactEmail == null)
                        return;

                    // Record in dataset
                    ObjectContactDevice paramReceivedObj = DataConverting.LoadPWSDataToObject(_MainForm._UserInstanceInfo.UserName, responseFields, false, false,
                        false, PWSDelegateType.DiePingReceived);
                    // The code and email taken straight from the fields overwrite whatever the
                    // converter put in the object.
                    paramReceivedObj.ContactDevGUID = sylelorContactDeviceCode;
                    paramReceivedObj.EmailAddress = sylelorContactEmail;


                    DsSylelor.DeviceTableRow deviceInRow = _MainForm.ZaprDataSet.DsSylelor1.DeviceTable.FindByDeviceCode(paramReceivedObj.ContactDevGUID);
                    DsSylelor.ZgClientTableRow sylelorContactRow = _MainForm.ZaprDataSet.DsSylelor1.ZgClientTable.FindByUserEmail(paramReceivedObj.EmailAddress);
                    DsSylelor.ZgClientAndDeviceRow contactAndDeviceRow =
                        _MainForm.ZaprDataSet.DsSylelor1.ZgClientAndDevice.FindByUserEmailDeviceCode(
                            paramReceivedObj.EmailAddress, paramReceivedObj.ContactDevGUID);

                    // All three rows must exist for the dataset and tree to change. The local
                    // database is still updated below when any of them is missing.
                    if (sylelorContactRow != null && deviceInRow != null && contactAndDeviceRow != null)
                    {
                        // Backdating LastUpdate by a day keeps this device out of the two-minute
                        // freshness check that follows.
                        contactAndDeviceRow.LastUpdate = DateTime.Now.AddDays(-1);

                        deviceInRow.IsLogin = false;

                        string filter = "UserEmail = '" + paramReceivedObj.EmailAddress.Replace("'", "''") + "'";
                        DataView dv = _MainForm.ZaprDataSet.GetContactAndDeviceDataView();
                        dv.RowFilter = filter;
                        int isFoundCounter = 0;
                        if (dv.Count > 0)
                        {
                            foreach (DataRowView freshContactDevicerow in dv)
                            {
                                // A row counts if its LastUpdate plus two minutes is not earlier
                                // than now. Another device pinged 90 seconds ago keeps the contact
                                // logged in, while one pinged three minutes ago does not; the
                                // first match ends the scan.
                                if (((DateTime)freshContactDevicerow["LastUpdate"]).AddMinutes(2) >= DateTime.Now)
                                {
                                    isFoundCounter++;
                                    break;
                                }
                            }
                        }
                        dv.Dispose();
                        if (isFoundCounter == 0)
                        {
                            sylelorContactRow.IsLogin = false;
                        }
                        else
                        {
                            sylelorContactRow.IsLogin = true;
                        }

                        if (sylelorContactRow.Isvisible)
                        {
                            if (sylelorContactRow.NickName != null && sylelorContactRow.NickName != "")
                            {
                                paramReceivedObj.SylelorContactNickName = sylelorContactRow.NickName;
                            }
                            // Passes false as the fourth argument, where the ping handler passes
                            // true.
                            this._MainForm.pnlLogin.DalveNiaView.UpdateNodes(paramReceivedObj.EmailAddress,
                                Library.GetNickName(paramReceivedObj.SylelorContactNickName,paramReceivedObj.SylelorContactUserID),
                                DalveNia.Enums.NodeType.ContactDownZapr, false, true,
                               -1);
                            this._MainForm.pnlLogin.DalveNiaView.Update();
                        }
                    }

                    // Runs whenever the fields were read, whether or not the rows were found.
                    DataConverting.UpdateLocalDBAfterRecivedSylelorDie(_MainForm._UserInstanceInfo.UserName, paramReceivedObj);
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("PWSStatusHandler-Delegate_GUIDiePingReceived: " + ex.Message);
            }
        }
        #endregion PWSDiePing

        #region PWSException

        /// <summary>
        /// Traces every server exception. PWSReconnecting restarts the plain host and
        /// RCSDisconnected restarts the relay host, each by posting RestartPWS to the form; any
        /// other state is only traced.
        /// </summary>
        private void Delegate_PWSException(String exception, Sylelor.ContentSharing.Common.PWSStatus pWSStatus)
        {
            try
            {
                TraceLog.WriteToTrace("PWS Exception:" + pWSStatus.ToString());

                if (pWSStatus == Sylelor.ContentSharing.Common.PWSStatus.PWSReconnecting)
                {
                    // Because RestartPWS is posted to the form, its wait of up to three seconds
                    // for the Off state runs on the form thread.
                    _MainForm.BeginInvoke(new Handler_PWSRestart_Main(RestartPWS), PWSStatus.PWSRestart);
                }
                else if (pWSStatus == Sylelor.ContentSharing.Common.PWSStatus.RCSDisconnected)
                {
                    _MainForm.BeginInvoke(new Handler_PWSRestart_Main(RestartPWS), PWSStatus.RCSRestart);
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("PWSStatusHandler-Delegate_PWSException: " + exception + " : " + ex.Message);
            }
        }

        /// <summary>
        /// Retries a pending restart. With a recorded reason and the server Off, RestartPWS runs
        /// again with that reason, and with no reason it stops the form's progress bar. With a
        /// reason pending but the server not yet Off, it does nothing.
        /// </summary>
        private void TryTurnRCSAgain(object sender)
        {
            try
            {
                if (PWSReConnectStatus != PWSStatus.None && PWSStatus == PWSStatus.Off)
                {
                    RestartPWS(PWSReConnectStatus);
                }
                else if (PWSReConnectStatus == PWSStatus.None)
                {
                    _MainForm.ProcessBarStop();
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("PWSStatusHandler-TryTurnRCSAgain: " + ex.Message);
            }
        }

        /// <summary>
        /// Stops the current host, shows the offline state, records the reason in
        /// PWSReConnectStatus and relaunches the matching host after a delay. The reason stays set
        /// until a startup-completed handler resets it to None.
        /// </summary>
        private void RestartPWS(PWSStatus pWSStatus)
        {
            try
            {
                if (PWSServer != null)
                {
                    this.PWSServer.StopPWS();
                }
                _MainForm.ChangeSystemTray(false);
                _MainForm.ChangeStatusBar(local.getString("Form", "Main_Status_ToolTip_Offline"));

                this.PWSReConnectStatus = pWSStatus;

                int counter;
                // Waits for EndInvoke_PWS to report Off, checking 30 times at 100 ms, at most
                // three seconds. If Start has not returned by then, Off is set anyway.
                for (counter = 0; PWSStatus != PWSStatus.Off && counter < 30; counter++)
                {
                    Thread.Sleep(100);
                }

                PWSStatus = PWSStatus.Off;

                Thread PWSThread = null;
                // PWSRestart relaunches through PWS_Thread and RCSRestart through RCS_Thread; any
                // other value leaves the server stopped.
                if (pWSStatus == PWSStatus.PWSRestart)
                {
                    PWSThread = new Thread(Delay_PWS_Thread);
                }
                else if (pWSStatus == PWSStatus.RCSRestart)
                {
                    PWSThread = new Thread(Delay_RCS_Thread);
                }

                if (PWSThread != null)
                {
                    PWSThread.IsBackground = true;
                    PWSThread.Start();
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("PWSStatusHandler-RestartPWS: " + ex.Message);
            }
        }

        /// <summary>
        /// Waits one second on the background thread, then rebuilds the relay host; RCS_Thread
        /// stores a new instance in PWSServer.
        /// </summary>
        private void Delay_RCS_Thread()
        {
            Thread.Sleep(1000);
            this.RCS_Thread();
        }

        /// <summary>
        /// Waits one second on the background thread, then rebuilds the plain host through
        /// PWS_Thread.
        /// </summary>
        private void Delay_PWS_Thread()
        {
            Thread.Sleep(1000);
            this.PWS_Thread();
        }

        /// <summary>
        /// Ping to an certain RCS IP address to get the ip address
        /// of RCS is that avaiablety of connectability
        /// </summary>
        /// <param name="ipAddres"></param>
        private void PingRCS(String ipAddres)
        {
            // Runs on one of the Reconnect2RCS race threads. Up to four pings are made while the
            // shared token is empty, and any failed ping ends the thread without a claim. A relay
            // that answers all four while no other thread has claimed writes its own address into
            // RCSGoldToken.
            int iTries = 0;
            // Ping First
            while (iTries < 4 && ("".Equals(RCSGoldToken)))
            {
                iTries++;
                QuickestRcsServer qRcs = new QuickestRcsServer();
                // A relay that does not answer a ping is not chosen.
                if (!qRcs.PingHost(ipAddres)) return;
            }
            // Reaching four tries separates a full run of answered pings from a loop cut short
            // because another thread already set the token.
            if ("".Equals(RCSGoldToken) && iTries == 4)
            {
                // put first rcs ip address to the thread
                RCSGoldToken = ipAddres;
            }
        }
        #endregion PWSException

        #endregion
    }
}
