/*
 * Truncates text longer than maxChars and appends "...", so "abcdef" with 3 becomes "abc...".
 */
namespace CT7x.Shell.Controls
{
    public static class TextFormatter
    {
        public static string FormatTextOut(string textValue, int maxChars)
        {
            if (textValue.Length <= maxChars) return textValue;

            return textValue.Substring(0, maxChars) + "...";
        }
    }
}
