/*
 * Collects IPv4 details of the machine's active network adapters and decides whether the adapter
 * now in use differs from one recorded earlier. The constructor that takes a previous ObjectIPInfo
 * does this work: it gathers every qualifying adapter through GetIPAddresses and compares them
 * with the earlier record to set IsNetworkInterfaceChanged. GetIPAddress applies the same adapter
 * filter but returns only the fastest match, which a caller can keep and pass to a later
 * constructor call. An asynchronous ping path and wininet imports give further connectivity
 * checks. Exceptions are written to TraceLog and become null or false results.
 */
using System;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Net.Sockets;
using Sylelor.ContentSharing.Common.Objects;
using Sylelor.ContentSharing.Common;
using System.Collections;

namespace EvteNix.Classes.Networking
{
    public class NetworkInformationCatcher
    {
        /// <summary>
        /// The constructor skips all work while this is false. The ping completion handler and the
        /// failure path of CheckHostReachable both set it back to true.
        /// </summary>
        private bool _IsPingFinished = true; // false:Running ---- true: Finish

        #region Properties Declaration

        #region IsInternetConnected Property

        private bool _IsInternetConnected;

        public bool IsInternetConnected
        {
            get { return _IsInternetConnected; }
            set { _IsInternetConnected = value; }
        }

        #endregion // end: IsInternetConnected Property

        #region IsNetworkInterfaceChanged Property

        private bool _IsNetworkInterfaceChanged;

        public bool IsNetworkInterfaceChanged
        {
            get { return _IsNetworkInterfaceChanged; }
            set { _IsNetworkInterfaceChanged = value; }
        }

        #endregion // end: IsNetworkInterfaceChanged Property

        #endregion // end: Properties Declaration

        #region Constructors

        public NetworkInformationCatcher()
        {
        }

        #endregion // end: Constructors

        /// <summary>
        /// Returns true unconditionally, so GetIPAddress and the constructor always go on to
        /// enumerate adapters.
        /// </summary>
        public bool GetInternetConnectionStatus()
        {
            return true;
        }

