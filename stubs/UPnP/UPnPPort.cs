// Stand-in for the UPnP port mapping on the user's router, a device that this machine lacks. The
// answer is the local port to listen on: the port kept in the settings (ZaprSettings.PortNumber),
// or, when none is kept yet or it is taken, a free one, which is then kept there.
using System;
using System.Net;
using System.Net.Sockets;
using Sylelor.ContentSharing.Common;
using Sylelor.ContentSharing.Common.Objects;

namespace Sylelor.ContentSharing.Networking.UPnP
{
    public class UPnPPort
    {
        private readonly ObjectIPInfo _IPInfo;

        public UPnPPort(ObjectIPInfo ipInfo)
        {
            _IPInfo = ipInfo;
        }

        /// <summary>
        /// The port to listen on, or -1 when none can be had.
        /// </summary>
        public int GetUPnPPort()
        {
            ZaprSettings settings = ZaprSettings.GetInstance();
            if (settings != null && settings.PortNumber > 0)
            {
                return settings.PortNumber;
            }
            return RenewPort(settings);
        }

        /// <summary>
        /// Maps a new port, as after the kept one turned out to be taken.
        /// </summary>
        public void RenewUPnP()
        {
            RenewPort(ZaprSettings.GetInstance());
        }

        private static int RenewPort(ZaprSettings settings)
        {
            try
            {
                TcpListener probe = new TcpListener(IPAddress.Any, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                if (settings != null)
                {
                    settings.PortNumber = port;
                }
                return port;
            }
            catch (Exception)
            {
                return -1;
            }
        }
    }
}
