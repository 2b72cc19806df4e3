/*
 * Holds the current user message and reports each change to listeners. Writing UserMessage, either
 * directly or through the "event:RequestUserMessageChange" subscription, stores the value and
 * raises UserMessageChanged with it. The event is raised on every write, even when the new text
 * equals the old one.
 */
using System;
using OpenNETCF.IoC;
using OpenNETCF;
using PC600.Infrastructure.Presenters;
namespace PC600.Shell
{
    class UserMessagePresenter : IUserMessagePresenter
    {
        private string m_userMessage = String.Empty;
        public event EventHandler<GenericEventArgs<string>> UserMessageChanged;

        public string UserMessage
        {
            get
            {
                return m_userMessage;
            }
            set
            {
                m_userMessage = value;
                RaiseUserMessageChanged(m_userMessage);
            }
        }

        private void RaiseUserMessageChanged(string message)
        {
            // This null check skips raising the event when no handler is attached.
            if (UserMessageChanged != null)
            {
                UserMessageChanged(this, new GenericEventArgs<string>(message));
            }
        }

        [OpenNETCF.IoC.EventSubscription("event:RequestUserMessageChange", ThreadOption.Caller)]
        public void OnRequestUserMessageChange(Object sender, GenericEventArgs<string> message)
        {
            UserMessage = message.Value;
        }


        /// <summary>
        /// Returns the static BasePresenter.SystemLanguage value, not state held by this presenter.
        /// </summary>
        public string GetSystemLanguage()
        {
            return BasePresenter.SystemLanguage;
        }


    }
}
