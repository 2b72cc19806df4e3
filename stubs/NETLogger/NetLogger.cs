// Stand-in for NETLogger, written from the callers in this tree: Program calls
// NetLogger.Instance.Init(5050) (a UDP port), then Instance.WriteLine(string) sends each line as one
// UDP datagram to 127.0.0.1:port. Before Init, lines go nowhere. UpdateRequiredView logs through Log.Debug.
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace NETLogger
{
    public class NetLogger
    {
        private static readonly NetLogger m_instance = new NetLogger();
        private UdpClient m_client;
        private IPEndPoint m_target;

        public static NetLogger Instance
        {
            get { return m_instance; }
        }

        public void Init(int port)
        {
            m_target = new IPEndPoint(IPAddress.Loopback, port);
            m_client = new UdpClient();
        }

        public void WriteLine(string text)
        {
            if (m_client == null) return;
            byte[] data = Encoding.UTF8.GetBytes(text + "\r\n");
            lock (this) m_client.Send(data, data.Length, m_target);
        }
    }

    public static class Log
    {
        public static void Debug(string text)
        {
            NetLogger.Instance.WriteLine(text);
        }
    }
}
