/*
 * Defines two registration states, 0 and 1, each with an alias name that shares its value.
 */
namespace OpenNETCF.Fingerprint.Services
{
    public enum FingerprintRegistrationState
    {
        Starting = 0x00,
        Finished = 0x01,
        Start = Starting,
        Finish = Finished
    }
}
