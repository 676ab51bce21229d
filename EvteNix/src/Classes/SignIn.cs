/*
 * Runs the sign-in sequence for the main form on a thread-pool thread, started through a
 * delegate's BeginInvoke and guarded by a busy flag and the form's LoginStatus. DoSignIn branches
 * on the PWS status: when Off it loads the network device, launches PWS, waits for the launch to
 * finish and then continues. When On it goes straight to credential checks and LoginZWS. A
 * successful login either redirects to RCS or finalises directly, and every failure path shows a
 * message and sets LoginStatus back to Idle. The completion callback clears the busy flag and
 * serializes the settings under a lock.
 */
using System;
using System.Net;
using System.Text;
using System.Net.Sockets;
using System.Threading;
using System.Runtime.Remoting.Messaging;
using Sylelor.ContentSharing.Common;
using EvteNix.Global;
using LoginPanelStatus = SolveRen.Global.Enums.LoginPanelStatus;
using Enums = EvteNix.Global.Enums;

namespace EvteNix.Classes
{
    /// <summary>
    /// Every step reads and writes state on the main form passed to the constructor; this class
    /// keeps no login data of its own.
    /// </summary>
    public class SignIn : IDisposable
    {
        #region fields

        /// <summary>
        /// Makes the body of Dispose(bool) run at most once, whether it is reached from Dispose()
        /// or from the finalizer.
        /// </summary>
        private bool disposed = false;
        private MDI _MainForm;
        /// <summary>
        /// Set before the background call starts and cleared in the completion callback, so a
        /// second SignIn_Thread call made while a sign-in is running returns at once.
        /// </summary>
        private bool _IsDoingLogin;
        #endregion

        #region Constructor
        internal SignIn(MDI mainForm)
        {
            _MainForm = mainForm;
        }
        #endregion

        #region Destructor
        ~SignIn()
        {
            // Passes false so the finalizer leaves the form reference alone.
            Dispose(false);
        }
        #endregion

        #region IDisposable
        public void Dispose()
        {
            Dispose(true);
            // The finalizer has no work left after an explicit Dispose, so it is suppressed.
            GC.SuppressFinalize(this);
        }
        #endregion

        #region private
        /// <summary>
        /// Managed cleanup only drops the form reference; the catch blocks of the login methods
        /// check _MainForm for null before they use it.
        /// </summary>
        internal virtual void Dispose(bool disposeManagedResources)
        {
            if (!this.disposed)
            {
                if (disposeManagedResources)
                {
                    //Dispose managed resources
                    this._MainForm = null;
                }
                this.disposed = true;
            }
        }
        #endregion

        #region Sign in Thread Method

        /// <summary>
        /// Matches DoSignIn's signature so BeginInvoke can run it on a thread-pool thread.
        /// </summary>
        private delegate void Handler_SignIn();

        internal void SignIn_Thread()
        {
            try
            {
                // Two guards: the local busy flag, and the form's own login state, which must be
                // Idle.
                if (_IsDoingLogin)
                    return;

                if (_MainForm.LoginStatus != LoginPanelStatus.Idle)
                    return;

                // The form is marked as Doing and its timers are stopped before the background
                // work starts.
                _MainForm.LoginStatus = LoginPanelStatus.Doing;
                _MainForm.StopTimers();

                _IsDoingLogin = true;
                Handler_SignIn AsyncCaller = new Handler_SignIn(DoSignIn);
                // No state object is passed; the callback gets the delegate back from the
                // IAsyncResult.
                AsyncCaller.BeginInvoke(new AsyncCallback(EndInvoke_SignIn), null);
            }
            catch (Exception ex)
            {
                Sylelor.ContentSharing.Common.TraceLog.WriteToExceptionLog("SylelorLiteForm-Thread_SignIn: " + ex.Message);
            }
        }

