namespace PC600.Infrastructure.BusinessEntities
{
    /// <summary>
    /// Interface definition for IPayClass objects.
    /// </summary>
    public interface IPayClass : IEntity
    {
        /// <summary>
        /// Numeric key referenced from IEmployee.PayClass.
        /// </summary>
        int PayClassID { get; set; }
    	string PayClassName { get; set; }
    }
}
