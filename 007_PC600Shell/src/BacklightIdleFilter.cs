/*
 * Dims the device backlight after a period without stylus input when power-save mode is on, and
 * turns it back on at any tap or request. A forms timer counts the idle period: its tick dims the
 * backlight, while Reset turns the backlight on and hands the timer to its own Reset. Reset is
 * reached three ways: stylus-down messages seen by the message filter, published reset requests
 * such as those raised by views and the list scroller, and system-info changes, which also reread
 * the power-save setting. PowerSaveModeEnabled decides whether the timer runs at all.
 */
using System;
using System.Windows.Forms;
using OpenNETCF;
using OpenNETCF.IoC;
using OpenNETCF.Win32;
using Microsoft.WindowsCE.Forms;
using PC600.Infrastructure;


namespace PC600.Shell
{
	public class BacklightIdleFilter : OpenNETCF.Windows.Forms.IMessageFilter
	{
		// Value 30000 is 30 secs
		public const int DefaultBacklightTimeout = 30000;
		/// <summary>
		/// Its interval is fixed at DefaultBacklightTimeout, so a tick means a full period passed
		/// with no Reset.
		/// </summary>
		private Timer m_idleTimer;
		/// <summary>
		/// Created on the constructing thread and used only to marshal event handlers back onto
		/// that thread through InvokeRequired and BeginInvoke.
		/// </summary>
		private Control m_invoker;

		/// <summary>
		/// Gets and Sets the current PC600 device service.
		/// </summary>
		public PC600.Infrastructure.Services.IDeviceService DeviceService { get; set; }

        /// <summary>
        /// Gets and Sets the current PC600 configuration service.
        /// </summary>
        public PC600.Infrastructure.Services.IConfigurationService ConfigurationService { get; set; }

        public bool PowerSaveModeEnabled;
        
        #region CONSTRUCTOR(S)
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="deviceService"></param>
		/// <param name="configService"></param>
		[InjectionConstructor]
		public BacklightIdleFilter([ServiceDependency] PC600.Infrastructure.Services.IDeviceService deviceService, [ServiceDependency] PC600.Infrastructure.Services.IConfigurationService configService)
		{
			DeviceService = deviceService;

            ConfigurationService = configService;
			m_idleTimer = new Timer();
			m_idleTimer.Interval = DefaultBacklightTimeout;
			m_invoker = new Control();
			m_idleTimer.Tick += new EventHandler(m_idleTimer_Tick);
            
            // Must be read before Reset below, since Reset uses this flag to decide whether to
            // start the timer or leave it off.
            PowerSaveModeEnabled = configService.GetCurrentConfiguration().PowerSaveMode;

            Reset();
		}

		#endregion

		private bool m_dim = false;
		private bool BacklightDim
		{
			set
			{
				// Setting the same state again returns early, so the device service and GC.Collect
				// are hit only on a real change.
				if (value == m_dim) return;

                // The device takes an on flag, so dimmed maps to off.
                DeviceService.SetBacklightState(!value);

				// If we are dimming the backlight,
				// we want to reclaim any free memory.
				if(value) GC.Collect();

				m_dim = value;
			}
		}

		private void m_idleTimer_Tick(object sender, EventArgs e)
		{
            // With power save off, the tick only stops the timer, so it does not keep firing every
            // 30 seconds.
            if (PowerSaveModeEnabled)
            {
                BacklightDim = true;
            }
            else
                m_idleTimer.Enabled = false;
		}

		public void Reset()
		{
			BacklightDim = false;

            // The backlight is turned on in every case; only the timer handling depends on the
            // power-save flag.
            if (PowerSaveModeEnabled)
            {
                m_idleTimer.Reset();
            }
            else
                m_idleTimer.Enabled = false;
		}

		[EventSubscription("event:SystemInfoChanged", ThreadOption.UserInterface)]
		public void OnSystemInfoChanged(object sender, GenericEventArgs<PC600.Infrastructure.BusinessEntities.ISystemInfo> sysInfo)
		{
			// When raised off the UI thread, the call is posted to the invoker's thread with the
			// same arguments, and this pass returns.
			if (m_invoker.InvokeRequired)
			{
                m_invoker.BeginInvoke(new EventHandler(delegate(Object a, EventArgs d) { OnSystemInfoChanged(sender,sysInfo); }));
				return;
			}

            // A null system info leaves the current power-save flag and timer untouched.
            if (sysInfo.Value != null)
            {
                PowerSaveModeEnabled = ConfigurationService.GetCurrentConfiguration().PowerSaveMode;
                Reset();
            }
		}

		[EventSubscription("event:ResetIdleTimerRequested", ThreadOption.UserInterface)]
		public void OnResetIdleTimerRequested(object sender, EventArgs args)
		{
			Reset();
		}

		[EventSubscription("event:RequestEnableScreenTimeout", ThreadOption.UserInterface)]
		public void UpdateRequiredEndHandler(object sender, GenericEventArgs<bool> enabled)
		{
			if (m_invoker.InvokeRequired)
			{
				m_invoker.BeginInvoke(new EventHandler(delegate(Object a, EventArgs d) { UpdateRequiredEndHandler(sender, enabled); }));
				return;
			}
			Reset();
		}

		public bool PreFilterMessage(ref Microsoft.WindowsCE.Forms.Message m)
		{
			WM msg = (WM)m.Msg;

			switch (msg)
			{
				// Every stylus-down counts as activity. Returning false below lets the message go
				// on to its control, so the filter never swallows input.
				case WM.LBUTTONDOWN:
					Reset();
					break;
				default:
					break;
			}
			return false;
		}
	}
}
