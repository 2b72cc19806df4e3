/*
 * Declares the employee entity. It holds identity, badge, PIN and number strings and references to
 * lookup entities (type, class, department, pay class, environment), plus status, validation and
 * access settings. The derived members attach worked hours and arrays of punches, tips and
 * benefits to the same object. EmployeeID is a plain int, while the other entities that point at
 * an employee use an EntityIdentifier.
 */
using System;

using System.Drawing;

using PC600.Infrastructure.Constants;

namespace PC600.Infrastructure.BusinessEntities
{
    /// <summary>
    /// Interface definition for IEmployee objects.
    /// </summary>
    public interface IEmployee : IEntity
    {
        int EmployeeID { get; set; }
        string FirstName { get; set; }
        string LastName { get; set; }
        char MiddleInitial { get; set; }
        string BadgeNumber { get; set; }
    	string EmployeePIN { get; set; }
    	string EmployeeNumber { get; set; }
        IEmployeeType EmployeeType { get; set; }
        IEmployeeClass EmployeeClass { get; set; }
        IDepartment Department { get; set; }
        IPayClass PayClass { get; set; }
        IEnvironment Environment { get; set; }
		decimal BasePay { get; set; }
        DateTime DateOfHire { get; set; }
        Image Picture { get; set; }
        DateTime UpdateDateTime { get; set; }
        EmployeeStatus EmployeeStatus { get; set; }
        bool OverrideNextPunch { get; set; }

        UserValidationTypes SupportedUserValidationTypes { get; set; }

        int FingerprintValidationThreshold { get; set; }
        
    	// Derived fields
        IWorkedHours WorkedHours { get; set; }
        IPunch[] Punches { get; set; }
        ITip[] Tips { get; set; }
        IEmployeeBenefit[] Benefits { get; set; }
        PunchStatus PunchStatus { get; set; }
        RealtimeEmployeeInquiry RealtimeEmployeeInfo { get; set; }

        /// <summary>
        /// Returns this employee as the EntityIdentifier that ICustomMessage, ILockout and IPunch
        /// store in their EmployeeID, bridging from the int EmployeeID above.
        /// </summary>
        EntityIdentifier GetID();

        bool AllowAccess { get; set; }
    }
}
