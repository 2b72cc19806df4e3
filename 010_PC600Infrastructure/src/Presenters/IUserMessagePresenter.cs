/*
 * Presenter contract holding a user message string and raising UserMessageChanged with the new
 * text.
 */
using PC600.Infrastructure.Constants;
using System;

namespace PC600.Infrastructure.Presenters
{
    public interface IUserMessagePresenter
    {
        string UserMessage { get; set; }
        event EventHandler<OpenNETCF.GenericEventArgs<string>> UserMessageChanged;

        string GetSystemLanguage();
    }
}
