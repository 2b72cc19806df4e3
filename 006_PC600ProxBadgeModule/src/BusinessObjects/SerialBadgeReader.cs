/*
 * Reads proximity badges from a serial port set up by the configuration service. Incoming bytes
 * are buffered and split into badge strings, either by a fixed digit count or by a delimiter byte.
 * Initialize builds the port and hooks its events, Enabled opens or closes it, and Deinitialize
 * releases it, so Initialize must run before Enabled is used. Each port read appends to a shared
 * byte buffer under its lock and, once a full badge may be present, sounds the buzzer and hands
 * parsing to the thread pool. Parsed badges are raised one per work item, serialized by a static
 * lock.
 */
using System;
using System.Collections.Generic;
using OpenNETCF.IoC;
using OpenNETCF.IO.Serial;
using PC600.Infrastructure.Services;
using System.Text;
using System.Threading;
using OpenNETCF;
using System.Linq;
using PC600.Infrastructure.Constants;
using System.Diagnostics;
using OpenNETCF.WindowsCE;

namespace PC600.ProxBadge.Module.BusinessObjects
{
    internal class SerialBadgeReader : IBadgeReader
    {
        /// <summary>
        /// Static, so event raising is serialized across every reader instance, not just this one.
        /// </summary>
        static readonly object UILock = new object();

        /// <summary>
        /// Backing delegate for BadgeDataReceived; checked for null before each raise.
        /// </summary>
        event EventHandler<GenericEventArgs<string>> BadgeDataReceivedEvent;
        public event EventHandler<GenericEventArgs<string>> BadgeDataReceived
        {
            add { BadgeDataReceivedEvent += value; }
            remove { BadgeDataReceivedEvent -= value; }
        }

        Port m_serialPort = null;
        /// <summary>
        /// Set only for a positive configured delimiter; used to split badges only when
        /// m_badgeDigits is null.
        /// </summary>
        char? m_delimiter = null;
        /// <summary>
        /// Set only for a positive configured digit count; when set it takes priority over the
        /// delimiter.
        /// </summary>
        int? m_badgeDigits = null;

        private ILogService LogService { get; set; }
        private IDeviceService DeviceService { get; set; }

        /// <summary>
        /// Bytes received but not yet parsed; also the lock object shared by the port handler and
        /// the parser.
        /// </summary>
        List<byte> Buffer = new List<byte>();

        public SerialBadgeReader(ILogService logService, IDeviceService deviceService)
        {
            DeviceService = deviceService;
        }

        public void Initialize()
        {
            // A repeated call closes and drops the existing port first, so it starts from a fresh
            // port.
            if (m_serialPort != null)
            {
                m_serialPort.Close();
                m_serialPort.Dispose();
                m_serialPort = null;
            }

            // Settings are read from the root work item's configuration service on every call, so
            // changes apply on the next Initialize.
            IConfigurationService configurationService = RootWorkItem.Services.Get<IConfigurationService>();
            var proxReaderConfiguration = configurationService.GetProxReaderConfiguration();
            
            var settings = new BasicPortSettings();
            settings.BaudRate = proxReaderConfiguration.BaudRate;
            settings.ByteSize = proxReaderConfiguration.ByteSize;
            settings.Parity = proxReaderConfiguration.Parity;
            settings.StopBits = proxReaderConfiguration.StopBits;

			if (proxReaderConfiguration.BadgeDigits > 0)
			{
                m_serialPort = new Port(proxReaderConfiguration.CommPort, settings, proxReaderConfiguration.BadgeDigits, proxReaderConfiguration.BadgeDigits);
			    m_badgeDigits = proxReaderConfiguration.BadgeDigits;
			}
			else
			{
				m_serialPort = new Port(proxReaderConfiguration.CommPort, settings);
			}

			// Zero or negative means no delimiter; without a digit count the delimiter ends each
			// badge.
			if (proxReaderConfiguration.Delimiter > 0)
			{
                m_delimiter = proxReaderConfiguration.Delimiter;
			}

			// Handlers are attached here, but the port is not opened; setting Enabled to true does
			// that.
			m_serialPort.OnError += new Port.CommErrorEvent(m_serialPort_OnError);
			m_serialPort.DataReceived += new Port.CommEvent(m_serialPort_DataReceived);
        }

