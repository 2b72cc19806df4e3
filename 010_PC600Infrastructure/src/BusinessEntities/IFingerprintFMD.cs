using System;

using PC600.Infrastructure.Constants;

namespace PC600.Infrastructure.BusinessEntities
{
    /// <summary>
    /// Interface definition for IFingerprintFMD objects.
    /// </summary>
    public interface IFingerprintFMD : IEntity
    {
        int EmployeeID { get; set; }
        /// <summary>
        /// FingerID is the standardized id, while FingerIndex below is the reader's own number; do
        /// not mix the two.
        /// </summary>
        int FingerID { get; set; }                    // Standardized Finger ID
        string FMDString { get; set; }                // FMD Data, as Base64 String
        DateTime StoredOn { get; set; }               // Creation Date
        /// <summary>
        /// Tied to the reader's buffer slot, so it changes if prints are moved or reloaded.
        /// </summary>
        int SavedIndex { get; set; }                  // For RDI-2000, represents the slot in the print buffer
        int Flags { get; set; }                       // Optional information (saved with the print, retrieved on poll)
        /// <summary>
        /// A soft delete flag, separate from DeleteFingerprintFMDRow, which removes the row itself.
        /// </summary>
        bool IsDeleted { get; set; }                  // Marked as Deleted in RDI-2000
        bool IsUnassigned { get; set; }               // Is it currently unassigned to a user?
        bool IsPrimary { get; set; }                  // Is this a User's primed Print? Only relevant after a Fingerprint Capture
        int FingerIndex { get; set; }                 //  Vendor-specific Finger ID (may be obfuscated)
        /// <summary>
        /// Not the same as StoredOn; this changes on every update.
        /// </summary>
        DateTime LastUpdateDateTime { get; set; }     // DateTime FMD was last updated in Database
        EntityIdentifier GetID();                     // return ID as EntityIdentifer structure
    }
}
