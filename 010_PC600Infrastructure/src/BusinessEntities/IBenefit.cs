namespace PC600.Infrastructure.BusinessEntities
{
    /// <summary>
    /// Interface definition for IBenefit objects.
    /// </summary>
    public interface IBenefit : IEntity
    {
        /// <summary>
        /// Employee benefits point to this through IEmployeeBenefit.Benefit.
        /// </summary>
        int BenefitID { get; set; }
        string BenefitName { get; set; }
    }
}
