using System.Windows.Forms;

namespace PC600.Infrastructure
{
    /// <summary>
    /// A means to make some global values available to other forms
    /// </summary>
    public static class HostedModeHelper
    {
        /// <summary>
        /// A mutable static shared by every form in the process, with no synchronization.
        /// </summary>
        public static bool HostedModeChanged = false;
    }
}
