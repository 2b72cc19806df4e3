using OpenNETCF.IO.Serial;
using PC600.Infrastructure.Constants;

namespace PC600.Infrastructure.BusinessEntities
{
    /// <summary>
    /// Configuration settings for the Prox Reader to be used with each client application.
    /// </summary>
    public interface IProxReaderConfiguration
    {
        /// <summary>
        /// Serial port settings for the badge reader; all values are read-only.
        /// </summary>
        string CommPort { get; }

        BaudRates BaudRate { get; }

        Parity Parity { get; }

        StopBits StopBits { get; }

        byte ByteSize { get; }

        /// <summary>
        /// Marks where one badge read ends in the serial stream.
        /// </summary>
        char Delimiter { get; }

        /// <summary>
        /// The number of digits taken from each badge read.
        /// </summary>
        int BadgeDigits { get; }
    }
}
