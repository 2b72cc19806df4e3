using System;
using PC600.Infrastructure.Constants;

namespace PC600.Shell
{
    public class ViewBaseAdmin : ViewBase
    {
        #region Constructors
        /// <summary>
        /// Callers choose full-screen here; the parameterless constructor always uses full-screen.
        /// </summary>
        public ViewBaseAdmin(Boolean fullScreen) : base (fullScreen)
        {
            // Element is always visible to client/admin user.
            this.AccessMode = AccessMode.ClientAdmin;
        }

        public ViewBaseAdmin()
            : base(true)
        {
            // Element is always visible to client/admin user.
            this.AccessMode = AccessMode.ClientAdmin;
        }
        #endregion

    }
}
