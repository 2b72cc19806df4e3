/*
 * Const workspace keys, each prefixed "workspace:", for the main, header and menu areas.
 */
namespace PC600.Infrastructure.Constants
{
    public static class WorkspaceNames
    {
        public const string MainWorkspace = @"workspace:Main";
        public const string HeaderWorkspace = @"workspace:Header";
        public const string MenuWorkspace = @"workspace:Menu";
    }
}
