/*
 * Punch states In 0 to Error 9, with aliases; the explicit values from Deny 4 onward leave 7
 * unused.
 */
namespace PC600.Infrastructure.Constants
{
    public enum PunchStatus
    {
        In,
        Out,
        Offline,
        None,
        ClockedOut = Out,
        Deny = 4,
        Online = 5,
        ValidAndNotWithinBufferZone = 6,
        Queued = Online,
        ClockedIn = In,
        Unknown = None,
        Synchronized = Online,
        UnableToRetrieve = Offline,
        TemporaryOut = 8,
        Error = 9
    }
}
