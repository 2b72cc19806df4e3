namespace PC600.DAL.BusinessEntities
{
    using System;

    using PC600.Infrastructure.BusinessEntities;
    using PC600.Infrastructure.Constants;

    /// <summary>
    /// Concrete implementation of an Employees fingerprint template
    /// </summary>
    /// <example>
    /// Rather than immediately creating a template when saving a
    /// fingerprint, the software stores the raw fingerprint.
    /// Later during a user inquiry, the raw fingerprint(s)
    /// are converted into a scanner template.  This template
    /// is then compared against a scanned finger at the device.  
    /// </example>
    public class FingerprintFMD : EntityBase, IFingerprintFMD
    {
        /// <summary>
        /// Unique ID for this entityh
        /// </summary>
        private EntityIdentifier _recordID;
        #region IFingerprintFMD Members
        public int EmployeeID { get; set; }

        public int FingerID { get; set; }

        public string FMDString { get; set; }

        public DateTime StoredOn { get; set; }

        public int SavedIndex { get; set; }

        public DateTime LastUpdateDateTime { get; set; }

        public bool IsPrimary
        {
            // SavedIndex 0 means primary; any other value reads as secondary.
            get { return this.SavedIndex == 0; }
            // Setting false always stores 1, even if SavedIndex held some other non-zero value.
            set { this.SavedIndex = value ? 0 : 1; }
        }

        public int FingerIndex
        {
            get 
            {
                var finger = this.FingerID;
                // Only 0 to 9 are valid finger indexes; any other FingerID reads as -1.
                if(finger >= 0 && finger < 10) return finger;

                return -1;
            }
            set 
            {
                // Keeps the upper 24 bits of FingerID and ORs the value into the low byte; the low
                // byte is not cleared of its old bits beyond the mask, and a value above 255
                // spills into the upper bits.
                this.FingerID = this.FingerID & unchecked((int)0xFFFFFF00) | value;
            }
        }

        public int Flags
        {
            get;
            set;
        }
        public bool IsDeleted
        {
            // Bit 0x2 of Flags marks deletion; the other bits are kept by the setter.
            get { return (this.Flags & 0x2) != 0; }
            set { this.Flags = this.Flags & unchecked(~2) | (value ? 2 : 0); }
        }

        public bool IsUnassigned
        {
            // Bit 0x4 of Flags marks a print with no owner.
            get { return (this.Flags & 0x4) == 0x4;}
            set { this.Flags = value ? this.Flags | 0x4 : this.Flags & unchecked(~0x4); }
        }

        public EntityIdentifier GetID()
        {
            // The identifier is built once, on first request, with ID 0 and the record's GUID.
            if (string.IsNullOrEmpty(this._recordID.GUID))
                this._recordID = new EntityIdentifier(0, this.GUID);

            return this._recordID;
        }

        #endregion
    }
}
