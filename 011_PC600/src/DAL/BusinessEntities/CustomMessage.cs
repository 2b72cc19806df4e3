/*
 * Holds one custom message for an employee, which is identified by an EntityIdentifier rather than
 * a plain int. It has an optional audio cue ID, an optional remaining count, an optional punch
 * direction, and a flag for whether the clock created the message.
 */
namespace PC600.DAL.BusinessEntities
{
    using PC600.Infrastructure.BusinessEntities;
    using PC600.Infrastructure.Constants;

    /// <summary>
    /// Concrete class representing a Custom Message for an Employee
    /// </summary>
    public class CustomMessage : EntityBase, ICustomMessage
    {
        #region Properties

        public EntityIdentifier EmployeeID { get; set; }
        public string Message { get; set; }
        public int? AudioCueID { get; set; }
        public int? Remaining { get; set; }
        public bool? InPunch { get; set; }
        public bool ClockCreated { get; set; }
        #endregion

    }
}
