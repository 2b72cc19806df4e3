namespace PC600.DAL.BusinessEntities
{
    using System;
    using PC600.Infrastructure.BusinessEntities;
    using PC600.Infrastructure.Constants;
    
	/// <summary>
	/// Class that represents a record in the FaceIdTemplate Table
	/// </summary>
	
	public class FaceIdTemplate : EntityBase, IFaceIdTemplate
    {
		private EntityIdentifier _recordID;

		#region FaceIdTemplate Properties
		/// <summary>
		/// Gets or sets the value for EmployeeID.
		/// </summary>
		public int EmployeeID
        {
            get;
            set;
        }

		/// <summary>
		/// Gets or sets the value for FaceNumber.
		/// </summary>
		public int FaceNumber
        {
            get;
            set;
        }

		/// <summary>
		/// Gets or sets the value for Template.
		/// </summary>
		public byte[] Template
        {
            get;
            set;
        }

		/// <summary>
		/// Gets or sets the value for StoredOn.
		/// </summary>
		public DateTime StoredOn
        {
            get;
            set;
        }

		/// <summary>
		/// Gets or sets the value for LastUpdateDateTime.
		/// </summary>
		public DateTime LastUpdateDateTime
        {
            get;
            set;
        }

		/// <summary>
		/// Gets or sets the value for Flags.
		/// </summary>
		public int Flags
        {
            get;
            set;
        }

		/// <summary>
		/// Gets or sets the value for IsLocked.
		/// </summary>
		public bool IsLocked
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value for IsDeleted.
        /// </summary>
        public bool IsDeleted
        {
            get
            {
                // Bit 2 of Flags marks the template deleted; other bits are left as they are, so
                // IsUnassigned (bit 4) survives a change here.
                return !((Flags & 2) == 0);
            }
            set
            {
                // Clears bit 2 and then sets it only when value is true, e.g. Flags 6 set to false
                // gives 4.
                Flags = (Flags & ~2) | ((value) ? 2 : 0);
            }
        }

        /// <summary>
        /// Gets or sets the value for IsUnassigned.
        /// </summary>
        public bool IsUnassigned
        {
            // Bit 4 marks a template whose employee is no longer assigned to this device; it is
            // independent of the deleted bit.
            get { return (Flags & 4) == 4; }
            set { Flags = (value) ? Flags | 4 : Flags & ~4; }
        }
		
		#endregion FaceIdTemplate Properties

		public EntityIdentifier GetID()
        {
			// The identifier is built lazily on first call and cached; it carries a zero numeric
			// ID and the entity's GUID.
			if (string.IsNullOrEmpty(_recordID.GUID))
            {
				_recordID = new EntityIdentifier((int)0, GUID);
            }
			return _recordID;
        }

    }
}
