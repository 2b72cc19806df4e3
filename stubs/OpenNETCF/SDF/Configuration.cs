// Stand-in for OpenNETCF.Configuration (app.config sections read through section handlers), written from the
// callers in this tree. Reads the running program's <exe>.config: <configSections><section name type/> names the
// handler, whose Create gets the section's XML node.
using System;
using System.Collections.Generic;
using System.Xml;

namespace OpenNETCF.Configuration
{
    public interface IConfigurationSectionHandler
    {
        object Create(object parent, object configContext, XmlNode section);
    }

    public static class ConfigurationSettings
    {
        private static readonly Dictionary<string, object> s_sections = new Dictionary<string, object>();

        public static object GetConfig(string sectionName)
        {
            lock (s_sections)
            {
                object result;
                if (s_sections.TryGetValue(sectionName, out result)) return result;
                var doc = new XmlDocument();
                doc.Load(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
                var declaration = doc.SelectSingleNode("/configuration/configSections/section[@name='" + sectionName + "']") as XmlElement;
                var section = doc.SelectSingleNode("/configuration/" + sectionName);
                if (declaration == null || section == null) return null;
                var handler = (IConfigurationSectionHandler)Activator.CreateInstance(Type.GetType(declaration.GetAttribute("type"), true), true);
                result = handler.Create(null, null, section);
                s_sections[sectionName] = result;
                return result;
            }
        }
    }
}