        public void Deinitialize()
        {
            if (m_serialPort != null)
            {
                // Close is skipped on a port that was never opened or is already closed.
                if (m_serialPort.IsOpen)
                {
                    m_serialPort.Close();
                }
                m_serialPort.Dispose();
                m_serialPort = null;
            }
        }

        void m_serialPort_DataReceived()
        {
            lock (Buffer)
            {
                // Appending under the lock keeps the parser from removing bytes in the middle of
                // an append.
                Buffer.AddRange(m_serialPort.Input);

                // Triggers only when the buffer holds a whole multiple of the badge length, e.g.
                // 10 digits with 20 bytes queued fires once and yields two badges. Without
                // m_badgeDigits, a received delimiter triggers.
                if (m_badgeDigits.HasValue ? Buffer.Count % m_badgeDigits.Value == 0 : Buffer.Contains((byte)m_delimiter.Value))
                {
                    // Parsing runs off the port's callback thread; the buzzer below sounds as soon
                    // as the trigger fires, before any badge text is known.
                    ThreadPool.QueueUserWorkItem(ParseBadgeNumberFromQueue);
                    RaiseBadgeBytesReceived(String.Empty); //using String.Empty because we don't yet know what the badge number is.
                }
            }
        }

        void ProcessBadgeNumber(object o)
        {
            string badge = (string)o;
            lock (UILock)
            {
                if (!String.IsNullOrEmpty(badge))
                {
                    RaiseBadgeDataReceived(badge);
                }
            }
        }

        private void ParseBadgeNumberFromQueue(object o)
        {
            // One call drains every complete badge present, so a trigger that finds its bytes
            // already drained yields an empty list.
            List<string> badges = GetBadgesFromBuffer();

            foreach (var badge in badges)
            {
                // Each badge becomes its own work item, so when several arrive together this code
                // does not fix the order in which they are raised.
                ThreadPool.QueueUserWorkItem(ProcessBadgeNumber, badge);
            }
        }

        private List<string> GetBadgesFromBuffer()
        {
            List<string> badges = new List<string>();

            lock (Buffer)
            {
                if (m_badgeDigits.HasValue)
                {
                    // Worked case: 10 digits and 25 buffered bytes give 2 badges, from bytes 0-9
                    // and 10-19; RemoveRange drops 20 bytes and the last 5 wait for more input.
                    int numBadges = Buffer.Count / m_badgeDigits.Value;
                    for (int i = 0; i < numBadges; i++)
                    {
                        byte[] bytes = Buffer.Skip(i * m_badgeDigits.Value).Take(m_badgeDigits.Value).ToArray<byte>();
                        badges.Add(Encoding.ASCII.GetString(bytes, 0, bytes.Length));
                    }

                    Buffer.RemoveRange(0, numBadges * m_badgeDigits.Value);
                }
                else
                {
                    // Worked case with a delimiter of ';': the buffer '12 34;56' gives '12 34',
                    // removes 6 bytes including the delimiter, and leaves '56' for a later pass.
                    int end;
                    while ((end = Buffer.IndexOf((byte)m_delimiter.Value)) >= 0)
                    {
                        badges.Add(Encoding.ASCII.GetString(Buffer.ToArray(), 0, end).Trim());
                        Buffer.RemoveRange(0, end + 1);
                    }
                }
            }
            return badges;
        }

        void RaiseBadgeDataReceived(string badge)
        {
            if (BadgeDataReceivedEvent != null)
            {
                BadgeDataReceivedEvent(this, new GenericEventArgs<string>(badge));
            }
        }

        void RaiseBadgeBytesReceived(string badge)
        {
            // Plays the device buzzer; the badge argument is not used.
            if (DeviceService != null)
            {
                DeviceService.PlayBadgeBuzzer();
            }
        }

        void m_serialPort_OnError(string Description)
        {
            // Breaks into an attached debugger except on platforms whose name contains PocketPC,
            // then logs the description if a log service is present.
            if (Debugger.IsAttached && !DeviceManagement.PlatformName.Contains("PocketPC"))
            {
                Debugger.Break();
            }

            if (LogService != null)
            {
                LogService.Log(LogZone.App, "Badge reader serial port error: " + Description);
            }
        }

        public bool Enabled
        {
            get
            {
                // Reads and writes go straight to the port, which exists only after Initialize and
                // before Deinitialize.
                return m_serialPort.IsOpen;
            }
            set
            {
                if (value)
                {
                    m_serialPort.Open();
                }
                else
                {
                    m_serialPort.Close();
                }
            }
        }
    }
}
