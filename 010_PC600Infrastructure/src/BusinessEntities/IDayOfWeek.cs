namespace PC600.Infrastructure.BusinessEntities
{
    /// <summary>
    /// Interface definition for IDayOfWeek objects.
    /// </summary>
    public interface IDayOfWeek : IEntity
    {
        /// <summary>
        /// Numeric day key kept alongside the display text.
        /// </summary>
        int DayOfWeekID { get; set; }
        string DayOfWeekDisplay { get; set; }
    }
}
