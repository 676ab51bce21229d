using System;
using System.Text;

using System.Net.Sockets;

namespace EvteNix.Classes.PWS
{
    /// <summary>
    /// A class for sending a message to rcs to check whether the other party has also online.
    /// If he is online, then we shows his mug too ;)
    /// </summary>
    public class PingContactByRCS
    {
        #region Constructor
        public PingContactByRCS()
        {

        }
        #endregion

        #region pingContact

        /// <summary>
        /// This method shows whether the other party is online, (exactly, its rcs' situation is pinged)
        /// </summary>
        /// <param name="ps">peer share</param>
        /// <param name="ContactRcsIp">his/her ip adress, optionally followed by a port</param>
        /// <returns></returns>
        public bool pingContact(String ps, string ContactRcsIp)
        {
            bool contactState = false;

            byte[] data = new byte[256];

            System.Net.Sockets.Socket con = null;

            try
            {
                // Strips a trailing ":port" so IPAddress.Parse accepts the string; the given port
                // is ignored and 80 is always used. An IPv6 literal would be cut at its first
                // colon and then fail to parse, reporting offline.
                if (ContactRcsIp.IndexOf(":") > 0)
                {
                    ContactRcsIp = ContactRcsIp.Substring(0, ContactRcsIp.IndexOf(":"));
                }


                System.Net.IPAddress ipAdd = System.Net.IPAddress.Parse(ContactRcsIp);
                System.Net.IPEndPoint remoteEP = new System.Net.IPEndPoint(ipAdd, 80);
                con = new Socket(System.Net.Sockets.AddressFamily.InterNetwork, SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
                // Sends are bounded at 100 ms and receives at the ping timeout; Connect has no
                // timeout set here and can block the caller.
                con.SetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.SendTimeout, 100);
                con.SetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.ReceiveTimeout, Sylelor.ContentSharing.Common.Library.PINGTimeOut);
                con.Connect(remoteEP);
                // The request is null-terminated, e.g. share "abc" is sent as "ZAPRGET abc\0".
                byte[] sendData = System.Text.UTF8Encoding.UTF8.GetBytes("ZAPRGET " + ps + "\0");
                con.Send(sendData);
                System.Threading.Thread.Sleep(100);    // Giving some time to other party for treating.
                // Reads one chunk of at most 256 bytes.
                int receivedDataSize = con.Receive(data, SocketFlags.None);
                String receivedS = UTF8Encoding.UTF8.GetString(data, 0, receivedDataSize);

                // Any reply containing this marker counts as online; a connect failure, timeout,
                // parse error or partial reply falls through as offline.
                if (receivedS.Contains("ZINGREPLY"))
                {
                    contactState = true;
                }
                con.Close();

            }
            catch (Exception)
            {
                contactState = false;
            }
            finally
            {
                // Closing here covers the exception paths too.
                if (con != null)
                {
                    con.Close();
                }
            }

            return contactState;
            
        }



        #endregion

    }
}
