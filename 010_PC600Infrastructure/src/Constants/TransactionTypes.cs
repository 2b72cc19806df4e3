/*
 * Transaction kinds 0 to 2; In aliases Punch and Missed aliases PunchAsSupervisor.
 */
namespace PC600.Infrastructure.Constants
{
    public enum TransactionTypes
    {
        Punch,
        Transfer,
        PunchAsSupervisor,
        In = Punch,
        Missed = PunchAsSupervisor
    }
}
