/*
 * Entity contract pairing a numeric override code ID with its display text.
 */
namespace PC600.Infrastructure.BusinessEntities
{
    public interface ISupervisorOverrideCode : IEntity
    {
        int SupervisorOverrideCodeID { get; set; }
        string SupervisorOverrideCodeDisplay { get; set; }
    }
}
