using System;
using System.Globalization;
using System.Xml;

namespace THCUtils
{
    /// <summary>
    /// Attribute helpers for the setup file.
    /// </summary>
    public static class XmlUtils
    {
        public static XmlAttribute CreateAttribute(XmlDocument doc, string name, string value)
        {
            XmlAttribute attr = doc.CreateAttribute(name);
            attr.Value = value ?? string.Empty;
            return attr;
        }

        public static XmlAttribute CreateAttribute(XmlDocument doc, string name, int value)
        {
            return CreateAttribute(doc, name, value.ToString(CultureInfo.InvariantCulture));
        }

        public static XmlAttribute CreateAttribute(XmlDocument doc, string name, bool value)
        {
            return CreateAttribute(doc, name, value.ToString());
        }

        /// <summary>The attribute's text, or null when it is missing or empty.</summary>
        public static string GetAttribute(XmlNode node, string name)
        {
            return GetAttribute(node, name, null);
        }

        /// <summary>The attribute's text, or <paramref name="defaultValue"/> when it is missing or empty.</summary>
        public static string GetAttribute(XmlNode node, string name, string defaultValue)
        {
            XmlAttribute attr = node.Attributes == null ? null : node.Attributes[name];
            if (attr == null || string.IsNullOrEmpty(attr.Value)) return defaultValue;
            return attr.Value;
        }

        /// <summary>The attribute converted to T, or default(T) when it is missing or empty.</summary>
        public static T GetAttribute<T>(XmlNode node, string name)
        {
            string value = GetAttribute(node, name);
            if (value == null) return default(T);
            return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }
    }
}
