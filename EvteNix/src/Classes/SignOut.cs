/*
 * Signs the user out when the main form reports an active status, and otherwise clears a pending
 * reconnect. AttempSignout picks the path. The full path stops the main form's timers, marks the
 * login panel as closing, and runs the network logout on a background delegate. A completion
 * callback then shuts down the status handler and resets both statuses to None. Every step reads
 * and writes state held on the MDI form passed to the constructor.
 */
using System;
using System.Threading;
using EvteNix.Global.Delegates;
using EvteNix.Global.Enums;
using static SolveRen.Global.Enums;
using Sylelor.ContentSharing.Common;
using PWSStatus = EvteNix.Global.Enums.PWSStatus;

namespace EvteNix.Classes
{
    public class SignOut: IDisposable
    {
        private bool              disposed = false;
        /// <summary>
        /// Main form whose status fields, timers and handlers every method uses; Dispose(true) sets
        /// it to null.
        /// </summary>
        private MDI _MainForm;

        internal SignOut(MDI mainForm)
        {
            _MainForm = mainForm;
        }

        ~SignOut()
        {
            this.Dispose(false);
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// The disposed flag makes repeated calls no-ops. The finalizer passes false, so only an
        /// explicit Dispose clears the form reference.
        /// </summary>
        internal virtual void Dispose(bool disposeManagedResources)
        {
            // Process only if mananged and unmanaged resources have
            // not been disposed of.
            if (!this.disposed)
            {
                if (disposeManagedResources)
                {
                    // Dispose managed resources.
                    _MainForm = null;
                }
              
                this.disposed = true;
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread through BeginInvoke. It logs out only when IP info exists
        /// and the internet is reported connected; otherwise it returns at once and the callback
        /// still resets the statuses.
        /// </summary>
        private void DoSignOut()
        {
            try
            {
                if (_MainForm._IPInfo != null && Library.IsInternetConnected)
                {
                    _MainForm.Obj_ZWSStatusHandler.LogoutZWS_Thread();
                    _MainForm.Obj_PWSStatusHandler.Obj_InfoContacts.NotifyLogout();

                    // Polls every 100 ms and does not return until the logout handler reports
                    // success.
                    while (!_MainForm.Obj_ZWSStatusHandler.IsSucessfullyLogged)
                    {
                        Thread.Sleep(100);
                    }
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("SylelorLiteForm-SignOut: " + ex.Message);
            }
        }

        private void SignOut_Thread()
        {
            try
            {
                // Setting Closing below makes a second call return here while a sign-out is
                // running.
                if (_MainForm.LoginStatus != LoginPanelStatus.OnLine) return;
                _MainForm.LoginStatus = LoginPanelStatus.Closing;
                _MainForm.StopTimers();
                Handler_SignOut aHandler  = new Handler_SignOut(DoSignOut);
                // EndInvoke_SignOut runs as the completion callback once DoSignOut returns.
                aHandler.BeginInvoke(EndInvoke_SignOut, null);
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("SylelorLiteForm-SignOut_Thread: " + ex.Message);
            }
        }

        private void EndInvoke_SignOut(IAsyncResult result)
        {
            try
            {

                System.Runtime.Remoting.Messaging.AsyncResult ar = (System.Runtime.Remoting.Messaging.AsyncResult) result;
                if (!(ar.AsyncDelegate is Handler_SignOut))
                {
                    return;
                }

                Handler_SignOut aHandler  = (Handler_SignOut) ar.AsyncDelegate;
                // Completes the asynchronous call; an exception escaping DoSignOut would be
                // rethrown here and logged below.
                aHandler.EndInvoke(result);

                if (_MainForm.Obj_PWSStatusHandler.PWSStatus != PWSStatus.None)
                {
                    _MainForm.Obj_PWSStatusHandler.TerminatePWS(PWSStatus.Closing);
                }

                _MainForm.LoginStatus = LoginPanelStatus.None;
                _MainForm.Obj_PWSStatusHandler.PWSReConnectStatus = PWSStatus.None;
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("SylelorLiteForm-EndInvoke_SignOut: " + ex.Message);
            }
        }

        /// <summary>
        /// With status On, it takes the full asynchronous sign-out. If the status is not On but a
        /// reconnect is pending, it only stops timers and clears statuses, without contacting the
        /// server.
        /// </summary>
        internal void AttempSignout()
        {
            if (_MainForm.Obj_PWSStatusHandler.PWSStatus == PWSStatus.On)
            {
                SignOut_Thread();
            }
            else if (_MainForm.Obj_PWSStatusHandler.PWSReConnectStatus != PWSStatus.None)
            {
                _MainForm.StopTimers();
                _MainForm.LoginStatus = LoginPanelStatus.None;
                _MainForm.Obj_PWSStatusHandler.PWSReConnectStatus = PWSStatus.None;
            }
        }
    }
}
