/*
 * Helpers that create an XML element and add text to it only when there is a value.
 */
using System;
using System.Xml;

namespace PC600.Padarn {
	// utility to create nodes, skips creation if empty
	internal class SerializerUtils {
		/// <summary>
		/// A null or empty value yields an empty element; otherwise NUL characters at either end
		/// are trimmed from the text.
		/// </summary>
		public static XmlNode CreateNode(XmlDocument doc, string name, string value) {
			XmlNode xn = doc.CreateNode(XmlNodeType.Element, name, String.Empty);
			if (!String.IsNullOrEmpty(value))
				xn.AppendChild(doc.CreateTextNode(value.Trim('\0')));
			return xn;
		}
		public static XmlNode CreateNode(XmlDocument doc, string name, double value) {
			XmlNode xn = doc.CreateNode(XmlNodeType.Element, name, String.Empty);
			if (!String.IsNullOrEmpty(value.ToString().Trim('\0')))
				xn.AppendChild(doc.CreateTextNode(value.ToString()));
			return xn;
		}
	}
}
