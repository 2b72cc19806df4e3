/*
 * Relay behaviours Off 0, Access 1 and Signal 2; LegacyValue2 is explicitly 2, equal to Signal.
 */
namespace PC600.Infrastructure.Constants
{
    public enum RelayMode
    {
        Off,
        Access,
        Signal,
        None = Off,
        LegacyValue2 = 2,
        StandardDuty = Signal,
        NoBehavior = Off,
        KeypadAccel = Access,
        SignalAccel = Signal,
        SignalDurationAccessGranted = Access
    }
}
