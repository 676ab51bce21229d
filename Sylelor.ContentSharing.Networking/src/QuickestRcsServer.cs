using System;
using System.Net.Sockets;

namespace Sylelor.ContentSharing.Networking
{
    /// <summary>
    /// Probes an RCS relay: it answers when a TCP connection to its port opens in time. The
    /// callers race PingHost on several relays and take the one that answers first.
    /// </summary>
    public class QuickestRcsServer
    {
        /// <summary>The port the relays listen on (as PWSServerHost and PWSCommands use).</summary>
        public const int RcsPort = 80;

        private const int PingTimeout = 3000;
        private const int PatientTimeout = 10000;

        private readonly string _address;

        public QuickestRcsServer()
        {
        }

        public QuickestRcsServer(string address)
        {
            _address = address;
        }

        /// <summary>
        /// Whether the relay given to the constructor answers; patient waits longer for it.
        /// </summary>
        public bool isRCSAlive(bool patient)
        {
            return Answers(_address, patient ? PatientTimeout : PingTimeout);
        }

        /// <summary>
        /// One probe of a relay, returning when it answered or the wait ran out.
        /// </summary>
        public bool PingHost(string address)
        {
            return Answers(address, PingTimeout);
        }

        private static bool Answers(string address, int timeout)
        {
            if (string.IsNullOrEmpty(address)) return false;
            string host = address.Trim();
            int port = RcsPort;
            int colon = host.LastIndexOf(':');
            if (colon > 0 && int.TryParse(host.Substring(colon + 1), out port))
            {
                host = host.Substring(0, colon);
            }
            else
            {
                port = RcsPort;
            }
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    IAsyncResult ar = client.BeginConnect(host, port, null, null);
                    if (!ar.AsyncWaitHandle.WaitOne(timeout)) return false;
                    client.EndConnect(ar);
                    return client.Connected;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
