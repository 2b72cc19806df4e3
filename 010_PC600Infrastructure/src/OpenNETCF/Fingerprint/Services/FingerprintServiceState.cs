/*
 * Numbers six fingerprint service states, from Idle at 0 through Authenticating at 5.
 */
namespace OpenNETCF.Fingerprint.Services 
{
    public enum FingerprintServiceState
    {
        Idle = 0,
        GeneratingTemplate = 1,
        SavingTemplate = 2,
        Enrolled = 3,
        ScanningFingerprint = 4,
        Authenticating = 5
    }
}
