/*
 * Tracks the current and previous shell views and switches views through ChangeView.
 */
using OpenNETCF.IoC;
using PC600.Shell;

namespace PC600.Infrastructure.Services
{
    public interface IStateService
    {
        IPC600View PreviousView { get; }
        IPC600View CurrentView { get; }

        void ChangeView(IPC600View newView);
    }
}