        private void EndInvoke_SignIn(IAsyncResult result)
        {
            try
            {
                Handler_SignIn AsyncCaller;
                // The remoting AsyncResult exposes the original delegate, which is needed to call
                // EndInvoke; EndInvoke rethrows any exception that escaped DoSignIn, and the catch
                // below logs it.
                AsyncResult _AsynchResult = (AsyncResult)result;
                if (_AsynchResult.AsyncDelegate is Handler_SignIn)
                {
                    AsyncCaller = (Handler_SignIn)_AsynchResult.AsyncDelegate;
                    AsyncCaller.EndInvoke(result);
                }
                // The busy flag is cleared only after EndInvoke, then settings are written under a
                // lock on the settings object.
                _IsDoingLogin = false;
                lock (_MainForm._ObjZaprSettings)
                    _MainForm._ObjZaprSettings.Serialize();
            }
            catch (Exception ex)
            {
                Sylelor.ContentSharing.Common.TraceLog.WriteToExceptionLog("SylelorLiteForm-EndInvoke_SignIn: " + ex.Message);
            }
        }

        private void DoSignIn()
        {
            try
            {
                // Only Off and On lead to work; with any other status this returns without a
                // message and without changing LoginStatus.
                if (_MainForm.Obj_PWSStatusHandler.PWSStatus == Enums.PWSStatus.Off)
                    LoginBeforePWSLaunch();
                else if (_MainForm.Obj_PWSStatusHandler.PWSStatus == Enums.PWSStatus.On)
                    LoginAfterPWSLaunch();
            }
            catch (Exception ex)
            {
                Sylelor.ContentSharing.Common.TraceLog.WriteToExceptionLog("SylelorLiteForm-SignIn: " + ex.Message);
            }
        }
        private void LoginBeforePWSLaunch()
        {
            try
            {
                // If the device cannot be loaded, the DeviceNotUpnp message is shown and login
                // stops.
                bool load = _MainForm.LoadNetWorkDevice();
                if (load)
                {
                    _MainForm.Obj_PWSStatusHandler.PWS_Thread();
                    // Polls every 10 ms with no timeout until the launch leaves Launching.
                    while (_MainForm.Obj_PWSStatusHandler.PWSStatus == Enums.PWSStatus.Launching)
                    { Thread.Sleep(10); }
                    if (_MainForm.Obj_PWSStatusHandler.PWSStatus == Enums.PWSStatus.On)
                    {
                        LoginAfterPWSLaunch();
                    }
                    else
                    {
                        // The launch ended in some status other than On.
                        _MainForm._MessageController.CallMessage(Enums.LoginMessage.None, null);
                        _MainForm.LoginStatus = LoginPanelStatus.Idle;
                    }
                }
                else
                {
                    _MainForm._MessageController.CallMessage(Enums.LoginMessage.DeviceNotUpnp, null);
                    _MainForm.LoginStatus = LoginPanelStatus.Idle;
                }
            }
            catch (Exception ex)
            {
                Sylelor.ContentSharing.Common.TraceLog.WriteToExceptionLog("SylelorLiteForm-LoginBeforePWSLaunch: " + ex.Message);
                // The form may have been released by Dispose while this ran on the background
                // thread.
                if (_MainForm != null)
                {
                    _MainForm._MessageController.CallMessage(Enums.LoginMessage.DeviceNotUpnp, null);
                    _MainForm.LoginStatus = LoginPanelStatus.Idle;
                }

            }
        }

