/*
 * Records one supervisor override: the supervisor, the override code and when it was uploaded. It
 * also exposes an identifier built from the record ID and GUID.
 */
namespace PC600.DAL.BusinessEntities
{
    using System;

    using PC600.Infrastructure.BusinessEntities;
    using PC600.Infrastructure.Constants;

    /// <summary>
    /// Concrete class representing a Supervisor Override
    /// </summary>
    public class SupervisorOverride : EntityBase, ISupervisorOverride
    {
        /// <summary>
        /// Unique ID for this entityh
        /// </summary>
        private EntityIdentifier _recordID;
        #region Properties

        public int SupervisorOverrideID { get; set; }
        public int SupervisorID { get; set; }
        public ISupervisorOverrideCode SupervisorOverrideCode { get; set; }
        public DateTime UploadDate { get; set; }

        /// <summary>
        /// Builds the identifier on the first call, while its stored GUID text is null or empty,
        /// and returns that same value afterward; later changes to SupervisorOverrideID or GUID are
        /// not picked up.
        /// </summary>
        public EntityIdentifier GetID()
        {
            if (string.IsNullOrEmpty(this._recordID.GUID)) this._recordID = new EntityIdentifier(this.SupervisorOverrideID, this.GUID);
            return this._recordID;
        }

        #endregion

    }
}
