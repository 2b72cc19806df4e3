/*
 * Declares a fingerprint reader service contract with start and stop, events for finger presence,
 * state changes and errors, and a background presence-scan toggle. It also declares enrollment
 * into an Int16 storage location and a lookup that returns an Int16.
 */
using System;

namespace OpenNETCF.Fingerprint.Services 
{
    public interface IFingerprintService 
    {
        event EventHandler FingerPresent;
        event EventHandler<GenericEventArgs<FingerprintServiceState>> ServiceStateChanged;
        event EventHandler<GenericEventArgs<Exception>> ErrorOccurred;

        bool BackgroundScanForFingerPresenceEnabled { get; set; }

        string ReaderManufacturer { get; }
        string ReaderSerialNumber { get; }

        void Start();
        void Stop();

        bool CheckForFingerPresence();
        bool EnrollFingerprint(Int16 storageLocation);
        Int16 FindFingerprint();
    }
}