        private void LoginAfterPWSLaunch()
        {
            try
            {
                // Checks the user name before the password, so with both empty only the user-name
                // message appears.
                if (_MainForm.pnlLogin.UserName.Length == 0)
                {
                    _MainForm._MessageController.CallMessage(Enums.LoginMessage.UserNameCanNotBeEmpty, null);
                    _MainForm.LoginStatus = LoginPanelStatus.Idle;
                    return;
                }

                if (_MainForm.pnlLogin.Password.Length == 0)
                {
                    _MainForm._MessageController.CallMessage(Enums.LoginMessage.PasswordCanNotBeEmpty, null);
                    _MainForm.LoginStatus = LoginPanelStatus.Idle;
                    return;
                }
                // Defaults for LoginZWS to fill by ref; on failure erCode is cast to a
                // LoginMessage and shown with info.
                int erCode = -1;
                string[] info = null;
                bool result = _MainForm.Obj_ZWSStatusHandler.LoginZWS(ref erCode, ref info);

                if (result)
                {

                    if (_MainForm._UserInstanceInfo.IsRCSMode)
                    {
                        // In RCS mode PWS is terminated with the RCSRedirecting status, and the
                        // loop waits until the status is neither Closing nor RCSRedirecting.
                        _MainForm.Obj_PWSStatusHandler.TerminatePWS(Enums.PWSStatus.RCSRedirecting);
                        while (_MainForm.Obj_PWSStatusHandler.PWSStatus == Enums.PWSStatus.Closing || _MainForm.Obj_PWSStatusHandler.PWSStatus == Enums.PWSStatus.RCSRedirecting)
                        { Thread.Sleep(10); }
                        try
                        {
                            // RCSAddress must parse as an IP address and the socket is IPv4; any
                            // exception in this block is ignored and the redirect continues.
                            IPAddress ipaddress = IPAddress.Parse(_MainForm._UserInstanceInfo.RCSAddress);
                            IPEndPoint endPoint = new IPEndPoint(ipaddress, 80);
                            Socket sokect = new Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
                            sokect.Connect(endPoint);
                            // User name and device name are sent twice, joined by "&" and ended by
                            // a null character; for user "u" and device "d" this gives "ZAPRGET
                            // RCSDIE?u&d&u&d\0".
                            string cmd = "ZAPRGET RCSDIE?" + _MainForm._UserInstanceInfo.UserName + "&" + _MainForm._UserInstanceInfo.DeviceName + "&" + _MainForm._UserInstanceInfo.UserName + "&" + _MainForm._UserInstanceInfo.DeviceName + "\0";
                            byte[] cmdByte = System.Text.Encoding.UTF8.GetBytes(cmd);
                            sokect.Send(cmdByte);
                            // Gives the send 100 ms before the socket is closed.
                            Thread.Sleep(100);
                            sokect.Close();
                        }
                        catch (Exception)
                        {
                        }

                        _MainForm.Obj_PWSStatusHandler.RCS_Thread();
                        // Waits while RCS is still Launching or not yet started (Off).
                        while (_MainForm.Obj_PWSStatusHandler.PWSStatus == Enums.PWSStatus.Launching || _MainForm.Obj_PWSStatusHandler.PWSStatus == Enums.PWSStatus.Off)
                        {
                            Thread.Sleep(10);
                        }
                        if (_MainForm.Obj_PWSStatusHandler.PWSStatus == Enums.PWSStatus.On)
                        {
                            _MainForm.LoginFinalising();
                        }
                        else
                        {
                            _MainForm._MessageController.CallMessage(Enums.LoginMessage.None, null);
                            _MainForm.LoginStatus = LoginPanelStatus.Idle;
                        }
                    }
                    else
                    {
                        // In non-RCS mode the RCS address is passed to the PWS server with false
                        // before finalising.
                        _MainForm.Obj_PWSStatusHandler.PWSServer.SetRCSProperties(_MainForm._UserInstanceInfo.RCSAddress, false);
                        _MainForm.LoginFinalising();
                    }
                }
                else
                {

                    // LoginStatus is set to Idle before the server's error message is shown.
                    _MainForm.LoginStatus = LoginPanelStatus.Idle;
                    _MainForm._MessageController.CallMessage((Enums.LoginMessage)erCode, info);

                }

            }
            catch (Exception ex)
            {
                // Any exception shows the generic None message and returns the panel to Idle.
                Sylelor.ContentSharing.Common.TraceLog.WriteToExceptionLog("SylelorLiteForm-LoginExecute: " + ex.Message);
                if (_MainForm != null)
                {
                    _MainForm._MessageController.CallMessage(Enums.LoginMessage.None, null);
                    _MainForm.LoginStatus = LoginPanelStatus.Idle;
                }
            }
        }
        #endregion
    }
}
