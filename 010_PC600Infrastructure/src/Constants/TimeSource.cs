/*
 * Time sources; Internal is 2 because it follows the alias Host (1).
 */
namespace PC600.Infrastructure.Constants
{
    public enum TimeSource
    {
        NIST,
        HostPC,
        Host = HostPC,
        Internal,
        Server = HostPC
    }
}
