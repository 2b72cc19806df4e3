/*
 * Holds terminal environment settings and builds them from an XML configuration section. The
 * constructor sets defaults. Create starts from a fresh defaulted instance and overwrites each
 * setting whose child element it recognises. ConfigurationService casts the result of its
 * "environment" lookup to this type. Element names match case-insensitively, and unknown elements,
 * including comment nodes, are ignored. A later duplicate element overwrites an earlier one.
 */
using System;
using OpenNETCF.Configuration;
using System.Xml;
using OpenNETCF.IO;
using System.Net;
using PC600.Infrastructure.BusinessEntities;

namespace PC600.Configuration.BusinessEntities
{
    class EnvironmentConfiguration : IEnvironmentConfiguration, IConfigurationSectionHandler
    {
        public bool ShowDataSyncStatus { get; set; }
        public IPAddress StaticDNS { get; set; }
        public bool AllowDiscovery { get; set; }
        public string TerminalWebServer { get; set; }
        public bool RestrictHostedModeOptions { get; set; }
        public int MemUsageWarning { get; set; }
        public int MemUsageError { get; set; }
        public bool FireHostUpdateFailures { get; set; }

        /// <summary>
        /// These defaults remain in every instance Create returns unless a matching element
        /// replaces them.
        /// </summary>
        public EnvironmentConfiguration()
        {
            ShowDataSyncStatus = false;
            StaticDNS = IPAddress.Parse("208.67.222.222");
            AllowDiscovery = true;
            TerminalWebServer = "terminal.timeclock.example";
            RestrictHostedModeOptions = true;
            MemUsageError = 80;
            MemUsageWarning = 70;
            FireHostUpdateFailures = false;
        }

        /// <summary>
        /// The parent and configContext arguments are not used. Each call returns a new instance
        /// built only from this section's child elements.
        /// </summary>
        public object Create(object parent, object configContext, XmlNode section)
        {
            EnvironmentConfiguration envConfig = new EnvironmentConfiguration();

            foreach (XmlNode element in section.ChildNodes)
            {
                switch (element.Name.ToLower())
                {
                    case "showdatasyncstatus":
                        // For this and the next two settings, unparsable text is swallowed and the
                        // default is kept. For example, "yes" leaves ShowDataSyncStatus false.
                        try
                        {
                            envConfig.ShowDataSyncStatus = Boolean.Parse(element.InnerText);
                        }
                        catch { }
                        break;
                    case "staticdns":
                        try
                        {
                            envConfig.StaticDNS = IPAddress.Parse(element.InnerText);
                        }
                        catch { }
                        break;
                    case "allowdiscovery":
                        try
                        {
                            envConfig.AllowDiscovery = Boolean.Parse(element.InnerText);
                        }
                        catch { }
                        break;
                    // The element name differs from the property it sets, and its text is stored
                    // as-is with no parsing or validation.
                    case "hostedwebserver":
                        envConfig.TerminalWebServer = element.InnerText;
                        break;
                    // From here on, parsing has no try/catch, so text such as "abc" makes Create
                    // throw instead of keeping the default.
                    case "restricthostedmodeoptions":
                        envConfig.RestrictHostedModeOptions = Boolean.Parse(element.InnerText);
                        break;
                    case "memusagewarning":
                        envConfig.MemUsageWarning = Int32.Parse(element.InnerText);
                        break;
                    case "memusageerror":
                        envConfig.MemUsageError = Int32.Parse(element.InnerText);
                        break;
                    case "firehostupdatefailures":
                        envConfig.FireHostUpdateFailures = Boolean.Parse(element.InnerText);
                        break;
                }
            }

            return envConfig;
        }

        /// <summary>
        /// Reads AllowDiscovery from section Main of the INI file, where "1" means true and "0"
        /// means false. A missing key, a non-numeric value or a file that cannot be read all give
        /// true, replacing whatever value config held before.
        /// </summary>
        private void LoadDiscoveryFromIni(ref EnvironmentConfiguration config)
        {
            try
            {
                IniFile ini = new IniFile(@"\FlashDisk\PC600.ini");
                config.AllowDiscovery = ini.Get("Main", "AllowDiscovery", true);
            }
            catch (Exception)
            { 
                
            }
        }
    }
}
