/*
 * Benefit categories with implicit values Vacation 0, Sick 1 and Personal 2.
 */
namespace PC600.Infrastructure.Constants
{
    public enum BenefitType
    {
        Vacation,
        Sick,
        Personal
    }
}