        /// <summary>
        /// Returns the qualifying adapter with the highest Speed. Example: adapters at 100000000
        /// and 1000000000 bits per second give the second. Because the comparison is strictly
        /// greater, a tie keeps the adapter enumerated first.
        /// </summary>
        public ObjectIPInfo GetIPAddress()
        {
            ObjectIPInfo result = null;
            try
            {
                result = null;

                if (GetInternetConnectionStatus())
                {
                    NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();
                    foreach (NetworkInterface adapter in adapters)
                    {
                        if (adapter.OperationalStatus == OperationalStatus.Up)
                        {
                            bool useThis = true;
                            ObjectIPInfo ipInfo = new ObjectIPInfo();

                            // An empty physical address disqualifies the adapter, but the scan
                            // goes on, so its other fields may still be filled.
                            if (adapter.GetPhysicalAddress() == null || adapter.GetPhysicalAddress().ToString().Length == 0) useThis = false;
                            else ipInfo.MACAddress = adapter.GetPhysicalAddress().ToString();

                            // Any gateway entry with an empty address disqualifies the adapter.
                            // Non-IPv4 gateways are skipped, and among IPv4 gateways the last one
                            // wins. With no IPv4 gateway, GateWay stays null and the check below
                            // fails.
                            foreach (GatewayIPAddressInformation gatewayip in adapter.GetIPProperties().GatewayAddresses)
                            {
                                if (gatewayip.Address == null || gatewayip.Address.ToString().Length == 0) useThis = false;
                                else if (gatewayip.Address.AddressFamily == AddressFamily.InterNetwork)
                                    ipInfo.GateWay = gatewayip.Address.ToString();
                            }

                            foreach (UnicastIPAddressInformation ip in adapter.GetIPProperties().UnicastAddresses)
                            {
                                // Any unicast entry without an address or IPv4 mask disqualifies
                                // the adapter. IPAddress and Mask are set together from the last
                                // IPv4 entry, so they always come from the same entry.
                                if (ip.Address == null || ip.Address.ToString().Length == 0 || ip.IPv4Mask == null || ip.IPv4Mask.ToString().Length == 0)
                                    useThis = false;
                                else if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
                                {
                                    ipInfo.IPAddress = ip.Address.ToString();
                                    ipInfo.Mask = ip.IPv4Mask.ToString();
                                }
                            }
                            ipInfo.Speed = adapter.Speed;

                            // All four string fields must be set. Speed only ranks the candidates
                            // and is never used to filter them.
                            if (useThis && ipInfo.GateWay != null && ipInfo.IPAddress != null && ipInfo.MACAddress != null && ipInfo.Mask != null)
                            {
                                if (result == null) result = ipInfo;
                                else
                                {
                                    if (ipInfo.Speed > result.Speed) result = ipInfo;
                                }
                            }
                        }
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                // Returning null here looks the same to callers as finding no qualifying adapter.
                TraceLog.WriteToExceptionLog("ConnectionChecker-GetIPAddress:" + ex.Message);
                return null;
            }
        }

        

        /// <summary>
        /// Leaves both flags false if it returns early or throws. A null previousIPInfo always
        /// counts as a change.
        /// </summary>
        public NetworkInformationCatcher(ObjectIPInfo previousIPInfo)
        {
            try
            {
                if (!_IsPingFinished) return;

                if (GetInternetConnectionStatus())
                {
                    _IsInternetConnected = true;
                    // May be null when nothing qualifies or enumeration failed, and
                    // CheckNetworkInterfaceSwitch then reports a change.
                    ArrayList ipAddresses = GetIPAddresses();

                    if (previousIPInfo == null) _IsNetworkInterfaceChanged = true;
                    else
                    {
                        _IsNetworkInterfaceChanged = CheckNetworkInterfaceSwitch(previousIPInfo, ipAddresses);
                    }
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("ConnectionChecker-ConnectionChecker:" + ex.Message);
            }
        }

        /// <summary>
        /// Starts a ping with a 10000 ms timeout and returns at once. The outcome arrives later in
        /// m_Ping_PingCompleted. A synchronous failure marks the connection down and the ping
        /// finished.
        /// </summary>
        private void CheckHostReachable()
        {
            try
            {
                string pingUri = "server.example";
                m_Ping = new Ping();
                m_Ping.PingCompleted += new PingCompletedEventHandler(m_Ping_PingCompleted);
                m_Ping.SendAsync(pingUri, 10000, null);
            }
            catch
            {
                _IsInternetConnected = false;
                _IsPingFinished = true;
            }
        }

        /// <summary>
        /// Static, so it is shared by all instances. Each CheckHostReachable call replaces it and
        /// attaches this instance's handler to the new Ping.
        /// </summary>
        private static Ping m_Ping;
        private void m_Ping_PingCompleted(object sender, PingCompletedEventArgs e)
        {
            // Any error or non-Success status, such as TimedOut after the 10-second limit, counts
            // as disconnected.
            if (e.Error == null && e.Reply.Status == IPStatus.Success) _IsInternetConnected = true;
            else _IsInternetConnected = false;
            _IsPingFinished = true;
        }

        /// <summary>
        /// Returns false as soon as one current adapter matches the previous record on gateway,
        /// address, MAC and mask; Speed is ignored. A null list or no match returns true. An
        /// exception returns false, which reads as unchanged.
        /// </summary>
        private bool CheckNetworkInterfaceSwitch(ObjectIPInfo previousIPInfo, ArrayList iPAddresses)
        {
            try
            {
                bool networkInterfaceSwitch = true;
                if (iPAddresses != null)
                {
                    foreach (ObjectIPInfo ip in iPAddresses)
                    {
                        if (ip.GateWay == previousIPInfo.GateWay && ip.IPAddress == previousIPInfo.IPAddress
                            && ip.MACAddress == previousIPInfo.MACAddress && ip.Mask == previousIPInfo.Mask)
                        {
                            networkInterfaceSwitch = false;
                            break;
                        }
                    }
                }

                return networkInterfaceSwitch;
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("ConnectionChecker-CheckNetworkInterfaceSwitch:" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Like GetIPAddress but keeps every qualifying adapter with no speed ranking; only the last
        /// IPv4 gateway and address are stored. Returns null rather
        /// than an empty list when none qualifies.
        /// </summary>
        private ArrayList GetIPAddresses()
        {
            try
            {
                ArrayList result = null;

                NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();
                foreach (NetworkInterface adapter in adapters)
                {
                    if (adapter.OperationalStatus == OperationalStatus.Up)
                    {
                        bool useThis = true;
                        ObjectIPInfo ipInfo = new ObjectIPInfo();

                        if (adapter.GetPhysicalAddress() == null || adapter.GetPhysicalAddress().ToString().Length == 0) useThis = false;
                        else ipInfo.MACAddress = adapter.GetPhysicalAddress().ToString();

                        foreach (GatewayIPAddressInformation gatewayip in adapter.GetIPProperties().GatewayAddresses)
                        {
                            if (gatewayip.Address == null || gatewayip.Address.ToString().Length == 0) useThis = false;
                            else if (gatewayip.Address.AddressFamily == AddressFamily.InterNetwork)
                                ipInfo.GateWay = gatewayip.Address.ToString();
                        }

                        foreach (UnicastIPAddressInformation ip in adapter.GetIPProperties().UnicastAddresses)
                        {
                            if (ip.Address == null || ip.Address.ToString().Length == 0 || ip.IPv4Mask == null || ip.IPv4Mask.ToString().Length == 0)
                                useThis = false;
                            else if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
                            {
                                ipInfo.IPAddress = ip.Address.ToString();
                                ipInfo.Mask = ip.IPv4Mask.ToString();
                            }
                        }

                        ipInfo.Speed = adapter.Speed;
                        if (useThis && ipInfo.GateWay != null && ipInfo.IPAddress != null && ipInfo.MACAddress != null && ipInfo.Mask != null)
                        {
                            if (result == null) result = new ArrayList();
                            result.Add(ipInfo);
                        }
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                // A null return makes the constructor report an interface change, because
                // CheckNetworkInterfaceSwitch treats a null list as no match.
                TraceLog.WriteToExceptionLog("ConnectionChecker-GetIPAddresses:" + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Signature for a wininet status callback, used both by InternetSetStatusCallback and by
        /// the static CallBack field.
        /// </summary>
        public delegate bool CallBackDelegate(int hinternet, IntPtr dwcontext,
                            int dwstatus, IntPtr lpv, int dwstatuslength);

        [DllImport("wininet.dll",
                             CallingConvention = CallingConvention.Cdecl)]

        public static extern CallBackDelegate InternetSetStatusCallback
                              (int hInternet, CallBackDelegate del);

        [DllImport("wininet.dll", EntryPoint = "InternetGetConnectedState")]
        private extern static bool InternetGetConnectedState(out int connectionDescription, int reservedValue);

        /// <summary>
        /// Discards the connection-description flags from InternetGetConnectedState and returns
        /// only its boolean result.
        /// </summary>
        public static bool IsIConnected()
        {
            int Desc = 0;
            bool state = InternetGetConnectedState(out Desc, 0);

            return state;
        }

        /// <summary>
        /// Matches CallBackDelegate so it can be wrapped in one. It ignores every argument and
        /// returns true.
        /// </summary>
        public static bool CallBackFunction(int hinternet, IntPtr dwcontext, int dwstatus,
                                      IntPtr lpv, int dwstatuslength)
        {
            return true;
        }

        public static NetworkInformationCatcher.CallBackDelegate CallBack;
    }
}
