/*
 * A log that appends lines of text and can be truncated.
 */
namespace PC600.Updater.Interfaces
{
    public interface ILogService
    {
        void TruncateLog();
        void WriteLine(string text);
    }
}
