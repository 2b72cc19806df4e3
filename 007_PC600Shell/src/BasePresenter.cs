/*
 * Base class for presenters. It publishes view-change and badge-enable requests as named
 * OpenNETCF.IoC events and receives an injected state service. RaiseRequestNewView runs the
 * OnChangingView hook before raising its event. DisableBadging and EnableBadging raise the badge
 * event with false or true. Each raise is skipped when there are no subscribers.
 */
using System;
using OpenNETCF.IoC;
using PC600.Infrastructure.Services;
using OpenNETCF;
using PC600.Infrastructure;

namespace PC600.Shell
{
    public abstract class BasePresenter
    {
        /// <summary>
        /// Static, so every presenter shares one value; GetSystemLanguage returns whatever was last
        /// assigned, starting at en-US.
        /// </summary>
        public static string SystemLanguage = "en-US";

        [EventPublication("event:ViewChangeRequest")]
        public event ViewRequestHandler<Type> RequestNewView;

        [EventPublication("event:SetBadgePunchEnabled")]
        public event EventHandler<GenericEventArgs<bool>> RequestBadgeEnabled;

        [ServiceDependency]
        public IStateService StateService { get; set; }

        protected virtual void OnChangingView(Type viewType)
        {
        }

        protected void RaiseRequestNewView(Type viewType)
        {
            // The hook runs even when nobody is subscribed to the view request.
            OnChangingView(viewType);
            if (RequestNewView == null)
                return;

            RequestNewView(this, viewType);
        }

        protected void DisableBadging()
        {
            if(RequestBadgeEnabled != null)
                RequestBadgeEnabled(this, new GenericEventArgs<bool>(false));
        }

        protected void EnableBadging()
        {
            if (RequestBadgeEnabled != null)
                RequestBadgeEnabled(this, new GenericEventArgs<bool>(true));
        }

        public string GetSystemLanguage()
        {
            return SystemLanguage;
        }

    }
}
