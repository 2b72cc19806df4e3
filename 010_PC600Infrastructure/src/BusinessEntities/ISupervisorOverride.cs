/*
 * Entity contract tying a supervisor ID to an override code object and an upload date.
 */
namespace PC600.Infrastructure.BusinessEntities
{
    public interface ISupervisorOverride : IEntity
    {
        int SupervisorOverrideID { get; set; }
        int SupervisorID { get; set; }
        ISupervisorOverrideCode SupervisorOverrideCode { get; set; }
        System.DateTime UploadDate { get; set; }
    }
}
