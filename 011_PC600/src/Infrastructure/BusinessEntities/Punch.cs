using System;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Constants;

namespace PC600.Infrastructure.BusinessEntities
{
    public class Punch : EntityBase, IPunch
    {
        /// <summary>
        /// Cache for GetID; built lazily from TransactionID and the base GUID.
        /// </summary>
        private EntityIdentifier _recordID;

        /// <summary>
        /// Gets or sets the transaction id.
        /// </summary>
        /// <value>The transaction id.</value>
        public int TransactionID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the employee ID.
        /// </summary>
        /// <value>The employee ID.</value>
        public EntityIdentifier EmployeeID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the IDepartment.
        /// </summary>
        /// <value>The department.</value>
        public IDepartment Department
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the type of the transaction.
        /// </summary>
        /// <value>The type of the transaction.</value>
        public ITransactionType TransactionType
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the recorded on date and time.
        /// </summary>
        /// <value>The recorded on.</value>
        public DateTime RecordedOn
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating the direction the employee is verified to have exceded.  (No-clock detection).  
        /// </summary>
        /// <value>1 = Exceeded Late Distance, -1 = Exceedeed Early Distance, 0 = Not lat or early by that amount.</value>
        public short VerifiedDirection
        {
            // Only -1, 0 and 1 are meaningful; the short type does not restrict it.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the uploaded on date and time.
        /// </summary>
        /// <value>The uploaded on.</value>
        public DateTime UploadedOn
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the supervisor override ID.
        /// </summary>
        /// <value>The supervisor override ID.</value>
        public int SupervisorOverrideID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not a daylight savings time change has occured since the last punch was recorded.
        /// </summary>
        /// <value><c>true</c> if [DST since last punch]; otherwise, <c>false</c>.</value>
        public bool DSTSinceLastPunch
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not a custom message was displayed to the employee after clocking in/out.
        /// </summary>
        /// <value>
        /// <c>true</c> if [custom message from clock]; otherwise, <c>false</c>.
        /// </value>
        public bool CustomMessageFromClock
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the supervisor ID responsible for the punch creation.
        /// </summary>
        /// <value>
        /// The supervidor's IDispachableItem ID.
        /// </value>
        public Guid SupervisorId
        {
            get;
            set;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Punch"/> class.
        /// </summary>
        public Punch()
        {
            // Guid.Empty marks a punch made without a supervisor.
            this.SupervisorId = Guid.Empty;
        }

        public new EntityIdentifier GetID()
        {
            // Built once and reused; setting TransactionID later does not update the returned
            // identifier.
            if (String.IsNullOrEmpty(_recordID.GUID))
            {
                _recordID = new EntityIdentifier(this.TransactionID, this.GUID);
            }
            return _recordID;
        }
    }
}
