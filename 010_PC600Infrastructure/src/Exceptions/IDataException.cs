/*
 * Exception contract exposing only a read-only message string.
 */
namespace PC600.Infrastructure.Exceptions
{
    public interface IDataException
    {
        string Message { get; }
    }
}
