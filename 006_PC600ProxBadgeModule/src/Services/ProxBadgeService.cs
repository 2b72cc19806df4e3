/*
 * Wraps a serial badge reader as an application service that republishes each badge as the
 * BadgePresented event. The constructor builds, initializes and enables the reader, logging any
 * failure instead of throwing. Incoming badges are dropped while an update is in progress, and
 * also when they repeat the last accepted badge within three seconds. Disposal or Shutdown
 * releases the reader.
 */
using System;
using OpenNETCF;
using OpenNETCF.IoC;
using PC600.ProxBadge.Module.BusinessObjects;
using PC600.Infrastructure.Services;
using System.Threading;

namespace PC600.ProxBadge.Module.Services
{
    class ProxBadgeService : DisposableBase, IProxBadgeService
    {
        /// <summary>
        /// One-shot timer that clears m_lastBadge, ending the duplicate window.
        /// </summary>
        Timer m_dupeTimer = null;
        string m_lastBadge = null;

        #region IProxBadgeService

        event EventHandler<GenericEventArgs<string>> BadgePresentedEvent;
        [EventPublication("event:BadgePresented")]
        public event EventHandler<GenericEventArgs<string>> BadgePresented
        {
            add { BadgePresentedEvent += value; }
            remove { BadgePresentedEvent -= value; }
        }

        #endregion IProxBadgeService

        #region EventSubscriptions

        /// <summary>
        /// A true value from UpdateRequired stops badge publication until a false value arrives.
        /// </summary>
        [OpenNETCF.IoC.EventSubscription("event:UpdateRequired", ThreadOption.UserInterface)]
		public void UpdateRequiredHandler(object sender, GenericEventArgs<bool> updateStarting)
		{
			IgnoreBadges = updateStarting.Value;
		}

        #endregion EventSubscriptions

        #region Properties

        private IBadgeReader BadgeReader { get; set; }
        private bool IgnoreBadges { get; set; }

        private IDeviceService DeviceService { get; set; }
        #endregion Properties

        #region Constructor

        [InjectionConstructor]
        public ProxBadgeService([ServiceDependency] ILogService logService, [ServiceDependency] IDeviceService deviceService)
        {
            // Badges are ignored while the reader is being brought up.
            IgnoreBadges = true;

            DeviceService = deviceService;

            BadgeReader = new SerialBadgeReader(logService, deviceService);
            BadgeReader.BadgeDataReceived += new EventHandler<GenericEventArgs<string>>(BadgeReader_BadgeDataReceived);

            try
            {
                BadgeReader.Initialize();
                BadgeReader.Enabled = true;
            }
            catch (Exception ex)
            {
                // A failed initialize or open is logged as fatal; the service is still created,
                // without an open reader.
                logService.Log(Infrastructure.Constants.LogZone.Fatal, ex);
            }

            IgnoreBadges = false;

            // Created stopped; RaiseBadgePresented arms it for each accepted badge.
            m_dupeTimer = new Timer(DupeTimerProc, null, Timeout.Infinite, Timeout.Infinite);
        }
        #endregion Constructor
        #region Destructor

        protected override void ReleaseManagedResources()
        {
            Shutdown();
        }
        #endregion Destructor

        #region Public Methods

        public void Shutdown()
        {
            if (BadgeReader != null)
            {
                BadgeReader.Deinitialize();
            }
        }

        #endregion Public Methods

        #region Private Methods

        void DupeTimerProc(object o)
        {
            m_lastBadge = null;
        }

        #endregion Private Methods

        #region Event Handlers

        void BadgeReader_BadgeDataReceived(object sender, GenericEventArgs<string> e)
        {
            RaiseBadgePresented(e.Value);
        }

        public void RaiseBadgePresented(string badgeNumber)
        {
            if (IgnoreBadges) return;
            // Worked case: badge A accepted at 0 s starts a 3000 ms window. A again at 1 s returns
            // here without restarting the timer, and A at 3.5 s is published. A different badge is
            // published at once and restarts the window.
            if (m_lastBadge != null)
            {
                if (badgeNumber == m_lastBadge) return;
            }

            m_lastBadge = badgeNumber;
            m_dupeTimer.Change(3000, Timeout.Infinite);

            if (BadgePresentedEvent != null)
            {
                BadgePresentedEvent.Fire(this, new GenericEventArgs<string>(badgeNumber));
            }
        }

        #endregion Event Handlers
    }
}
