/*
 * Enum naming each step of a connection test, plus a value that stops testing.
 */
namespace PC600.Infrastructure.Shared.Support
{
    public enum TestConnectionStep
    {
        Connectivity,
        GoogleDns,
        GooglePing,
        PCODns,
        PCOPortPing,
        PCOIsAvailable,
        TerminalExists,
        StopTesting
    }

}
