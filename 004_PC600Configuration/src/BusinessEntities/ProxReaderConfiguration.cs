/*
 * Holds serial settings for the badge reader and fills them from an XML configuration section. The
 * constructor sets defaults. Create starts from a fresh defaulted instance and applies each
 * recognised child element in document order. Names match case-insensitively. Every parse failure
 * is swallowed and keeps the current value. ConfigurationService fetches it under "ProxReader" on
 * every call.
 */
using System;
using OpenNETCF.Configuration;
using System.Xml;
using OpenNETCF.IO;
using PC600.Infrastructure.BusinessEntities;
using OpenNETCF.IO.Serial;

namespace PC600.Configuration.BusinessEntities
{
    class ProxReaderConfiguration : IProxReaderConfiguration, IConfigurationSectionHandler
    {
        // SerialPort properties
        public string CommPort { get; private set; }
        public BaudRates BaudRate { get; private set; }
        public Parity Parity { get; private set; }
        public StopBits StopBits { get; private set; }
        public byte ByteSize { get; private set; }

        public char Delimiter { get; private set; }

        public int BadgeDigits { get; private set; }

        public ProxReaderConfiguration()
        {
            CommPort = "COM1:";
            BaudRate = BaudRates.CBR_9600;
            Parity = Parity.none;
            StopBits = StopBits.one;
            // Defaults are COM1, 9600 baud, no parity, one stop bit and 8 data bits. Messages are
            // delimited by carriage return, and the badge length is fixed at 0.
            ByteSize = 8;

            Delimiter = '\r';
            BadgeDigits = 0;
        }

        public object Create(object parent, object configContext, XmlNode section)
        {
            PC600.Configuration.BusinessEntities.ProxReaderConfiguration proxReaderConfiguration =
                new PC600.Configuration.BusinessEntities.ProxReaderConfiguration();

            foreach (XmlNode element in section.ChildNodes)
            {
                switch (element.Name.ToLower())
                {
                    case "commport":
                        try { proxReaderConfiguration.CommPort = element.InnerText; }
                        catch { }
                        break;
                    case "baudrate":
                        // The number is cast straight to the enum, so it must equal a member's
                        // underlying value to be meaningful; an unmatched number is still stored.
                        try { proxReaderConfiguration.BaudRate = (BaudRates)Int32.Parse(element.InnerText); }
                        catch { }
                        break;
                    case "parity":
                        // Matched by enum member name ignoring case, so "None" and "none" both
                        // give Parity.none; StopBits is parsed the same way.
                        try { proxReaderConfiguration.Parity = (Parity)Enum.Parse(typeof(Parity), element.InnerText, true); }
                        catch { }
                        break;
                    case "stopbits":
                        try { proxReaderConfiguration.StopBits = (StopBits)Enum.Parse(typeof(StopBits), element.InnerText, true); }
                        catch { }
                        break;
                    case "bytesize":
                        // Values outside 0 to 255 fail to parse and leave the current byte size.
                        try { proxReaderConfiguration.ByteSize = byte.Parse(element.InnerText); }
                        catch {}
                        break;
                    case "delimiter":
                        try
                        {
                            // A "0x" prefix means hexadecimal and anything else means decimal:
                            // "0x0D" and "13" both give '\r'. The int-to-char cast keeps only the
                            // low 16 bits.
                            if (element.InnerText.StartsWith("0x",StringComparison.InvariantCultureIgnoreCase))
                            {
                                proxReaderConfiguration.Delimiter = (char)Int32.Parse(element.InnerText.Substring(2), System.Globalization.NumberStyles.HexNumber);
                            }
                            else
                            {
                                proxReaderConfiguration.Delimiter = (char)Int32.Parse(element.InnerText);
                            }
                        }
                        catch { }
                        break;
                    case "badgedigits":
                        try
                        {
                            proxReaderConfiguration.BadgeDigits = Int32.Parse(element.InnerText);
                            // Setting a badge length also clears the delimiter to '\0'. A
                            // delimiter element that comes later in the section replaces that '\0'
                            // again.
                            proxReaderConfiguration.Delimiter = '\0';
                        }
                        catch { }
                        break;
                }
            }

            return proxReaderConfiguration;
        }
    }
}
