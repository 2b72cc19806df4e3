/*
 * Holds the name string for the updater's main workspace.
 */
namespace PC600.Updater.Constants
{
    public static class WorkspaceNames
    {
        public const string MainWorkspace = "wks:MainWorkspace";
    }
}
