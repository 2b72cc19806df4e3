/*
 * Declares an empty class, internal by default, with no members.
 */
namespace PC600.Infrastructure.Constants
{
    class ViewNames
    {
    }
}
