// Stand-in for OpenNETCF.IO.Serial (the serial port library the badge reader uses), written from the callers
// in this tree, over System.IO.Ports.SerialPort. The port name may be a device path such as /dev/pts/3; Mono's
// SerialPort cannot open a pty (its modem-line ioctls fail), so a device path it refuses is read as a file.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Threading;

namespace OpenNETCF.IO.Serial
{
    public enum BaudRates
    {
        CBR_110 = 110, CBR_300 = 300, CBR_600 = 600, CBR_1200 = 1200, CBR_2400 = 2400, CBR_4800 = 4800,
        CBR_9600 = 9600, CBR_14400 = 14400, CBR_19200 = 19200, CBR_38400 = 38400, CBR_56000 = 56000,
        CBR_57600 = 57600, CBR_115200 = 115200, CBR_128000 = 128000, CBR_256000 = 256000
    }

    public enum Parity { none = 0, odd = 1, even = 2, mark = 3, space = 4 }

    public enum StopBits { one = 0, onePointFive = 1, two = 2 }

    public class BasicPortSettings
    {
        public BaudRates BaudRate = BaudRates.CBR_19200;
        public byte ByteSize = 8;
        public Parity Parity = Parity.none;
        public StopBits StopBits = StopBits.one;
    }

    public class Port : IDisposable
    {
        public delegate void CommEvent();
        public delegate void CommErrorEvent(string Description);

        public event CommEvent DataReceived;
        public event CommErrorEvent OnError;

        private readonly string m_name;
        private readonly BasicPortSettings m_settings;
        private readonly int m_rxBufferSize;
        private readonly List<byte> m_rx = new List<byte>();
        private SerialPort m_port;
        private Stream m_stream;
        private Thread m_reader;

        public Port(string PortName, BasicPortSettings InitialSettings) : this(PortName, InitialSettings, 2048, 2048) { }

        public Port(string PortName, BasicPortSettings InitialSettings, int RxBufferSize, int TxBufferSize)
        {
            // CE names ports "COM1:"
            m_name = PortName.TrimEnd(':');
            m_settings = InitialSettings;
            // TxBufferSize is ignored in this stub, while the library's port uses it to size the
            // transmit queue.
            m_rxBufferSize = Math.Max(RxBufferSize, 1);
        }

        public bool IsOpen
        {
            get { return m_stream != null; }
        }

        public bool Open()
        {
            if (IsOpen) return true;
            var stopBits = m_settings.StopBits == StopBits.two ? System.IO.Ports.StopBits.Two
                : m_settings.StopBits == StopBits.onePointFive ? System.IO.Ports.StopBits.OnePointFive : System.IO.Ports.StopBits.One;
            m_port = new SerialPort(m_name, (int)m_settings.BaudRate, (System.IO.Ports.Parity)(int)m_settings.Parity, m_settings.ByteSize, stopBits);
            m_port.ReadTimeout = 200;
            try
            {
                m_port.Open();
                m_stream = m_port.BaseStream;
            }
            catch (IOException) when (m_name.StartsWith("/"))
            {
                m_port = null;
                m_stream = new FileStream(m_name, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            }
            catch (Exception ex)
            {
                m_port = null;
                RaiseError(ex.Message);
                return false;
            }
            m_reader = new Thread(ReadProc) { IsBackground = true, Name = "Port " + m_name };
            m_reader.Start(m_stream);
            return true;
        }

        public bool Close()
        {
            SerialPort port = m_port;
            Stream stream = m_stream;
            m_port = null;
            m_stream = null;
            if (stream == null) return false;
            if (port != null) port.Close(); else stream.Close();
            return true;
        }

        // all bytes received since the last read
        public byte[] Input
        {
            get
            {
                lock (m_rx)
                {
                    byte[] data = m_rx.ToArray();
                    m_rx.Clear();
                    return data;
                }
            }
        }

        private void ReadProc(object o)
        {
            Stream port = (Stream)o;
            byte[] buffer = new byte[m_rxBufferSize];
            while (port == m_stream)
            {
                int n;
                try
                {
                    n = port.Read(buffer, 0, buffer.Length);
                }
                catch (TimeoutException)
                {
                    continue;
                }
                catch (Exception ex)
                {
                    if (port == m_stream) RaiseError(ex.Message);
                    return;
                }
                if (n <= 0) continue;
                if (port != m_stream) return; // closed meanwhile: a closed port raises nothing
                lock (m_rx)
                {
                    for (int i = 0; i < n; i++) m_rx.Add(buffer[i]);
                }
                var handler = DataReceived;
                if (handler != null) handler();
            }
        }

        private void RaiseError(string description)
        {
            var handler = OnError;
            if (handler != null) handler(description);
        }

        public void Dispose()
        {
            Close();
        }
    }
}
