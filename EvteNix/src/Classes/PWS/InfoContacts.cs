/*
 * Sends contact pings and logout notices as command strings, reading contacts from the main form's
 * dataset and the local user's details from its UserInstanceInfo. KeepContactLife walks the
 * contact-and-device rows, filters them by an optional address list and calls SylelorPingContact.
 * SylelorPingContact builds either a hello command, sent asynchronously through
 * RequestGenerator.SendSms, or a zing command, sent synchronously through PingContactByRCS.
 * NotifyLogout sends DIE commands to recently updated contacts and, in RCS mode, an RCSDIE to the
 * RCS host. Two Interlocked counters track asynchronous sends still running: the ping counter
 * gates KeepContactLife and the die counter backs IsSendDiePingFinished.
 */
using System;
using System.Collections;
using System.Net;
using System.Text;
using System.Threading;
using Sylelor.ContentSharing.Common;
using Sylelor.ContentSharing.PWSLibrary;
using EvteNix;
using EvteNix.Global.Delegates;
using EvteNix.XMLSchema;
using System.Runtime.Remoting.Messaging;


namespace EvteNix.Classes.PWS
{
    internal class InfoContacts : IDisposable
    {
        /// <summary>
        /// Signature used to call the status handler's zing-reply method with the built parameter
        /// string.
        /// </summary>
        private delegate void InformMe(string paramReceived);
 
        /// <summary>
        /// Counts asynchronous DIE sends still outstanding. It starts at -1, so
        /// IsSendDiePingFinished reports false until NotifyLogout resets it to zero before sending.
        /// </summary>
        private int _SylelorDieThreadCount = -1;

        /// <summary>
        /// Sends zing pings synchronously; its boolean result decides whether the zing reply
        /// handler is called.
        /// </summary>
        private PingContactByRCS pcr;
        
        /// <summary>
        /// Source of the contact dataset, local user info and settings for every command.
        /// Dispose(true) sets it to null, after which the sending methods throw inside their try
        /// blocks and only log.
        /// </summary>
        private MDI _MainForm;

        /// <summary>
        /// Counts asynchronous hello pings still outstanding; while it is above zero,
        /// KeepContactLife sends nothing.
        /// </summary>
        private int _SylelorPingThreadCount;

        /// <summary>
        /// Set one minute in the past at construction, so the 10-second wait in KeepContactLife has
        /// already passed on the first call.
        /// </summary>
        private DateTime _PingFinishTime;
        
        private int _TimesOfPingContact = 0;

        /// <summary>
        /// Set by the first Dispose call; later calls skip the release step.
        /// </summary>
        private bool disposed = false; 

        internal InfoContacts(MDI mainForm)
        {
            _MainForm = mainForm;
            _PingFinishTime = DateTime.Now.AddMinutes(-1);
            pcr = new PingContactByRCS();
        }

        /// <summary>
        /// Finalizer path: passes false, so only the disposed flag is set and the main form
        /// reference is left alone.
        /// </summary>
        ~InfoContacts()
        {
            Dispose(false);
        }  

        #region IDisposable Members

        /// <summary>
        /// Releases the main form reference and suppresses finalization, since the finalizer would
        /// have nothing left to do.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        internal virtual void Dispose(bool disposeManagedResources)
        {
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
            this.disposed = true;

        }

        #region  SYLELOR PING

        /// <summary>
        /// Starts one hello ping on a thread-pool thread by binding RequestGenerator.SendSms to a
        /// Handler_SylelorPing and calling BeginInvoke; EndInvoke_SylelorPing completes it. Errors
        /// raised while starting are logged, not thrown.
        /// </summary>
        private void SylelorPing_Thread(RequestGenerator pingRequest)
        {
            try
            {
                Handler_SylelorPing m_RemoteCaller = new Handler_SylelorPing(pingRequest.SendSms);
                // Counted before BeginInvoke so KeepContactLife sees the ping as pending even if
                // it finishes at once; EndInvoke_SylelorPing takes it back off.
                Interlocked.Increment(ref _SylelorPingThreadCount);
                m_RemoteCaller.BeginInvoke(new AsyncCallback(EndInvoke_SylelorPing), null);
                // Pauses the caller 10 ms per dispatch, so a loop over N contacts takes at least N
                // times 10 ms.
                System.Threading.Thread.Sleep(10);
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("SylelorLiteForm-SylelorPing_Thread: " + ex.Message);
            }
        }

