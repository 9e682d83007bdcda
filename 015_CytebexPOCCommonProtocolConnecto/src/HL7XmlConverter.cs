using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Cytebex.POC.Common.ProtocolConnectors.HL7ProtocolConnector
{
    /// <summary>
    /// Converts an HL7 v2 message to XML and back. Each segment becomes an element named by its
    /// ID, each field an element "SEG.n", each component "SEG.n.m" and each subcomponent
    /// "SEG.n.m.k"; a repeated field gives sibling elements of the same name. MSH.1 holds the field
    /// separator and MSH.2 the encoding characters, as in the standard.
    /// </summary>
    public class HL7XmlConverter
    {
        public HL7XmlConverter()
        {
            XmlMessageTag = "HL7Message";
            HeaderIdentifier = "MSH";
            SegmentDelimiter = '\r';
            Delimiters = new[] { '|', '^', '~', '\\', '&' };
        }

        public string XmlMessageTag { get; set; }

        public string HeaderIdentifier { get; set; }

        public char SegmentDelimiter { get; set; }

        /// <summary>
        /// Field, component, repeat, escape and subcomponent delimiters, in that order. When
        /// parsing, the delimiters a message declares in its header are used instead.
        /// </summary>
        public char[] Delimiters { get; set; }

        public XDocument ConvertToXml(string hl7Message)
        {
            char[] delimiters = (char[])Delimiters.Clone();
            XElement root = new XElement(XmlMessageTag);

            foreach (string line in hl7Message.Split(SegmentDelimiter))
            {
                string segment = line.Trim('\n');
                if (segment.Length == 0)
                {
                    continue;
                }

                bool isHeader = segment.StartsWith(HeaderIdentifier) && segment.Length > HeaderIdentifier.Length;
                if (isHeader)
                {
                    // The header declares the delimiters: MSH|^~\&|...
                    delimiters[0] = segment[HeaderIdentifier.Length];
                    int encodingEnd = segment.IndexOf(delimiters[0], HeaderIdentifier.Length + 1);
                    string encoding = encodingEnd < 0 ? segment.Substring(HeaderIdentifier.Length + 1) : segment.Substring(HeaderIdentifier.Length + 1, encodingEnd - HeaderIdentifier.Length - 1);
                    for (int i = 0; i < encoding.Length && i < 4; i++)
                    {
                        delimiters[i + 1] = encoding[i];
                    }
                }

                string[] fields = segment.Split(delimiters[0]);
                string name = fields[0];
                XElement segmentElement = new XElement(name);

                if (isHeader)
                {
                    segmentElement.Add(new XElement(name + ".1", delimiters[0].ToString()));
                    segmentElement.Add(new XElement(name + ".2", fields.Length > 1 ? fields[1] : string.Empty));
                }

                for (int i = isHeader ? 2 : 1; i < fields.Length; i++)
                {
                    string fieldName = name + "." + (isHeader ? i + 1 : i);
                    foreach (string repetition in fields[i].Split(delimiters[2]))
                    {
                        segmentElement.Add(_ToElement(fieldName, repetition, delimiters, 1));
                    }
                }

                root.Add(segmentElement);
            }

            return new XDocument(root);
        }

        public string ConvertToHL7(XDocument xmlMessage)
        {
            XElement root = xmlMessage.Element(XmlMessageTag);
            StringBuilder message = new StringBuilder();

            foreach (XElement segment in root.Elements())
            {
                string name = segment.Name.LocalName;
                bool isHeader = name == HeaderIdentifier;
                List<string> fields = _Join(segment, 0);

                message.Append(name);
                if (isHeader)
                {
                    // MSH.1 and MSH.2 are the delimiters themselves.
                    message.Append(Delimiters[0]).Append(new string(Delimiters, 1, 4));
                }
                for (int i = isHeader ? 3 : 1; i < fields.Count; i++)
                {
                    message.Append(Delimiters[0]).Append(fields[i]);
                }
                message.Append(SegmentDelimiter);
            }

            return message.ToString();
        }

        /// <summary>
        /// level 1 splits a field into components, level 2 a component into subcomponents.
        /// </summary>
        private XElement _ToElement(string name, string value, char[] delimiters, int level)
        {
            char separator = level == 1 ? delimiters[1] : delimiters[4];
            if (level > 2 || value.IndexOf(separator) < 0)
            {
                return new XElement(name, value);
            }

            XElement element = new XElement(name);
            string[] parts = value.Split(separator);
            for (int i = 0; i < parts.Length; i++)
            {
                element.Add(_ToElement(name + "." + (i + 1), parts[i], delimiters, level + 1));
            }
            return element;
        }

        /// <summary>
        /// Returns the text of the numbered children of an element, placed by their number, with
        /// index 0 unused. level is that of the children: 0 fields, 1 components, 2
        /// subcomponents. Fields of the same number are repeats.
        /// </summary>
        private List<string> _Join(XElement parent, int level)
        {
            List<string> values = new List<string> { string.Empty };

            foreach (XElement child in parent.Elements())
            {
                string localName = child.Name.LocalName;
                int position;
                if (!int.TryParse(localName.Substring(localName.LastIndexOf('.') + 1), out position) || position < 1)
                {
                    continue;
                }
                while (values.Count <= position)
                {
                    values.Add(null);
                }

                string text = _Text(child, level);
                values[position] = values[position] == null || level > 0 ? text : values[position] + Delimiters[2] + text;
            }

            return values.Select(v => v ?? string.Empty).ToList();
        }

        private string _Text(XElement element, int level)
        {
            if (!element.HasElements || level >= 2)
            {
                return element.Value;
            }

            char separator = level == 0 ? Delimiters[1] : Delimiters[4];
            return string.Join(separator.ToString(), _Join(element, level + 1).Skip(1));
        }
    }
}
