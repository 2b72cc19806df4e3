/*
 * Gives the application its configuration objects through one service. Device settings are created
 * lazily from the injected DataService and reloaded in place on each SystemInfoChanged event, so
 * callers holding the returned object see updates. Graphics settings are built once in code and
 * cached. Environment settings come from the "environment" configuration section and are cached
 * after the first lookup. Prox reader settings are looked up from the "ProxReader" section on
 * every call.
 */
using System.Drawing;
using System.Drawing.Imaging;
using PC600.Configuration.BusinessEntities;
using PC600.Infrastructure;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Services;
using OpenNETCF;
using OpenNETCF.IoC;
using OpenNETCF.Configuration;

namespace PC600.Configuration.Services
{
	public class ConfigurationService : IConfigurationService
	{
        DatabaseConfiguration m_configuration;
        GraphicsConfiguration m_graphicsConfig;
        EnvironmentConfiguration m_environmentConfig;

		/// <summary>
		/// Set by the container's service injection; it must be in place before
		/// GetCurrentConfiguration first runs, since the constructor reads system info from it.
		/// </summary>
		[ServiceDependency]
		public IDataService DataService { get; set; }

        /// <summary>
        /// Returns the same instance on every call once created; later changes arrive only through
        /// OnSystemInfoChanged.
        /// </summary>
        public IDeviceConfiguration GetCurrentConfiguration()
        {
            if (m_configuration == null)
            {
                m_configuration = new DatabaseConfiguration(DataService);
            }

            return m_configuration;
        }

		[EventSubscription("event:SystemInfoChanged", ThreadOption.UserInterface)]
		public void OnSystemInfoChanged(object sender, GenericEventArgs<ISystemInfo> sysInfo)
		{
			// An event that arrives before the first GetCurrentConfiguration call is ignored; the
			// later constructor reads current system info itself. A null payload leaves the
			// current values untouched.
			if ((sysInfo.Value != null) && (m_configuration != null))
			{
				m_configuration.LoadValues(sysInfo.Value);
			}
		}

