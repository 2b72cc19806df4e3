using System;

namespace PC600.Infrastructure.BusinessEntities
{
    /// <summary>
    /// Interface definition for ISupervisedEmployee objects.
    /// </summary>
    public interface ISupervisedEmployee : IEntity
    {
        /// <summary>
        /// Both ids are GUIDs, not the int employee numbers used elsewhere.
        /// </summary>
        Guid SupervisorId { get; set; }
        Guid EmployeeId { get; set; }
    }
}
