/*
 * Turns a message XDocument back into LIS2 record strings. ConvertToLis2 reads the delimiters from
 * the header and stores them in instance fields, and then builds every record. _FieldText and
 * _Escape read those fields, so they depend on that order. Because the delimiters live in the
 * instance, a reused converter keeps the last document's delimiters when a later header has none
 * or too few.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Cytebex.POC.Common.ProtocolConnectors.ASTMProtocolConnector
{
    /// <summary>
    /// Writes a LIS2Message document (the reverse of ASTMLis2ToXMLConverter) as LIS2 records, one
    /// string a record ending in CR. The delimiters come from the header's second field. Each
    /// field goes to the place its number gives; components ("X.N.M") are joined with the
    /// component delimiter, and elements of the same number are repeats. Delimiters and control
    /// characters inside values are written as escape sequences.
    /// </summary>
    internal class XMLToASTMLis2Converter
    {
        /// <summary>
        /// The defaults apply until a header with at least four delimiter characters replaces them.
        /// </summary>
        private char _fieldChar = ASTMMessageProtocol.DEFAULT_FIELD_DELIMITER;
        private char _repeatChar = ASTMMessageProtocol.DEFAULT_REPEAT_DELIMITER;
        private char _componentChar = ASTMMessageProtocol.DEFAULT_COMPONENT_DELIMITER;
        private char _escapeChar = ASTMMessageProtocol.DEFAULT_ESCAPE_DELIMITER;

        public List<string> ConvertToLis2(XDocument document)
        {
            var records = new List<string>();
            XElement message = document.Root;
            // A document with no root gives an empty list, not an error.
            if (message == null)
            {
                return records;
            }

            string delimiters = null;
            XElement header = message.Element(ASTMMessageProtocol.HEADER_RECORD);
            if (header != null && header.Element(ASTMMessageProtocol.HEADER_RECORD + ".2") != null)
            {
                delimiters = header.Element(ASTMMessageProtocol.HEADER_RECORD + ".2").Value;
                // With the usual "|\^&", the field is '|', the repeat is '\', the component is '^'
                // and the escape is '&'. A shorter value leaves the current delimiters unchanged.
                if (delimiters.Length >= 4)
                {
                    _fieldChar = delimiters[0];
                    _repeatChar = delimiters[1];
                    _componentChar = delimiters[2];
                    _escapeChar = delimiters[3];
                }
            }

            foreach (XElement record in message.Elements())
            {
                string recordType = record.Name.LocalName;
                // Fields are grouped by number so that elements with the same number become
                // repeats, and the sorted keys give the highest field number.
                var fields = new SortedDictionary<int, List<XElement>>();
                foreach (XElement field in record.Elements())
                {
                    // Names without exactly one number part, such as "P" or "P.2.1", give 0 and
                    // are skipped. Field 1 is collected but never written, because the record type
                    // takes its place.
                    int number = _Number(field.Name.LocalName, 1);
                    if (number < 1)
                    {
                        continue;
                    }

                    if (!fields.ContainsKey(number))
                    {
                        fields.Add(number, new List<XElement>());
                    }

                    fields[number].Add(field);
                }

                // A record with no numbered fields is written as its type and the record delimiter
                // only.
                int lastField = fields.Count > 0 ? fields.Keys.Max() : 1;
                var text = new StringBuilder(recordType);

                // Every number up to the highest gets its field delimiter, so gaps stay empty. For
                // example, fields 2 and 5 of "P" give "P|a|||b".
                for (int number = 2; number <= lastField; number++)
                {
                    text.Append(_fieldChar);
                    if (!fields.ContainsKey(number))
                    {
                        continue;
                    }

                    if (recordType == ASTMMessageProtocol.HEADER_RECORD && number == 2 && delimiters != null && delimiters.Length >= 4)
                    {
                        // The delimiter definition: the field delimiter just written is its first
                        // character.
                        text.Append(delimiters.Substring(1, 3));
                        continue;
                    }

                    // Repeats of one field number are written in document order, joined by the
                    // repeat delimiter.
                    text.Append(string.Join(_repeatChar.ToString(CultureInfo.InvariantCulture), fields[number].Select(_FieldText)));
                }

                text.Append(ASTMMessageProtocol.RECORD_DELIMITER);
                records.Add(text.ToString());
            }

            return records;
        }

        /// <summary>
        /// A leaf element is its escaped text. Children named "X.N.M" are components, grouped by M;
        /// the same M written twice becomes a repeat within that component.
        /// </summary>
        private string _FieldText(XElement field)
        {
            if (!field.HasElements)
            {
                return _Escape(field.Value);
            }

            var components = new SortedDictionary<int, List<string>>();
            foreach (XElement component in field.Elements())
            {
                int number = _Number(component.Name.LocalName, 2);
                if (number < 1)
                {
                    continue;
                }

                if (!components.ContainsKey(number))
                {
                    components.Add(number, new List<string>());
                }

                components[number].Add(_Escape(component.Value));
            }

            // When every child name fails to parse, the field is written empty.
            if (components.Count == 0)
            {
                return string.Empty;
            }

            var text = new StringBuilder();
            // Missing component numbers leave empty places. For example, components 1 and 3
            // holding "a" and "c" give "a^^c".
            for (int number = 1; number <= components.Keys.Max(); number++)
            {
                if (number > 1)
                {
                    text.Append(_componentChar);
                }

                if (components.ContainsKey(number))
                {
                    text.Append(string.Join(_repeatChar.ToString(CultureInfo.InvariantCulture), components[number]));
                }
            }

            return text.ToString();
        }

        /// <summary>
        /// The number at the given place of an element name: "R.3.4" gives 3 at place 1 and 4 at
        /// place 2; 0 when there is none.
        /// </summary>
        private static int _Number(string name, int place)
        {
            string[] parts = name.Split('.');
            int number;
            // The part count must be exactly place + 1. For example, "R.3" at place 2 gives 0, and
            // so does "R.3.4.5".
            return parts.Length == place + 1 && int.TryParse(parts[place], out number) ? number : 0;
        }

        private string _Escape(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }

            var text = new StringBuilder();
            foreach (char character in value)
            {
                // The escape character is tested first, so it becomes "&E&" rather than being left
                // to look like the start of a sequence.
                if (character == _escapeChar)
                {
                    text.Append(_escapeChar).Append('E').Append(_escapeChar);
                }
                else if (character == _fieldChar)
                {
                    text.Append(_escapeChar).Append('F').Append(_escapeChar);
                }
                else if (character == _componentChar)
                {
                    text.Append(_escapeChar).Append('S').Append(_escapeChar);
                }
                else if (character == _repeatChar)
                {
                    text.Append(_escapeChar).Append('R').Append(_escapeChar);
                }
                else if (character < ' ')
                {
                    text.Append(_escapeChar).Append('X').Append(((int)character).ToString("X2", CultureInfo.InvariantCulture)).Append(_escapeChar);
                }
                else
                {
                    text.Append(character);
                }
            }

            return text.ToString();
        }
    }
}
