/*
 * Presenter contract for PIN entry; NavigationType and AfterAuthenticatedForm, a System.Type,
 * describe where to go after authentication, and PINThruBadge takes a badge instead of a PIN.
 */
using System;
using PC600.Infrastructure.Constants;

namespace PC600.Infrastructure.Presenters
{
    public interface IPINPresenter
    {
        NavigationType NavigationType { get; set; }
        Type AfterAuthenticatedForm { get; set; }

        void PINThruBadge(string badge);
        void PINEntered(string PIN, UserValidationTypes authMethod);
        void ScreenTimeout();
        string GetSystemLanguage();

        void ToggleScreenIdleDetection();
    }
}
