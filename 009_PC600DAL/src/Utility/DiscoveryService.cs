/*
 * Start binds the receive socket and hands that same client to a background thread that loops on
 * Receive. Stop closes the socket, which makes the blocked Receive throw, and the thread exits
 * through one of the two catches. Each reply reads the system info again from the IoC data
 * service, so a changed serial number is sent without a restart.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using OpenNETCF.IoC;
using PC600.Infrastructure.Services;

namespace PC600.Utility
{
    /// <summary>
    /// LAN discovery: listens for datagrams on UDP 9000 and answers each sender on UDP 9001 with
    /// the terminal's serial number (SystemInfo.DeviceSerialNumber).
    /// </summary>
    public class DiscoveryService
    {
        private const int UDP_RX_PORT = 9000;
        private const int UDP_TX_PORT = 9001;
        private UdpClient m_client;

        public void Start()
        {
            var client = m_client = new UdpClient(UDP_RX_PORT) { EnableBroadcast = true };
            // IsBackground lets the process exit while this thread is still blocked in Receive.
            new Thread(() => Listen(client)) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            if (m_client != null) m_client.Close();
            m_client = null;
        }

        private void Listen(UdpClient client)
        {
            try
            {
                while (true)
                {
                    // Receive fills in the sender's address. The payload itself is ignored, so any
                    // datagram gets a reply.
                    var sender = new IPEndPoint(IPAddress.Any, 0);
                    client.Receive(ref sender);

                    var info = RootWorkItem.Services.Get<IDataService>().GetSystemInfo();
                    // With no system info the reply is a zero-length datagram.
                    byte[] reply = Encoding.UTF8.GetBytes(info == null ? string.Empty : info.DeviceSerialNumber);
                    client.Send(reply, reply.Length, new IPEndPoint(sender.Address, UDP_TX_PORT));
                }
            }
            catch (ObjectDisposedException) { }
            catch (SocketException) { }
        }
    }
}
