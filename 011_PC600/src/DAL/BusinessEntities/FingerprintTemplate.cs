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
    public class FingerprintTemplate : EntityBase, IFingerprintTemplate
    {
        /// <summary>
        /// Unique ID for this entityh
        /// </summary>
        private EntityIdentifier _recordID;
        #region IFingerprintTemplate Members

        /// <summary>
        /// TemplateID of this fingerprint template record
        /// </summary>
        public int TemplateID { get; set; }

        /// <summary>
        /// EmployeeID that owns these templates
        /// </summary>
        public int EmployeeID { get; set; }

        /// <summary>
        /// ID of primary finger
        /// </summary>
        /// <example>
        /// LeftHandIndex
        /// </example>
        public int FingerID1 { get; set; }

        /// <summary>
        /// ID of secondary finger
        /// </summary>
        /// <example>
        /// LeftHandMiddle finger
        /// </example>
        public int FingerID2 { get; set; }

        /// <summary>
        /// Print template of primary finger
        /// </summary>
        public byte[] PrintData1 { get; set; }

        /// <summary>
        /// Print template of secondary finger
        /// </summary>
        public byte[] PrintData2 { get; set; }

        /// <summary>
        /// DateTime last saved to the Device
        /// </summary>
        public DateTime StoredOn { get; set; }

        public EntityIdentifier GetID()
        {
            // The identifier is built once, on first request, from TemplateID and GUID; changing
            // either afterwards does not change the returned value.
            if(string.IsNullOrEmpty(this._recordID.GUID)) 
                this._recordID = new EntityIdentifier(this.TemplateID, this.GUID);

            return this._recordID;
        }
        #endregion
    }
}
