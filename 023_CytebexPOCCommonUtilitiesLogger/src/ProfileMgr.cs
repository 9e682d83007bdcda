using System;
using System.Xml;

namespace Cytebex.POC.Common.Utilities.ProfileMgr
{
    /// <summary>
    /// Reads named entries of a settings store. GroupName, when set, is the element that holds the
    /// sections.
    /// </summary>
    public abstract class Profile
    {
        public string GroupName { get; set; }

        /// <summary>
        /// The entry's text, or null when the store, the section or the entry is missing.
        /// </summary>
        public abstract object GetValue(string section, string entry);

        public object GetValue(string section, string entry, object defaultValue)
        {
            return GetValue(section, entry) ?? defaultValue;
        }
    }

    /// <summary>
    /// Settings read from a .config file: configuration/GroupName/section holds one element per
    /// entry, either &lt;add key="entry" value="..."/&gt; or
    /// &lt;setting name="entry"&gt;&lt;value&gt;...&lt;/value&gt;&lt;/setting&gt;.
    /// </summary>
    public class Config : Profile
    {
        private readonly string _fileName;

        public Config(string fileName)
        {
            _fileName = fileName;
        }

        public override object GetValue(string section, string entry)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                doc.Load(_fileName);
            }
            catch (System.IO.IOException)
            {
                return null;
            }

            XmlNode node = doc.DocumentElement;
            if (!String.IsNullOrEmpty(GroupName))
            {
                node = node[GroupName];
            }
            node = (node == null) ? null : node[section];
            if (node == null)
            {
                return null;
            }

            foreach (XmlNode child in node.ChildNodes)
            {
                if (child.Attributes == null)
                {
                    continue;
                }
                XmlAttribute key = child.Attributes["key"] ?? child.Attributes["name"];
                if (key != null && key.Value == entry)
                {
                    XmlAttribute value = child.Attributes["value"];
                    if (value != null)
                    {
                        return value.Value;
                    }
                    XmlNode valueNode = child["value"];
                    return (valueNode == null) ? child.InnerText : valueNode.InnerText;
                }
            }
            return null;
        }
    }
}