        /// <summary>
        /// Callback run when SendSms finishes. It casts to the remoting AsyncResult to reach the
        /// original delegate, calls EndInvoke to finish the call and surface any exception from
        /// SendSms, then lowers the ping counter.
        /// </summary>
        private void EndInvoke_SylelorPing(IAsyncResult result)
        {
            try
            {
                AsyncResult async_result = (AsyncResult)result;
                // The type check keeps a callback for another delegate type from being finished or
                // counted here.
                if (async_result.AsyncDelegate is Handler_SylelorPing)
                {
                    ((Handler_SylelorPing)(async_result.AsyncDelegate)).EndInvoke(result);
                    Interlocked.Decrement(ref _SylelorPingThreadCount);
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("SylelorLiteForm-EndInvoke_SylelorPing: " + ex.Message);
            }
        }

        #endregion SYLELOR PING

        #region SYLELOR DIE

        /// <summary>
        /// Same pattern as SylelorPing_Thread, but counts against the die counter so
        /// IsSendDiePingFinished can tell when all logout notices are done.
        /// </summary>
        private void SylelorDie_Thread(RequestGenerator dieRequest)
        {
            try
            {
                Handler_SylelorDie m_RemoteCaller = new Handler_SylelorDie(dieRequest.SendSms);
                Interlocked.Increment(ref _SylelorDieThreadCount);
                m_RemoteCaller.BeginInvoke(new AsyncCallback(EndInvoke_SylelorDie), null);
                System.Threading.Thread.Sleep(10);
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("SylelorLiteForm-SylelorDie_Thread: " + ex.Message);
            }
        }

        /// <summary>
        /// Completes a DIE send and lowers the die counter. For example, three DIEs leave the
        /// counter at 3, and it reaches 0 after the third callback.
        /// </summary>
        private void EndInvoke_SylelorDie(IAsyncResult result)
        {
            try
            {
                AsyncResult async_result = (AsyncResult)result;
                if (async_result.AsyncDelegate is Handler_SylelorDie)
                {
                    ((Handler_SylelorDie)(async_result.AsyncDelegate)).EndInvoke(result);
                    Interlocked.Decrement(ref _SylelorDieThreadCount);
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("SylelorLiteForm-EndInvoke_SylelorDie: " + ex.Message);
            }
        }

        #endregion SYLELOR DIE

        /// <summary>
        /// True only when the die counter is exactly zero. Both -1 (before any NotifyLogout) and
        /// any positive value (while sends are running) give false.
        /// </summary>
        internal bool IsSendDiePingFinished
        {
            get
            {
                if (_SylelorDieThreadCount == 0)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Pings each known contact device unless the PWS is down or an asynchronous hello ping is
        /// still running. IsHelloPing picks the HC or ZING command; a non-empty rcsList limits
        /// pinging to those addresses.
        /// </summary>
        internal void KeepContactLife(bool IsHelloPing, ArrayList rcsList)
        {
            try
            {
                // PWSStatus here comes from Sylelor.ContentSharing.Common, not from the
                // Global.Enums type.
                if ((PWSServerHost.PWSState != PWSStatus.Running) && (PWSServerHost.PWSState != PWSStatus.RCSRedirecting))
                    return;//Do not keep contact life when Living PWS still off or Failed or Closing
                // Only hello pings raise this counter; zing pings run inside pcr.pingContact
                // without touching it.
                if (_SylelorPingThreadCount > 0  ||  _PingFinishTime.AddSeconds(10) >= DateTime.Now)
                    return;
              
                string ipA;
                foreach (DsSylelor.ZgClientAndDeviceRow cc in _MainForm.ZaprDataSet .DsSylelor1.ZgClientAndDevice )
                {
                    try
                    { 
                        // Lookups by email and by device code. A row without a match makes the
                        // property access below throw, which the per-row catch logs before moving
                        // on to the next row.
                        DsSylelor.ZgClientTableRow ZC = _MainForm.ZaprDataSet.DsSylelor1.ZgClientTable.FindByUserEmail(cc.UserEmail);
                        DsSylelor.DeviceTableRow DT = _MainForm.ZaprDataSet.DsSylelor1.DeviceTable.FindByDeviceCode(cc.DeviceCode);

                        // Strips the port for the rcsList comparison only: ip:8080 becomes ip. A
                        // colon at position 0 is left in place because the test is greater than 0.
                        ipA = cc.PrivateIpAddress;
                        if (ipA.IndexOf(":") > 0)
                            ipA = ipA.Substring(0, ipA.IndexOf(":"));

                        // Reduces to this: a null or empty rcsList pings every row; otherwise only
                        // rows whose port-less address is an element of rcsList, matched by
                        // ArrayList.Contains equality. The address passed on keeps its port.
                        if ((rcsList!=null && rcsList.Count > 0 && rcsList.Contains(ipA)) || ( rcsList == null || (rcsList!=null && rcsList.Count==0)))
                            SylelorPingContact(ZC.UserName, cc.PrivateIpAddress, DT.DeviceName, IsHelloPing, DT.DeviceCode, cc.UserEmail);
                    }
                    catch (Exception ex)
                    {
                        TraceLog.WriteToExceptionLog("SylelorLiteForm-SendPingToContact: " + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("SylelorLiteForm-SendPingToContact: " + ex.Message);
            }
        }

        /// <summary>
        /// Builds and sends one ping to a contact at m_Ip_Port, an address with an optional port.
        /// Invalid addresses, and this instance's own address outside RCS mode, are dropped without
        /// notice. Hello pings go out asynchronously; zing pings are sent synchronously, and when
        /// pcr reports success the zing reply handler is called on the same thread.
        /// </summary>
        internal void SylelorPingContact(string m_sylelorContactName, string m_Ip_Port, string contactDeviceFriendlyName, bool isAHelloPing, string contactDeviceCode, string contactEmail)
        {
            try
            {
                //Check IP
                try
                {
                    // Validates only the part before the first colon; a parse failure returns
                    // silently, with nothing sent or logged.
                    if (m_Ip_Port.IndexOf(":") > -1)
                    {
                        IPAddress.Parse(m_Ip_Port.Substring(0, m_Ip_Port.IndexOf(":")));
                    }
                    else
                    {
                        IPAddress.Parse(m_Ip_Port);
                    }
                
                }
                catch
                {
                    return;
                }

                // Compares the full m_Ip_Port string, port included, against the stored public and
                // private addresses.
                if (IsCheckIPLocalIP(m_Ip_Port))
                    return;
              
                StringBuilder _contactInfoCommand = new StringBuilder();
                // Command layout: /HC? or /ZING?, then own user and device, then contact name and
                // contact device, all separated by &.
                if (isAHelloPing)
                {
                    _contactInfoCommand.Append("/");
                    _contactInfoCommand.Append("HC?");
                }
                else
                {
                    _contactInfoCommand.Append("/");
                    _contactInfoCommand.Append("ZING?");
                }                    
                _contactInfoCommand.Append(_MainForm._UserInstanceInfo.UserName);
                _contactInfoCommand.Append("&");
                _contactInfoCommand.Append(_MainForm._UserInstanceInfo.DeviceName);

                _contactInfoCommand.Append("&");
                _contactInfoCommand.Append(m_sylelorContactName);
                _contactInfoCommand.Append("&");
                _contactInfoCommand.Append(contactDeviceFriendlyName);

                // The hello tail adds the RCS address twice, the ZWS user record id, the device id
                // and the email; the zing tail adds only the device id and the email. A zing
                // therefore reads /ZING?user&device&contact&contactDevice&deviceId&email.
                if (isAHelloPing)
                {
                    _contactInfoCommand.Append("&");
                    if (_MainForm._UserInstanceInfo.IsRCSMode)
                    {
                        _contactInfoCommand.Append(_MainForm._UserInstanceInfo.RCSAddress);
                    }
                    else
                    {
                        _contactInfoCommand.Append(_MainForm._UserInstanceInfo.RCSAddress);
                    }
                    _contactInfoCommand.Append("&");
                    _contactInfoCommand.Append(_MainForm._UserInstanceInfo.RCSAddress);

                    _contactInfoCommand.Append("&");
                    _contactInfoCommand.Append(_MainForm._UserInstanceInfo.ZWSUserRecordID.ToString());

                    _contactInfoCommand.Append("&");
                    _contactInfoCommand.Append(_MainForm._ObjZaprSettings.DeviceID.ToString());

                    _contactInfoCommand.Append("&");
                    _contactInfoCommand.Append(_MainForm._UserInstanceInfo.UserEmail);
                }
                else
                {
                    _contactInfoCommand.Append("&");
                    _contactInfoCommand.Append(_MainForm._ObjZaprSettings.DeviceID.ToString());

                    _contactInfoCommand.Append("&");
                    _contactInfoCommand.Append(_MainForm._UserInstanceInfo.UserEmail );
                }

                if (isAHelloPing)
                {
                    RequestGenerator pingRequest = new RequestGenerator("http://" + m_Ip_Port.Trim() + "/", _contactInfoCommand.ToString(), Library.PINGTimeOut);
                    TraceLog.WriteToTrace("Send SylelorPing: " + m_Ip_Port + " " + _contactInfoCommand.ToString());
                    SylelorPing_Thread(pingRequest);
                }
                else
                {
                    // Reply parameters put the contact's name and device first, then own user and
                    // device, then the contact device code and email; this is the order the zing
                    // reply handler receives.
                    StringBuilder m_PingParam = new StringBuilder();                    
                    m_PingParam.Append(m_sylelorContactName);
                    m_PingParam.Append("&");
                    m_PingParam.Append(contactDeviceFriendlyName);
                    m_PingParam.Append("&");
                    m_PingParam.Append(_MainForm._UserInstanceInfo.UserName);
                    m_PingParam.Append("&");
                    m_PingParam.Append(_MainForm._UserInstanceInfo.DeviceName);
                   
                    
                    m_PingParam.Append("&");
                    m_PingParam.Append(contactDeviceCode);
                    m_PingParam.Append("&");
                    m_PingParam.Append(contactEmail);

                    if (pcr.pingContact(_contactInfoCommand.ToString(), m_Ip_Port.Trim()))
                    {
                        // Invoke runs the handler synchronously on the current thread, not through
                        // BeginInvoke.
                        InformMe informTheClient = new InformMe(_MainForm.Obj_PWSStatusHandler.Delegate_PWSZingReplyRecieved);                        
                        informTheClient.Invoke(m_PingParam.ToString());                        
                    }
                }
                


            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("SylelorLiteForm-SylelorPing: " + ex.Message);
            }
        }

        /// <summary>
        /// Returns true when, outside RCS mode, the address string equals this instance's public or
        /// private address. In RCS mode it always returns false, so no contact is skipped as local.
        /// </summary>
        private bool IsCheckIPLocalIP(string pingIPAddress)
        {
            if (!_MainForm._UserInstanceInfo.IsRCSMode)
            {
                if (pingIPAddress == _MainForm._UserInstanceInfo.PublicIPAddress || pingIPAddress == _MainForm._UserInstanceInfo.PrivateIPAddress)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Tells recently active contacts, and in RCS mode the RCS host, that this instance is
        /// logging out. Callers can poll IsSendDiePingFinished to learn when all the asynchronous
        /// sends have completed.
        /// </summary>
        internal void NotifyLogout()
        {
            try
            {
                // Reset before sending so the counter covers only this logout; if nothing is sent
                // it stays 0 and IsSendDiePingFinished is true at once.
                _SylelorDieThreadCount = 0;
                foreach (DsSylelor.ZgClientAndDeviceRow cc in _MainForm.ZaprDataSet.DsSylelor1.ZgClientAndDevice)
                {
                    try
                    {
                        // An invalid PingIpAddress throws into the per-row catch, so that row gets
                        // no DIE.
                        if (cc.PingIpAddress.IndexOf(":") > -1)
                            IPAddress.Parse(cc.PingIpAddress.Substring(0, cc.PingIpAddress.IndexOf(":")));
                        else
                            IPAddress.Parse(cc.PingIpAddress);

                        // Only contacts updated in the last two minutes are notified: an update 90
                        // seconds ago passes, one 3 minutes ago does not.
                        if (cc.LastUpdate.AddMinutes(2) >= DateTime.Now)
                        {
                            DsSylelor.ZgClientTableRow ZC = _MainForm.ZaprDataSet.DsSylelor1.ZgClientTable.FindByUserEmail(cc.UserEmail);
                            DsSylelor.DeviceTableRow DT = _MainForm.ZaprDataSet.DsSylelor1.DeviceTable.FindByDeviceCode(cc.DeviceCode);

                            StringBuilder _contactInfoCommand;
                            RequestGenerator pingRequest;
                            _contactInfoCommand = new StringBuilder();
                            // DIE has no leading slash, unlike HC and ZING. Its layout is own
                            // user, own device, contact name, contact device, device id and email.
                            _contactInfoCommand.Append("DIE?");
                            _contactInfoCommand.Append(_MainForm._UserInstanceInfo.UserName);
                            _contactInfoCommand.Append("&");
                            _contactInfoCommand.Append(_MainForm._UserInstanceInfo.DeviceName);
                            _contactInfoCommand.Append("&");
                            _contactInfoCommand.Append(ZC.UserName);
                            _contactInfoCommand.Append("&");
                            _contactInfoCommand.Append(DT.DeviceName);
                            _contactInfoCommand.Append("&");
                            _contactInfoCommand.Append(_MainForm._ObjZaprSettings.DeviceID.ToString());
                            _contactInfoCommand.Append("&");
                            _contactInfoCommand.Append(_MainForm._UserInstanceInfo.UserEmail);

                            // Same local-address check as for pings, applied to PrivateIpAddress,
                            // which is also the target. The send uses the general timeout, not the
                            // ping timeout.
                            if (!IsCheckIPLocalIP(cc.PrivateIpAddress))
                            {
                                pingRequest = new RequestGenerator("http://" + cc.PrivateIpAddress + "/", _contactInfoCommand.ToString(), Library.g_timeOut);
                                SylelorDie_Thread(pingRequest);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        TraceLog.WriteToExceptionLog("SylelorLiteForm-NotifyLogout: " + ex.Message);
                    }
                }
                    //Check RCS
                    if (_MainForm._UserInstanceInfo.IsRCSMode && _MainForm._UserInstanceInfo.RCSAddress.Length > 0)
                    {
                        string domainName ="";
                        // Replaces any port in the RCS address with PWSCommands.RCSSmsPort:
                        // host:8000 becomes host, a colon, then that port.
                        if(_MainForm._UserInstanceInfo.RCSAddress.IndexOf(":")>-1)
                        {
                            domainName = _MainForm._UserInstanceInfo.RCSAddress.Substring(0, _MainForm._UserInstanceInfo.RCSAddress.IndexOf(":", 0));
                        }
                        else
                        {
                            domainName = _MainForm._UserInstanceInfo.RCSAddress;     
                        }
                        domainName = domainName + ":" + PWSCommands.RCSSmsPort;
                        Console.WriteLine("Side Address:{0}", domainName);
                        StringBuilder _contactInfoCommand = new StringBuilder();
                        // RCSDIE carries own user and own device, each written twice.
                        _contactInfoCommand.Append("RCSDIE?");
                        _contactInfoCommand.Append(_MainForm._UserInstanceInfo.UserName);
                        _contactInfoCommand.Append("&");
                        _contactInfoCommand.Append(_MainForm._UserInstanceInfo.DeviceName);
                        _contactInfoCommand.Append("&");
                        _contactInfoCommand.Append(_MainForm._UserInstanceInfo.UserName);
                        _contactInfoCommand.Append("&");
                        _contactInfoCommand.Append(_MainForm._UserInstanceInfo.DeviceName);
                        RequestGenerator pingRequest = new RequestGenerator("http://" + domainName + "/", _contactInfoCommand.ToString(), Library.g_timeOut);

                        // Set before the send, so KeepContactLife, which only runs in Running or
                        // RCSRedirecting, stops pinging while this state holds.
                        PWSServerHost.PWSState = PWSStatus.RCSRestart;
                        SylelorDie_Thread(pingRequest);
                    }
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("SylelorLiteForm-NotifyLogout: " + ex.Message);
            }
        }      
      

    
    }
}
