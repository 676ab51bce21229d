using System;
using System.Text;
using System.Net;
using System.Net.Sockets;
using Sylelor.ContentSharing.Common;

namespace Sylelor.ContentSharing.PWSLibrary
{
    public class RequestGenerator
    {
        int port;
        int sendTimeOut;
        string contactIPAddress = "";
        string ZINGdata = "ZAPRGET ";

        public RequestGenerator(string IPAddress, string requestParam, int timeOut)
        {
            try
            {
                if (IPAddress.IndexOf("http://") > -1)
                {
                    IPAddress = IPAddress.Substring(IPAddress.IndexOf(":") + 3);
                }

                contactIPAddress = (IPAddress.IndexOf(":") > -1) ? IPAddress.Substring(0, IPAddress.LastIndexOf(":")) : IPAddress;

                if (PWSServerHost.RCSList.IndexOf(contactIPAddress) > -1) //if it's RCS, don't use the return ip address port
                {
                    port = PWSCommands.RCSSmsPort;
                }
                else
                {
                    port = Convert.ToInt32(IPAddress.Replace("/", "").Substring(IPAddress.LastIndexOf(":") + 1));
                }

                ZINGdata += requestParam + "\0";
                sendTimeOut = timeOut;
            }
            catch (Exception err)
            {
                // A parse failure is logged and leaves the fields set so far; an empty host then
                // makes SendSms return without sending.
                TraceLog.WriteForPWS("RequestGenerator-RequestGenerator:" + err.ToString());
            }
        }

        public void SendSms()
        {
            TcpClient client = null;
            NetworkStream netstrm = null;
            IPAddress ip = null;
            Int16 numOfTries = 0;

            if (contactIPAddress == null || contactIPAddress.Trim().Equals(""))
            {
                return;
            }

            byte[] req = System.Text.Encoding.UTF8.GetBytes(ZINGdata);
            // A failed attempt is retried, up to three attempts in all; a successful write leaves
            // the loop through break.
            do
            {
                numOfTries++;
                try
                {
                    ip = IPAddress.Parse(contactIPAddress);
                    IPEndPoint ep = new IPEndPoint(ip, port);

                    client = new TcpClient();
                    // Lingers one second on close, so queued bytes get a chance to go out before
                    // the socket is released.
                    LingerOption lo = new LingerOption(true, 1);
                    client.LingerState = lo;

                    client.SendTimeout = sendTimeOut;
                    client.Connect(ep);

                    netstrm = client.GetStream();
                    netstrm.Write(req, 0, req.Length);
                    netstrm.Close();

                }
                catch (Exception)
                {
                    continue;
                }
                break;
            } while (numOfTries < 3);

            if (netstrm != null)
            {
                netstrm.Close();
            }
        }
    }

    class ClientMsgTooLongException : Exception
    {
        public ClientMsgTooLongException(string str)
            : base(str)
        {
        }
    }

    class MsgInvalidFormatException : Exception
    {
        string pText = "";
        public MsgInvalidFormatException(string str)
        {
            pText = str;
        }

        public override string ToString()
        {
            return pText;
        }
    }
}
