/*
 * Logging categories as uint bit flags, so one log mask can combine several zones and test each
 * with a bitwise AND.
 */
using System;

namespace PC600.Infrastructure.Constants
{
    [Flags]
    public enum LogZone : uint
    {
        Info = 0x00000001,
        Warning = 0x00000002,
        Error = 0x00000004,
        ERROR = Error,
        Warn = Warning,
        Fatal = 0x00000008,
        App = 0x00000040,
        WCF = 0x00000010,
        UI = 0x00000020,
        Payloads = 0x00000100,
        ProductionData = 0x00000200,
        Analytics = 0x00000400,
        Comm = 0x00000800,
        Channel2 = 0x00001000,
        OutputFramework = 0x00002000,
        StatusReporting = 0x00004000,
        /// <summary>
        /// Combines two bits: StatusReporting | Error = 0x4000 | 0x4 = 0x4004.
        /// </summary>
        StatusReportingError = StatusReporting | Error,
        ExceptionHandled = 0x00008000,
        CommunicationHigh = 0x00010000,
        DataExceptions = 0x00020000,
        Debug = 0x10000000,
        Release = 0x20000000,
        /// <summary>
        /// All sets every one of the 32 bits, so it matches every zone.
        /// </summary>
        All = 0xFFFFFFFF
    }
}
