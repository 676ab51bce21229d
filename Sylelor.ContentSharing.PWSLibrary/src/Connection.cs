/*
 * Pairs one socket with a flag marking whether it is the main connection, so callers can test
 * whether it is still connected and close it.
 */
using System.Net.Sockets;

namespace Sylelor.ContentSharing.PWSLibrary
{
    internal class Connection
    {
        private bool isMain;
        private Socket sock;

        public Socket ZaprSocket
        {
            set { sock = value; }
            get { return sock; }
        }

        public bool IsMainConnection
        {
            get { return isMain; }
            set { isMain = value; }
        }

        public bool IsDead()
        {
            // Throws if no socket is held; the result is only !Connected, so it reports the state
            // seen by the last socket operation.
            return !(sock.Connected);
        }

        internal Connection(Socket newSocket, bool isMainConn)
        {
            sock = newSocket;
            isMain = isMainConn;
        }


        public void CloseSocket()
        {
            // A null socket is skipped, and a SocketException from Close is swallowed so closing
            // never raises that error.
            try
            {
                if (sock != null)
                {
                    sock.Close();
                }
            }
            catch (System.Net.Sockets.SocketException)
            {
            }
        }
    }
}
