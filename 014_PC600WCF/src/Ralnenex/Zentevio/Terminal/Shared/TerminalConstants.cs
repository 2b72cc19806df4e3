/*
 * Holds constant header names and a namespace string in one static class, so callers share the
 * same spellings.
 */
namespace Ralnenex.Zentevio.Terminal.Shared
{
    public static class TerminalConstants
    {
        public const string CompanyIdHeader = "CompanyId";
        public const string SerialNumberHeader = "SerialNumber";
        public const string TerminalTypeHeader = "IsTerminal";

        public const string SerialNumberNamespace = "http://www.timeclock.example/terminal";
    }
}
