using System;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Constants;
using System.Drawing;
using OpenNETCF;

namespace PC600.DAL.BusinessEntities
{
    /// <summary>
    /// This class models an Employee record.
    /// </summary>
    public class Employee : EntityBase, IEmployee
    {
        /// <summary>
        /// Cache for GetID; filled lazily from EmployeeID and the base GUID.
        /// </summary>
        private EntityIdentifier _recordID;

        /// <summary>
        /// Gets or sets the Employee ID.
        /// </summary>
        /// <remarks>
        /// This ID is the EE_ID in the EE_INFO table.  This is not the same as the EntityBase.ID, which is the int key field EmployeeInfoID.
        /// </remarks>
        /// <value>The employee ID.</value>
        public int EmployeeID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the employee's first name.
        /// </summary>
        /// <value>First name.</value>
        public string FirstName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the employee's last name.
        /// </summary>
        /// <value>Last name.</value>
        public string LastName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the middle initial.
        /// </summary>
        /// <value>The middle initial.</value>
        public char MiddleInitial
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the badge number.
        /// </summary>
        /// <value>The badge number.</value>
        public string BadgeNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the employee PIN.
        /// </summary>
        /// <value>The PIN.</value>
        public string EmployeePIN
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the employee number.
        /// </summary>
        /// <value>The employee number.</value>
        public string EmployeeNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the type of the employee.
        /// </summary>
        /// <value>The type of the employee.</value>
        public IEmployeeType EmployeeType
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the class of the employee (e.g. server, kitchen, etc.)
        /// </summary>
        /// <value>The employee class.</value>
        public IEmployeeClass EmployeeClass
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the IEmployee's department.
        /// </summary>
        /// <value>The department.</value>
        public IDepartment Department
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the IEmployee's PayClass.
        /// </summary>
        /// <value>The PayClass.</value>
        public IPayClass PayClass
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the IEmployee's Environment.
        /// </summary>
        /// <value>The Environment.</value>
        public IEnvironment Environment
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the employee's base pay.
        /// </summary>
        /// <value>The base pay.</value>
        public decimal BasePay
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the date the employee was hired.
        /// </summary>
        /// <value>The date of hire.</value>
        public DateTime DateOfHire
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the employee picture.
        /// </summary>
        /// <value>The picture.</value>
        public Image Picture
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the update date and time.
        /// </summary>
        /// <value>The update date and time.</value>
        public DateTime UpdateDateTime
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the <see cref="EmployeeStatus"/>.
        /// </summary>
        /// <value>The employee status.</value>
        public EmployeeStatus EmployeeStatus
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets whether or not the employee's next punch is to be set as an override punch.
        /// </summary>
        /// <value><c>true</c> if override next punch; otherwise, <c>false</c>.</value>
        public bool OverrideNextPunch
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the supported validation types (badge, fingerprint, or both).
        /// </summary>
        /// <value>The supported validation types.</value>
        public UserValidationTypes SupportedUserValidationTypes
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the employee specific fingerprint match threshold.
        /// </summary>
        /// <value>The fingerprint validation threshold.</value>
        public int FingerprintValidationThreshold
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the ID for this employee.
        /// </summary>
        /// <returns>EntityIdentifier.</returns>
        public new EntityIdentifier GetID()
        {
            // _recordID is a field with no initializer, so the first call sees its default and
            // builds the identifier; a GUID that is still null or empty leaves it rebuilding on
            // every call.
            if (String.IsNullOrEmpty(_recordID.GUID))
            {
                // The identifier is built once and then cached, so changing EmployeeID or GUID
                // afterwards does not change what GetID returns.
                _recordID = new EntityIdentifier(this.EmployeeID, this.GUID);
            }
            return _recordID;
        }
        /// <summary>
        /// Gets or sets the worked hours.
        /// </summary>
        /// <value>The worked hours.</value>
        public IWorkedHours WorkedHours
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the punches that are recorded for the employee.
        /// </summary>
        /// <value>The punches.</value>
        public IPunch[] Punches
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the tips that are recorded for the employee.
        /// </summary>
        /// <value>The tips.</value>
        public ITip[] Tips
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the benefits that are recorded for the employee.
        /// </summary>
        /// <value>The benefits.</value>
        public IEmployeeBenefit[] Benefits
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the punch status.
        /// </summary>
        /// <value>The punch status.</value>
        public PunchStatus PunchStatus
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets whether or not the employee is allowed access to the device.
        /// </summary>
        /// <value><c>true</c> if [allow access]; otherwise, <c>false</c>.</value>
        public bool AllowAccess
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the realtime employee inquiry data.
        /// </summary>
        /// <value>The realtime employee info.</value>
        public RealtimeEmployeeInquiry RealtimeEmployeeInfo  
        {
            get;
            set;
        }

        /// <summary>
        /// Shown as "Last, First"; a null name part formats as an empty string rather than
        /// throwing.
        /// </summary>
        public override string ToString()
        {
            return String.Format("{0}, {1}", this.LastName, this.FirstName);
        }
    }
}
