using System.Windows.Forms;

namespace PC600.Infrastructure.Constants
{
    /// <summary>
    /// A means to make some global values available to other forms
    /// </summary>
    public static class Global
    {
        /// <summary>
        /// HasSentVersion stores whether or not the current firmware has been applied to the purchased,
        /// or downloaded application.
        /// </summary>
        public static bool HasSentVersion = false;
    }
}
