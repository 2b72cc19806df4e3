/*
 * Stands in for the built-in administrator wherever an IEmployee is expected, so the admin user
 * can be passed through employee-handling code. Only four getters return values: FirstName gives
 * "Admin", LastName gives "User", MiddleInitial gives a space and GUID gives Guid.Empty. Every
 * other getter, and every setter including those four, throws InvalidProgramException, so callers
 * must check for this type before reading IDs, badge data, pay, punches or sync fields. SentToHost
 * and GUID hide EntityBase's members with new, so what a caller sees depends on whether the
 * reference is typed as EmployeeAdmin or as EntityBase.
 */
namespace PC600.DAL.BusinessEntities
{
    using System;

    using PC600.Infrastructure.BusinessEntities;
    using PC600.Infrastructure.Constants;

    /// <summary>
    /// Implements the IEmployee interface to describe an employee on the system
    /// </summary>
    /// <example>
    /// An employee on the system has a name, badge number, employee ID
    /// Department, Benefit Information etc.  
    /// </example>
    public class EmployeeAdmin : EntityBase, IEmployee
    {
        /// <summary>
        /// Gets or sets the employee id.
        /// </summary>
        /// <value>The employee id.</value>
        public int EmployeeID
        {
            // Both reading and writing the ID throw, so any code that keys data by EmployeeID must
            // branch on this type before touching it.
            get { throw new InvalidProgramException("Invalid for Admin Emp"); }
            set { throw new InvalidProgramException("Invalid for Admin Emp"); }
        }

        /// <summary>
        /// The first name of this employee
        /// </summary>
        public string FirstName
        {
            // Fixed value; together with LastName this object always reads as "Admin" "User", and
            // the setter throws even when the same text is assigned back.
            get { return "Admin"; }
            set { throw new InvalidProgramException("Invalid for Admin Emp"); }
        }

        /// <summary>
        /// The last name of this employee
        /// </summary>
        public string LastName
        {
            get { return "User"; }
            set { throw new InvalidProgramException("Invalid for Admin Emp"); }
        }

        /// <summary>
        /// The middle intital of this employee
        /// </summary>
        public char MiddleInitial
        {
            // Returns a printable space rather than the default '\0' char, so the initial can be
            // concatenated into a name without inserting a null character.
            get { return ' '; }
            set { throw new InvalidProgramException("Invalid for Admin Emp"); }
        }

        /// <summary>
        /// The Badge Number of this employee
        /// </summary>
        public string BadgeNumber
        {
            // Any badge lookup that reads this property from the admin object throws; the same
            // holds for EmployeePIN and EmployeeNumber below.
            get { throw new InvalidProgramException("Invalid for Admin Emp"); }
            set { throw new InvalidProgramException("Invalid for Admin Emp"); }
        }

        /// <summary>
        /// The pin number for this user
        /// </summary>
        public string EmployeePIN
        {
            get { throw new InvalidProgramException("Invalid for Admin Emp"); }
            set { throw new InvalidProgramException("Invalid for Admin Emp"); }
        }

        /// <summary>
        /// The Employee Number
        /// </summary>
        public string EmployeeNumber
        {
            get { throw new InvalidProgramException("Invalid for Admin Emp"); }
            set { throw new InvalidProgramException("Invalid for Admin Emp"); }
        }

        /// <summary>
        /// The employee type
        /// </summary>
        public IEmployeeType EmployeeType
        {
            // Type, class, department, pay class and environment references all throw on read and
            // on assignment, even when null is assigned.
            get { throw new InvalidProgramException("Invalid for Admin Emp"); }
            set { throw new InvalidProgramException("Invalid for Admin Emp"); }
        }

        /// <summary>
        /// The employee class
        /// </summary>
        public IEmployeeClass EmployeeClass
        {
            get { throw new InvalidProgramException("Invalid for Admin Emp"); }
            set { throw new InvalidProgramException("Invalid for Admin Emp"); }
        }

        /// <summary>
        /// The department this employee belongs to
        /// </summary>
        public IDepartment Department
        {
            get { throw new InvalidProgramException("Invalid for Admin Emp"); }
            set { throw new InvalidProgramException("Invalid for Admin Emp"); }
        }

        /// <summary>
        /// The payclass of this employee
        /// </summary>
        public IPayClass PayClass
        {
            get { throw new InvalidProgramException("Invalid for Admin Emp"); }
            set { throw new InvalidProgramException("Invalid for Admin Emp"); }
        }

        /// <summary>
        /// The work environment for this employee
        /// </summary>
        public IEnvironment Environment
        {
            get { throw new InvalidProgramException("Invalid for Admin Emp"); }
            set { throw new InvalidProgramException("Invalid for Admin Emp"); }
        }

        /// <summary>
        /// How much do they make
        /// </summary>
        public decimal BasePay
        {
            // Value-type members such as BasePay and DateOfHire throw instead of returning 0 or
            // DateTime.MinValue, so a default value cannot be mistaken for real data.
            get { throw new InvalidProgramException("Invalid for Admin Emp"); }
            set { throw new InvalidProgramException("Invalid for Admin Emp"); }
        }

