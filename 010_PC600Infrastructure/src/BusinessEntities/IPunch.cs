/*
 * Declares a punch transaction. It holds an int TransactionID, an EntityIdentifier employee,
 * department and transaction type references, recorded and uploaded timestamps, and flags for a
 * daylight-saving change and a clock-side custom message.
 */
using System;

using PC600.Infrastructure.Constants;

namespace PC600.Infrastructure.BusinessEntities
{
    /// <summary>
    /// Interface definition for IPunch object.
    /// </summary>
    public interface IPunch : IEntity
    {
        int TransactionID { get; set; }
    	EntityIdentifier EmployeeID { get; set; }
        IDepartment Department { get; set; }
        ITransactionType TransactionType { get; set; }
        DateTime RecordedOn { get; set; }
        short VerifiedDirection { get; set; }
        DateTime UploadedOn { get; set; }
        int SupervisorOverrideID { get; set; }	// Unique Index of Supervisor Override Record Used
		bool DSTSinceLastPunch { get; set; }
		bool CustomMessageFromClock { get; set; }
		/// <summary>
		/// SupervisorId is a Guid, the same type as ISupervisedEmployee.SupervisorId, while
		/// SupervisorOverrideID above is an int index.
		/// </summary>
		Guid SupervisorId { get; set; }

        EntityIdentifier GetID();
    }
}
