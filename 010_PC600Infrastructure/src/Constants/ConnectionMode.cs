/*
 * Modes Passive 0, Active 1 and Inactive 2; Standalone and LiveSync alias the first two.
 */
namespace PC600.Infrastructure.Constants
{
    public enum ConnectionMode
    {
        Passive,
        Active,
        Inactive,
        Standalone = Passive,
        LiveSync = Active
    }
}
