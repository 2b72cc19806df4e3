/*
 * Sort choices for employee lists.
 */
namespace PC600.Infrastructure.Constants
{
    public enum EmployeeSortOrder
    {
        NameAscending,
        NameDescending,
        StatusAscending,
        StatusDescending,
        ByNameAscending = NameAscending,
        ByNameDescending = NameDescending,
        /// <summary>
        /// Set explicitly; an implicit value would follow ByNameDescending (1) and collide with
        /// StatusAscending (2).
        /// </summary>
        None = 4,
        LastPunchTime = 5
    }
}
