/*
 * Lookup entity pairing a numeric day-of-week ID with its display text, plus the inherited
 * host-sync and GUID fields.
 */
namespace PC600.DAL.BusinessEntities
{
    using PC600.Infrastructure.BusinessEntities;

    /// <summary>
    /// Represents a lookup DayOfWeek
    /// </summary>
    public class DayOfWeekObj : EntityBase, IDayOfWeek
    {
        #region Properties

        public int DayOfWeekID { get; set; }
        public string DayOfWeekDisplay { get; set; }

        #endregion
    }
}
