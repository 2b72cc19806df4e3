/*
 * Presenter contract for an error screen whose DisplayMode is a StopUserErrorType, carrying the
 * errored employee and a free-text argument.
 */
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Constants;

namespace PC600.Infrastructure.Presenters
{
    public interface INotFoundPresenter
    {
        StopUserErrorType DisplayMode { get; set; }
        IEmployee ErroredEmployee { get; set; }
        string Argument { get; set; }

        void ScreenTimeout(bool goHome);
        void ErrorSound();
        string GetSystemLanguage();
    }
}