        /// <summary>
        /// When was this user employed
        /// </summary>
        public DateTime DateOfHire
        {
            get { throw new InvalidProgramException("Invalid for Admin Emp"); }
            set { throw new InvalidProgramException("Invalid for Admin Emp"); }
        }

        /// <summary>
        /// Picture of this employee
        /// </summary>
        public System.Drawing.Image Picture
        {
            // The picture throws too, so an employee screen must not load an image for the admin
            // object.
            get { throw new InvalidProgramException("Invalid for Admin Emp"); }
            set { throw new InvalidProgramException("Invalid for Admin Emp"); }
        }

        /// <summary>
        /// Reading UpdateDateTime throws, so sorting or comparing a mixed list of employees by this
        /// value fails when it reaches this object.
        /// </summary>
        public DateTime UpdateDateTime
        {
            get { throw new InvalidProgramException("Invalid for Admin Emp"); }
            set { throw new InvalidProgramException("Invalid for Admin Emp"); }
        }

        /// <summary>
        /// Status, next-punch override and validation settings all throw, so logic that asks how
        /// this user may punch or validate cannot run against the admin object.
        /// </summary>
        public EmployeeStatus EmployeeStatus
        {
            get { throw new InvalidProgramException("Invalid for Admin Emp"); }
            set { throw new InvalidProgramException("Invalid for Admin Emp"); }
        }

        public bool OverrideNextPunch
        {
            get { throw new InvalidProgramException("Invalid for Admin Emp"); }
            set { throw new InvalidProgramException("Invalid for Admin Emp"); }
        }

        public UserValidationTypes SupportedUserValidationTypes
        {
            get { throw new InvalidProgramException("Invalid for Admin Emp"); }
            set { throw new InvalidProgramException("Invalid for Admin Emp"); }
        }

        public int FingerprintValidationThreshold
        {
            get { throw new InvalidProgramException("Invalid for Admin Emp"); }
            set { throw new InvalidProgramException("Invalid for Admin Emp"); }
        }

        #region IEntity Members

        /// <summary>
        /// The new modifier hides EntityBase.SentToHost: through an EmployeeAdmin reference this
        /// throws, while through an EntityBase reference the inherited auto-property reads and
        /// writes normally.
        /// </summary>
        public new DateTime SentToHost { get { throw new InvalidProgramException("Invalid for Admin Emp"); } set { throw new InvalidProgramException("Invalid for Admin Emp"); } }

        /// <summary>
        /// Returns Guid.Empty for every instance, so two admin objects report the same GUID; a
        /// value set through an EntityBase reference is stored in the hidden base property and not
        /// seen here.
        /// </summary>
        public new Guid GUID
        {
            get { return Guid.Empty; }
            set { throw new InvalidProgramException("Invalid for Admin Emp"); }
        }
        #endregion

        #region ITransactionRecord Members

        /// <summary>
        /// Access permission is not available for the admin object; reading or writing it throws.
        /// </summary>
        public bool AllowAccess
        {
            get { throw new InvalidProgramException("Invalid for Admin Emp"); }
            set { throw new InvalidProgramException("Invalid for Admin Emp"); }
        }

        #endregion

        #region IEmployee Members


        /// <summary>
        /// Hours, punches, tips and benefits throw rather than returning null or empty arrays, so
        /// callers cannot loop over them expecting zero items.
        /// </summary>
        public IWorkedHours WorkedHours
        {
            get { throw new InvalidProgramException("Invalid for Admin Emp"); }
            set { throw new InvalidProgramException("Invalid for Admin Emp"); }
        }

        public IPunch[] Punches
        {
            get { throw new InvalidProgramException("Invalid for Admin Emp"); }
            set { throw new InvalidProgramException("Invalid for Admin Emp"); }
        }

        public ITip[] Tips
        {
            get { throw new InvalidProgramException("Invalid for Admin Emp"); }
            set { throw new InvalidProgramException("Invalid for Admin Emp"); }
        }

        public IEmployeeBenefit[] Benefits
        {
            get { throw new InvalidProgramException("Invalid for Admin Emp"); }
            set { throw new InvalidProgramException("Invalid for Admin Emp"); }
        }

        /// <summary>
        /// Punch status and the real-time inquiry data throw as well.
        /// </summary>
        public PunchStatus PunchStatus
        {
            get { throw new InvalidProgramException("Invalid for Admin Emp"); }
            set { throw new InvalidProgramException("Invalid for Admin Emp"); }
        }

        public RealtimeEmployeeInquiry RealtimeEmployeeInfo
        {
            get { throw new InvalidProgramException("Invalid for Admin Emp"); }
            set { throw new InvalidProgramException("Invalid for Admin Emp"); }
        }

        #endregion

        #region IEntity Members


        /// <summary>
        /// GetID throws, so unlike the other entities this object cannot produce an
        /// EntityIdentifier from an ID and GUID.
        /// </summary>
        public EntityIdentifier GetID()
        {
            throw new InvalidProgramException("Invalid for Admin Emp");
        }

        #endregion

    }
}
