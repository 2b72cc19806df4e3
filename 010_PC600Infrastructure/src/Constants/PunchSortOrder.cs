/*
 * Punch list order by date, ascending (0) or descending (1).
 */
namespace PC600.Infrastructure.Constants
{
    public enum PunchSortOrder
    {
        DateAscending,
        DateDescending
    }
}
