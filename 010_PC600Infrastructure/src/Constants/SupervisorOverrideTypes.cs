/*
 * Override kinds with explicit values Add 0, Delete 1 and LockoutOverride 2.
 */
namespace PC600.Infrastructure.Constants
{
    public enum SupervisorOverrideTypes
    {
        Add = 0,
        Delete = 1,
        LockoutOverride = 2
    }
}