        /// <summary>
        /// The first call builds everything and later calls return the cached object. SystemFont
        /// and each size and style must be assigned before the derived fonts are created, because
        /// those fonts read them.
        /// </summary>
        public IGraphicsConfiguration GetGraphicsConfiguration()
        {
            if (m_graphicsConfig == null)
            {
                Color darkGrayColor = Color.FromArgb(69, 69, 69);
                Color lightGrayColor = Color.FromArgb(235, 235, 235);

                m_graphicsConfig = new GraphicsConfiguration();
                // Main system font
                m_graphicsConfig.SystemFont = new Font("Trebuchet MS", 14, FontStyle.Bold);

                m_graphicsConfig.SystemTextColorLight = lightGrayColor;
                m_graphicsConfig.SystemTextColorDark = darkGrayColor;

                m_graphicsConfig.ButtonTextUpColor = darkGrayColor;
                m_graphicsConfig.ButtonTextDownColor = lightGrayColor;

                m_graphicsConfig.ButtonFontSize = 12;
                m_graphicsConfig.ButtonFontStyle = FontStyle.Bold;

                m_graphicsConfig.LeftAlignedButtonLeftMargin = 5;

                // Small Text
                m_graphicsConfig.SmallTextSize = 8;
                m_graphicsConfig.SmallTextStyle = FontStyle.Bold;

                // Standard Text
                m_graphicsConfig.StandardTextSize = 10;
                m_graphicsConfig.StandardTextStyle = FontStyle.Bold;

                // Large Text
                m_graphicsConfig.LargeTextSize = 16;
                m_graphicsConfig.LargeTextStyle = FontStyle.Bold;

                // Very Large Text
                m_graphicsConfig.VeryLargeTextSize = 26;
                m_graphicsConfig.VeryLargeTextStyle = FontStyle.Bold;

                // Huge Text
                m_graphicsConfig.HugeTextSize = 36;
                m_graphicsConfig.HugeTextStyle = FontStyle.Bold;

                // Title Bar
                m_graphicsConfig.TitleTextSize = 10;
                m_graphicsConfig.TitleTextStyle = FontStyle.Bold;

                // Main Screen Header Time Clock
                // Header Time Text
                m_graphicsConfig.HeaderTimeFontSize = 24;
                m_graphicsConfig.HeaderTimeFontStyle = FontStyle.Bold;

                // Header Date Text
                m_graphicsConfig.HeaderDateFontSize = 12;
                m_graphicsConfig.HeaderDateFontStyle = FontStyle.Regular;

                // fonts
                m_graphicsConfig.HeaderTimeTextFont = new Font(m_graphicsConfig.SystemFont.Name, m_graphicsConfig.HeaderTimeFontSize, m_graphicsConfig.HeaderTimeFontStyle);
                m_graphicsConfig.HeaderDateTextFont = new Font(m_graphicsConfig.SystemFont.Name, m_graphicsConfig.HeaderDateFontSize, m_graphicsConfig.HeaderDateFontStyle);
                m_graphicsConfig.StandardTextFont = new Font(m_graphicsConfig.SystemFont.Name, m_graphicsConfig.StandardTextSize, m_graphicsConfig.StandardTextStyle);
                m_graphicsConfig.SmallTextFont = new Font(m_graphicsConfig.SystemFont.Name, m_graphicsConfig.SmallTextSize, m_graphicsConfig.SmallTextStyle);
                m_graphicsConfig.LargeTextFont = new Font(m_graphicsConfig.SystemFont.Name, m_graphicsConfig.LargeTextSize, m_graphicsConfig.LargeTextStyle);
                m_graphicsConfig.VeryLargeTextFont = new Font(m_graphicsConfig.SystemFont.Name, m_graphicsConfig.VeryLargeTextSize, m_graphicsConfig.VeryLargeTextStyle);
                m_graphicsConfig.HugeTextFont = new Font(m_graphicsConfig.SystemFont.Name, m_graphicsConfig.HugeTextSize, m_graphicsConfig.LargeTextStyle);
                m_graphicsConfig.TitleTextFont = new Font(m_graphicsConfig.SystemFont.Name, m_graphicsConfig.TitleTextSize, m_graphicsConfig.TitleTextStyle);
                m_graphicsConfig.ButtonTextFont = new Font(m_graphicsConfig.SystemFont.Name, m_graphicsConfig.ButtonFontSize, m_graphicsConfig.ButtonFontStyle);

                // Idle screen specific elements
                m_graphicsConfig.IdleTimeFont = new Font("Helvetica57-Condensed", 75, FontStyle.Regular);
                m_graphicsConfig.IdleHeaderFooterFont = new Font("Trebuchet MS", 22, FontStyle.Regular);
                m_graphicsConfig.IdleAMPMFont = new Font("Trebuchet MS", 20, FontStyle.Regular);

                // transparency
                m_graphicsConfig.Transparency = new ImageAttributes();
                // Passing the same colour as low and high key limits transparency to that one
                // exact colour.
                m_graphicsConfig.Transparency.SetColorKey(Color.FromArgb(255, 0, 255), Color.FromArgb(255, 0, 255));
            }
            return m_graphicsConfig;
        }

        public IProxReaderConfiguration GetProxReaderConfiguration()
        {
            // A fresh lookup on every call, with no caching in this service; a result of another
            // type makes the cast throw.
            IProxReaderConfiguration config = (ProxReaderConfiguration)ConfigurationSettings.GetConfig("ProxReader");
            return config;
        }

        public IEnvironmentConfiguration GetEnvironmentConfiguration()
        {
            // Only the first call performs the lookup; later calls return the stored instance.
            if (m_environmentConfig == null)
            {
                m_environmentConfig = (EnvironmentConfiguration)ConfigurationSettings.GetConfig("environment");
            }
            return m_environmentConfig;
        }
    }
}
