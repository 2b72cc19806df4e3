/*
 * Switches the shell to the idle screen when the idle filter reports a timeout, and manages the
 * flag that allows this. IdleScreenTimerEnabled acts as a latch: ShowIdleScreen clears it before
 * requesting the idle view, so a second timeout does nothing. It is set again when the idle screen
 * is dismissed, or when a badge is presented while the feature is on. The presenter also toggles
 * the idle-screen feature and shows a confirmation message. It passes time-service changes on as
 * TimeChanged with the current time, and it exposes the clock format and the current time.
 */
using System;
using System.Text;
using OpenNETCF.IoC;
using OpenNETCF;
using PC600.Infrastructure;
using PC600.Infrastructure.Services;
using PC600.Infrastructure.Constants;

namespace PC600.Shell
{
    /// <summary>
    /// Presenter for the individual pages and forms while the device is idle.
    /// </summary>
    internal class ScreenIdlePresenter 
    {
		/// <summary>
		/// Raising this asks the shell for a view by type; the return value is used as the view
		/// instance.
		/// </summary>
		[EventPublication("event:ViewChangeRequest")]
		public event ViewRequestHandler<Type> RequestNewView;

        /// <summary>
        /// A plain event, not published on the bus; it is raised with the time service's current
        /// time.
        /// </summary>
        public event EventHandler<GenericEventArgs<DateTime>> TimeChanged;

		private IConfigurationService ConfigurationService { get; set; }

        private IStringService StringService { get; set; }
        private ITimeService TimeService { get; set; }
        private SystemIdleFilter IdleFilter { get; set; }
        /// <summary>
        /// Returns the type of clock enabled (12hr or 24hr)
        /// </summary>
		public ClockType ClockType
		{
			get
			{
				// Read from the configuration on each access, so a format change shows on the next
				// read.
				return ConfigurationService.GetCurrentConfiguration().TimeFormat;
			}
		}

        public DateTime CurrentTime
        {
            get
            {
                return TimeService.CurrentTime;
            }
        }

        public bool IdleScreenEnabled
        {
            get
            {
                return IdleFilter.IdleScreenTimerEnabled;
            }
        }

        [InjectionConstructor]
        public ScreenIdlePresenter([ServiceDependency]IConfigurationService configService, [ServiceDependency]IStringService stringService, [ServiceDependency]ITimeService timeService, [ServiceDependency]SystemIdleFilter idleFilter)
        {
            TimeService = timeService;
            StringService = stringService;
            timeService.TimeChanged += new EventHandler<GenericEventArgs<PC600.Infrastructure.Constants.TimeChangeDetails>>(timeService_TimeChanged);
            ConfigurationService = configService;
            IdleFilter = idleFilter;
            // Each timeout goes straight to ShowIdleScreen.
            IdleFilter.IdleScreenTimeout+= new EventHandler(IdleFilter_IdleScreenTimeout);
        }


        void IdleFilter_IdleScreenTimeout(object sender, EventArgs e)
        {
            ShowIdleScreen();
        }


        [EventSubscription("event:BadgePresented", ThreadOption.UserInterface)]
        public void OnBadgePresented(object sender, OpenNETCF.GenericEventArgs<string> badgeNumber)
        {
            // Presenting a badge re-arms the idle screen only when the feature is switched on.
            if (IdleFilter.IdleScreenFeatureEnabled)
            {
                IdleFilter.IdleScreenTimerEnabled = true;
                NETLogger.NetLogger.Instance.WriteLine("IdleScreenTimerEnabled: true (badge)");
            }
        }

        internal void OnIdleScreenDismissed()
        {
            // Without an argument, dismissal also returns to the default view.
            OnIdleScreenDismissed(true);
        }
        internal void OnIdleScreenDismissed(bool showDefault)
        {
            IdleFilter.IdleScreenTimerEnabled = true;
            NETLogger.NetLogger.Instance.WriteLine("IdleScreenTimerEnabled: true (Dismissed)");

            // Passing false re-arms the timer but leaves the current view in place.
            if (showDefault)
            {
                RequestNewView(this, typeof(DefaultView));
            }
        }

        void timeService_TimeChanged(object sender, OpenNETCF.GenericEventArgs<PC600.Infrastructure.Constants.TimeChangeDetails> e)
        {
            // Drops the change details and sends the time as read now.
            TimeChanged.Fire(this, new OpenNETCF.GenericEventArgs<DateTime>(TimeService.CurrentTime));
        }


		/// <summary>
		/// Does nothing while the flag is off, which covers the time the idle view is already up.
		/// </summary>
		public void ShowIdleScreen()
        {
            // Switch back to the Idle Screen
            if (IdleFilter.IdleScreenTimerEnabled)
            {
                // Temporarily disable the idle screen timer.
                IdleFilter.IdleScreenTimerEnabled = false;

                NETLogger.NetLogger.Instance.WriteLine("IdleScreenTimerEnabled: false");
                RequestNewView(this, typeof(IdleView));
            }
        }

		[EventSubscription("event:ToggleIdleScreenEnabled", ThreadOption.UserInterface)]
		public void PINPresenter_ToggleIdleScreenEnabled(object sender, EventArgs e)
		{
            // New Idle Screen Option 
            bool enabled = !IdleFilter.IdleScreenFeatureEnabled;
            // Flips the feature setting only; the timer flag is left as it is.
            IdleFilter.IdleScreenFeatureEnabled = enabled;

			MessageView mview = RequestNewView(this, typeof(MessageView)) as MessageView;
            string t = string.Format("{0} {1}", StringService.GetString("IdleScreen"),
								                                   enabled ? 
								                                   StringService.GetString("ON") : 
								                                   StringService.GetString("OFF") );

			// The message is the IdleScreen string followed by the ON or OFF string, with an OK
			// button leading to DefaultView.
			mview.Presenter.MessageOptions = new MessageFormParameters(t, MessageFormTypes.Information, MessageFormButtons.OK, typeof(DefaultView) );
			// Requests the message view again now that its options are in place.
			RequestNewView(this, typeof(MessageView));
		}
    }
}
