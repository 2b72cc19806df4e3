namespace PC600.Infrastructure.BusinessEntities
{
    /// <summary>
    /// Represents a lookup Benefit
    /// </summary>
    internal class Benefit : EntityBase, IBenefit
    {
        #region Properties

        /// <summary>
        /// Lookup record pairing an ID with a display name.
        /// </summary>
        public int BenefitID { get; set; }
        public string BenefitName { get; set; }
        #endregion

    }
}
