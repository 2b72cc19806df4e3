/*
 * A ViewBase whose two constructors, one passing the full-screen flag through, both mark the view
 * as needing supervisor access.
 */
namespace PC600.Shell
{
    using PC600.Infrastructure.Constants;

    public class ViewBaseSupervisor : ViewBase
    {
        public ViewBaseSupervisor()
            : base()
        {
            this.AccessMode = AccessMode.Supervisor;
        }

        public ViewBaseSupervisor(bool fullScreen)
            : base(fullScreen)
        {
            this.AccessMode = AccessMode.Supervisor;
        }
    }
}
