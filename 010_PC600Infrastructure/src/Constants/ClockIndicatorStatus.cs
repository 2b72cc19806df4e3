/*
 * Four indicator states, None 0 to Fail 3; every other name aliases one of them, so Error and
 * REJECT both equal Fail.
 */
namespace PC600.Infrastructure.Constants
{
    public enum ClockIndicatorStatus
    {
        None,
        Ready,
        Success,
        Fail,
        OFF = None,
        PUNCH = Ready,
        SUCCESS = Success,
        REJECT = Fail,
        Error = Fail,
        FingerPresentBioEnrolled = Success,
        Unregistered = None,
        ReadyToPunch = Ready,
        Offline = None
    }
}
