using System;
using System.Threading;
using Sylelor.ContentSharing.Common;

namespace EvteNix.Classes.Networking
{
    /// <summary>
    /// InternetStatusWatcher class: When the Start method is invoked, it initiates 
    /// the creation of a timer object, which calls the CheckNetworkConnection method on a periodic basis, 
    /// checks for a change in the IsInternetConnected variable, raises OnInternetStatusChanged if there is a change,
    /// and stores the current status.
    /// </summary>
    public class InternetStatusWatcher
    {
        /// <summary>
        /// Delegate handler for the Internet status change
        /// </summary>
        /// <param name="isInternetConnected">The new Internet connection status</param>
        public delegate void Handler_InternetStatusChanged(bool isInternetConnected);

        private Boolean             _IsFirstTime = true;
        private Timer               _ThreadTimer;
        private Handler_InternetStatusChanged _StatusChangedHandler;

        /// <summary>
        /// Checks network connection status
        /// </summary>
        /// <param name="sender">sender is not being used so user can set to null</param>
        private void CheckNetworkConnection(Object sender)
        {
            // Pushes the next tick far away so a slow check cannot overlap with itself on another
            // pool thread.
            Timer timer = _ThreadTimer;
            if (timer == null)
                return;
            try
            {
                timer.Change(4000000000u, 4000000000u);
            }
            catch (ObjectDisposedException)
            {
                return;
            }
            NetworkInformationCatcher NetworkInformation = new NetworkInformationCatcher();
            bool bIsInternetConnected = NetworkInformation.GetInternetConnectionStatus();

            // The first check only records the status, so no change event fires at start-up.
            if (!_IsFirstTime)
            {
                if (Library.IsInternetConnected != bIsInternetConnected)
                {
                    // Copied to a local so an unsubscribe between the null check and the call
                    // cannot cause a null call.
                    Handler_InternetStatusChanged handler = _StatusChangedHandler;
                    if (handler != null)
                        handler(bIsInternetConnected);
                }
            }
            
            Library.IsInternetConnected = bIsInternetConnected;

            // After the first check the period moves from 2 to 20 seconds.
            try
            {
                timer.Change(20000, 20000);
            }
            catch (ObjectDisposedException)
            {
            }
            _IsFirstTime = false;
        }

        /// <summary>
        /// Start the timer that will periodically check the network to see if there is internet connection.
        /// </summary>
        public void Start()
        {
            TimerCallback ObjCallback = CheckNetworkConnection;
            // First check runs 2 seconds after Start; calling Start twice leaves the earlier timer
            // running.
            _ThreadTimer = new Timer(ObjCallback, null, 2000, 2000);
        }


        /// <summary>
        /// Stop the timer that updates the internet connection status
        /// </summary>
        public void Stop()
        {
            if (_ThreadTimer != null)
            {
                _ThreadTimer.Dispose();
                _ThreadTimer = null;
            }
        }

        internal void InternetStatusChanged(bool isInternetConnected)
        {
            if(_StatusChangedHandler != null)
                _StatusChangedHandler(isInternetConnected);            
        }

        /// <summary>
        /// Event notification that the InternetStatus has changed.
        /// </summary>
        public event Handler_InternetStatusChanged OnInternetStatusChanged
        {
            add
            {
                // Locking on this serialises subscribers with any outside code that also locks
                // this instance.
                lock (this)
                {
                    _StatusChangedHandler += value;
                }
            }
            remove
            {
                lock (this)
                {
                    _StatusChangedHandler -= value;
                }
            }
        }

    }
}
