/*
 * Declares a custom message entity keyed by an EntityIdentifier employee ID. AudioCueID, Remaining
 * and InPunch are nullable, so implementations can leave them unset, while ClockCreated always
 * holds a value.
 */
using PC600.Infrastructure.Constants;

namespace PC600.Infrastructure.BusinessEntities
{
    /// <summary>
    /// Interface definition for ICustomMessage objects.
    /// </summary>
    public interface ICustomMessage : IEntity
    {
        EntityIdentifier EmployeeID { get; set; }
        string Message { get; set; }
        int? AudioCueID { get; set; }
        int? Remaining { get; set; }
        bool? InPunch { get; set; }
    	bool ClockCreated { get; set; }
    }
}
