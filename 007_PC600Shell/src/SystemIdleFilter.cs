/*
 * Tracks user inactivity with two Windows Forms timers. The idle timer raises SystemIdle every
 * time its interval elapses. The two-minute idle screen timer raises SystemIdle and
 * IdleScreenTimeout, and runs only when the registry flag allows it. Mouse-downs and reset
 * requests restart the timers. Entering supervisor navigation switches the idle interval to the
 * elevated timeout, and leaving it restores the default. Autoscrolling and screen-timeout requests
 * stop or restart the timers.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Microsoft.WindowsCE.Forms;
using NETLogger;
using OpenNETCF;
using OpenNETCF.IoC;
using OpenNETCF.Win32;
using PC600.Infrastructure;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Constants;
using PC600.Infrastructure.Services;
using OpenNETCF.Windows.Forms;
using EventTopicNames = PC600.Infrastructure.Constants.EventNames;

namespace PC600.Shell
{
    public class SystemIdleFilter : OpenNETCF.Windows.Forms.IMessageFilter
    {
        /// <summary>
        /// Both intervals are in milliseconds: 120000 is two minutes, and 30000 is the fallback
        /// used when the configured default is zero.
        /// </summary>
        private const int IdleScreenTimeoutInterval = 120000;
        private const int DefaultScreenTimeoutInterval = 30000;
        private const string RegistryKeyPath = "Software\\Ralnenex\\PC600";
        private const string IdleScreenRegistryValue = "IdleScreenEnabled";
        private const int IdleScreenEnabledValue = 1;
        private const int IdleScreenDisabledValue = 0;

        private Timer m_idleTimer;
        private Timer m_idleScreenTimer;
        /// <summary>
        /// A control created on the constructing thread, passed to InvokeIfRequired so changes to
        /// the idle screen timer go through that control's thread.
        /// </summary>
        private Control m_invoker;
        /// <summary>
        /// Set while an AdministerEmployee or ManageEmployee navigation is active, so the elevated
        /// interval is applied and undone only once per transition.
        /// </summary>
        private bool m_supervisorMode;

        private int m_lastIdle = 0;
        private int m_lastReset = 0;

        [EventPublication(EventTopicNames.SystemIdle)]
        public event OpenNETCF.Windows.Forms.MethodInvoker SystemIdle;

        internal event EventHandler IdleScreenTimeout;

        [ServiceDependency]
        public IConfigurationService ConfigurationService { get; set; }

        /// <summary>
        /// Reads the configured default screen timeout each time it is accessed. A value of 0 falls
        /// back to 30000 ms, and any other value, such as 45000, is used as is.
        /// </summary>
        private int DefaultIdleTimeout
        {
            get
            {
                int timeout = ConfigurationService.GetCurrentConfiguration().DefaultScreenTimeout;
                return timeout == 0 ? DefaultScreenTimeoutInterval : timeout;
            }
        }

        [InjectionConstructor]
        public SystemIdleFilter([ServiceDependency]IConfigurationService configService)
        {
            m_invoker = new Control();
            this.ConfigurationService = configService;
            NetLogger.Instance.WriteLine("SystemIdleFilter Constructor");
            m_idleTimer = new Timer(); // default 30s
            m_idleTimer.Interval = DefaultIdleTimeout;
            m_idleTimer.Tick += m_idleTimer_Tick;
            m_idleTimer.Start();

            m_idleScreenTimer = new Timer();
            m_idleScreenTimer.Interval = IdleScreenTimeoutInterval;
            m_idleScreenTimer.Tick += m_idleScreenTimer_Tick;

            // The idle screen timer starts only if the registry flag is missing (which counts as
            // enabled) or set to a nonzero value.
            if (this.IdleScreenFeatureEnabled)
            {
                m_idleScreenTimer.Start();
            }
        }

        /// <summary>
        /// The getter treats a missing key or a missing value as enabled, writes 1 so the default
        /// is persisted, and returns true. Otherwise any stored value other than 0 counts as
        /// enabled, so 2 returns true. The setter applies the timer state first and then stores 1
        /// or 0.
        /// </summary>
        internal bool IdleScreenFeatureEnabled
        {
            get
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(RegistryKeyPath, true))
                {
                    if (key == null)
                    {
                        using (RegistryKey subKey = Registry.LocalMachine.CreateSubKey(RegistryKeyPath))
                        {
                            subKey.SetValue(IdleScreenRegistryValue,
                                            IdleScreenEnabledValue,
                                            RegistryValueKind.DWord);
                            subKey.Flush();
                        }
                        return true;
                    }
                    else
                    {
                        object value = key.GetValue(IdleScreenRegistryValue);
                        if (value == null)
                        {
                            key.SetValue(IdleScreenRegistryValue,
                                         IdleScreenEnabledValue,
                                         RegistryValueKind.DWord);
                            key.Flush();
                            return true;
                        }
                        else
                        {
                            return (int)value != IdleScreenDisabledValue;
                        }
                    }
                }
            }
            set
            {
                IdleScreenTimerEnabled = value;

                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(RegistryKeyPath, true))
                {
                    key.SetValue(IdleScreenRegistryValue, value
                                                    ? IdleScreenEnabledValue
                                                    : IdleScreenDisabledValue,
                                                    RegistryValueKind.DWord);
                    key.Flush();
                }
            }
        }

        internal bool IdleScreenTimerEnabled
        {
            get
            {
                return m_idleScreenTimer.Enabled;
            }
            set
            {
                this.m_invoker.InvokeIfRequired(t => 
                    {
                        // Skips the assignment when the timer is already in the requested state.
                        if (m_idleScreenTimer.Enabled == value)
                        {
                            return;
                        }

                        m_idleScreenTimer.Enabled = value;
                    });
            }
        }

        /// <summary>
        /// Fires only when something subscribes to IdleScreenTimeout. In that case SystemIdle is
        /// raised before the idle screen notification.
        /// </summary>
        private void m_idleScreenTimer_Tick(object sender, EventArgs e)
        {
            if (IdleScreenTimeout != null)
            {
                this.SystemIdle();
                IdleScreenTimeout(this, EventArgs.Empty);
            }
        }

        private void m_idleTimer_Tick(object sender, EventArgs e)
        {
            this.SystemIdle();
        }

        [EventSubscription(EventTopicNames.SystemInfoChanged, ThreadOption.UserInterface)]
        public void OnSystemInfoChanged(object sender, GenericEventArgs<ISystemInfo> sysInfo)
        {
            // Only a non-null system info triggers a re-read of the default timeout. The interval
            // is changed only if it differs from the current value.
            if (sysInfo.Value != null)
            {
                int sysTimeout = DefaultIdleTimeout;
                // check idle timeout changes
                if (m_idleTimer.Interval != sysTimeout)
                {
                    m_idleTimer.Interval = sysTimeout;
                }
            }
        }

        [EventSubscription(EventTopicNames.ResetIdleTimerRequested, ThreadOption.UserInterface)]
        public void OnResetIdleTimerRequested(object sender, EventArgs args)
        {
            // Reset requests are ignored while the idle timer is disabled, so a timer stopped by
            // autoscrolling or a screen-timeout request is left untouched.
            if (!m_idleTimer.Enabled)
            {
                return;
            }
            
            m_idleTimer.Reset();
            m_idleScreenTimer.ResetIfRunning();
        }

        [EventSubscription(EventTopicNames.AutoScrollingChanged, ThreadOption.UserInterface)]
        public void OnAutoScrollingChanged(object sender, GenericEventArgs<bool> scrolling)
        {
            // Autoscrolling stops only the idle timer; the idle screen timer keeps its state. When
            // scrolling ends, both are reset.
            if (scrolling.Value)
            {
                m_idleTimer.Enabled = false;
            }
            else
            {
                m_idleTimer.Reset();
                m_idleScreenTimer.ResetIfRunning();
            }
        }

        [EventSubscription(EventTopicNames.UseCaseChanged, ThreadOption.UserInterface)]
        public void OnEmployeeValidatedAccessLevelChanged(object sender, GenericEventArgs<NavigationType> navType)
        {

            // Did we enter Supervisor Mode?	
            if (navType.Value == NavigationType.AdministerEmployee ||
                navType.Value == NavigationType.ManageEmployee)
            {
                // The guard keeps repeated supervisor navigations from resetting the elevated
                // timer again.
                if (!m_supervisorMode)
                {
                    m_supervisorMode = true;

                    m_idleTimer.Interval = ConfigurationService.GetCurrentConfiguration().ElevatedUserScreenTimeout;
                    m_idleTimer.Reset();
                }
            }
            // did we exit supervisor mode?
            else if ((navType.Value == NavigationType.PublicMenu) ||
                ((navType.Value & NavigationType.QualifiesForSupervisorMode) == NavigationType.QualifiesForSupervisorMode))
            {
                if (m_supervisorMode)
                {
                    m_supervisorMode = false;

                    m_idleTimer.Interval = DefaultIdleTimeout;
                    m_idleTimer.Reset();
                }
            }
        }

        [EventSubscription(EventTopicNames.RequestEnableScreenTimeout, ThreadOption.UserInterface)]
        public void UpdateRequiredEndHandler(object sender, GenericEventArgs<bool> enabled)
        {
            // Enabling resets the idle timer and restarts the idle screen timer only when the
            // registry flag allows it. Disabling stops both timers.
            if (enabled.Value)
            {
                m_idleTimer.Reset();
                if (this.IdleScreenFeatureEnabled)
                {
                    this.IdleScreenTimerEnabled = true;
                }
            }
            else
            {
                m_idleTimer.Enabled = false;
                this.IdleScreenTimerEnabled = false;
            }
        }

        public bool PreFilterMessage(ref Microsoft.WindowsCE.Forms.Message m)
        {
            WM msg = (WM)m.Msg;

            // Only left-button-down messages count as activity. The method returns false, so the
            // click is still delivered.
            if (msg == WM.LBUTTONDOWN)
            {
                // reset on any mouse down
                m_idleTimer.Reset();
                m_idleScreenTimer.ResetIfRunning();
            }

            return false;
        }
    }
}
