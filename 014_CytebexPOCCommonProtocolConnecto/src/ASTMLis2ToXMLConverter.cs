/*
 * Turns one ASTM LIS2 message into an XDocument whose root, LIS2Message, holds one element per
 * record and one element per field. The message arrives as a list of record strings with the
 * header first. ConvertToXml resets the delimiters, reads the four actual delimiters from the
 * header, strips non-printable characters and splits each record on the field delimiter. For each
 * non-empty field, _LookupSplitType consults per-record-type tables to decide whether the field
 * stays whole or is split into components or repeats. _RemoveReservedCharacters then decodes
 * escape sequences in every leaf value. The delimiters and the document are instance fields, so
 * one instance must not convert two messages at the same time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Xml.Linq;
using System.Text.RegularExpressions;

namespace Cytebex.POC.Common.ProtocolConnectors.ASTMProtocolConnector
{
    internal class ASTMLis2ToXMLConverter
    {
        /// <summary>
        /// The document under construction; each call builds a new XDocument here and returns that
        /// object, so a document returned earlier is not touched by a later call.
        /// </summary>
        private XDocument _lis2XmlDoc;

        /// <summary>
        /// Defaults, restored by _Initialize; every conversion overwrites all four from header
        /// positions 1 to 4 before any record is split.
        /// </summary>
        private char _fieldChar = '|';
        private char _repeatChar = '\\';
        private char _componentChar = '^';
        private char _escapeChar = '&';

        public ASTMLis2ToXMLConverter()
        {
            _Initialize();
        }

        /// <summary>
        /// Expects one string per record, in order, header first. Throws on fewer than two records,
        /// on a header that does not start with H or is shorter than five characters, and on a
        /// non-empty field at a position missing from its lookup table.
        /// </summary>
        public XDocument ConvertToXml(List<string> lis2Message)
        {
            // clear member variables
            _Initialize();

            // Allocate a string array to hold to lis2 input
            var lis2 = lis2Message.ToArray();

            // create xml document
            _lis2XmlDoc = new XDocument();
            XElement message = new XElement("LIS2Message");
            _lis2XmlDoc.Add(message);

            // Verify message is valid
            if (lis2.Length < 2)
            {
                throw new Exception("LIS2 message invalid.");
            }

            // Get delimiters and what they look like in the Header
            string headerRecord = lis2[0];
            string header;
            string noData;
            // The header test and the delimiter reads use the raw record, before non-printable
            // characters are stripped below.
            if (headerRecord.StartsWith("H"))
            {
                if (headerRecord.Length < 5)
                {
                    throw new Exception("LIS2 message invalid.");
                }
                _fieldChar = headerRecord[1];
                _repeatChar = headerRecord[2];
                _componentChar = headerRecord[3];
                _escapeChar = headerRecord[4];
                // For a header beginning H|\^&|, header becomes |\^& and noData becomes \^&, which
                // is exactly the text the delimiter-definition field holds after splitting on the
                // field character.
                header = headerRecord.Substring(1, 4);
                noData = header.Substring(1, 3);
            }
            else
            {
                throw new Exception("LIS2 message has no header.");
            }

            // Clean out bad characters
            for (var curRec = 0; curRec < lis2.Length; curRec++)
            {
                // Drops every character outside space to tilde, so carriage returns, line feeds,
                // tabs and non-ASCII characters vanish from all records, header included; only the
                // local array copy is rewritten, not the caller's list.
                lis2[curRec] = Regex.Replace(lis2[curRec], "[^ -~]", String.Empty);
            }

            // Parse the LIS2 input, looking at the header chars.
            for (var curRecNum = 0; curRecNum < lis2.Length; curRecNum++)
            {
                // Records left empty by the cleanup, such as a line that held only a terminator,
                // produce no element.
                if (lis2[curRecNum] != String.Empty)
                {
                    string record = lis2[curRecNum];
                    // Index 0 is the record id itself, so field positions below count the id as
                    // field 0.
                    string[] fields = record.Split(_fieldChar);
                    var recId = fields[0];

                    // The record id becomes an element name and must be a valid XML name; XElement
                    // throws otherwise, for instance when a record starts with the field delimiter
                    // and the id is empty.
                    XElement recordId = new XElement(recId);
                    message.Add(recordId);

                    for (int curFieldNum = 0; curFieldNum < fields.Length; curFieldNum++)
                    {
                        // Empty fields skip the table lookup, so a record may carry more trailing
                        // empty fields than its table has entries.
                        if (!String.IsNullOrEmpty(fields[curFieldNum]))
                        {
                            // Lookup the split type
                            var split = _LookupSplitType(recId, curFieldNum);

                            var splitSuccess = true;
                            switch (split)
                            {
                                case SplitType.NoSplit:
                                    {
                                        string value;
                                        // Catches the header's delimiter field (\^& with
                                        // defaults), which escape decoding would otherwise mangle;
                                        // it is written as all four delimiters, giving H.2 = |\^&.
                                        // Any NoSplit field in any record that equals that text
                                        // gets the same replacement.
                                        if (fields[curFieldNum].Equals(noData))
                                        {
                                            value = header;
                                        }
                                        else
                                        {
                                            // Decoding happens after splitting, so an escaped
                                            // delimiter such as &F& lands in the value as a
                                            // literal | and never splits anything.
                                            value = _RemoveReservedCharacters(fields[curFieldNum]);
                                        }
                                        // Element names are the record id, a dot, then the field
                                        // index plus one; the id itself thus becomes H.1 with
                                        // value H.
                                        var field = new XElement(string.Format("{0}.{1}", recId, curFieldNum + 1), value);
                                        recordId.Add(field);
                                        break;
                                    }
                                case SplitType.RepeatSplit:
                                    {
                                        // Each repeat becomes its own sibling element under the
                                        // same name. An O record whose index-4 field holds A\B^C
                                        // yields O.5 = A, then a second O.5 with children O.5.1 =
                                        // B and O.5.2 = C.
                                        var splitRep = _SplitByRepeatDelimiter(fields[curFieldNum]);
                                        for (var curSplRep = 0; curSplRep < splitRep.Length; curSplRep++)
                                        {
                                            if (splitRep[curSplRep].IndexOf(_componentChar) >= 0)
                                            {
                                                var field = new XElement(string.Format("{0}.{1}", recId, curFieldNum + 1));
                                                var splitComp = _SplitByComponentDelimiter(splitRep[curSplRep]);
                                                for (int curSplComp = 0; curSplComp < splitComp.Length; curSplComp++)
                                                {
                                                    var valueComp = new XElement(string.Format("{0}.{1}.{2}", recId, curFieldNum + 1, curSplComp + 1), _RemoveReservedCharacters(splitComp[curSplComp]));
                                                    field.Add(valueComp);
                                                }
                                                recordId.Add(field);
                                            }
                                            else
                                            {
                                                var value = new XElement(string.Format("{0}.{1}", recId, curFieldNum + 1), _RemoveReservedCharacters(splitRep[curSplRep]));
                                                recordId.Add(value);
                                            }
                                        }
                                        break;
                                    }
                                case SplitType.ComponentSplit:
                                    {
                                        // The field element is attached before it is filled; with
                                        // a single component it just receives the decoded text.
                                        var field = new XElement(string.Format("{0}.{1}", recId, curFieldNum + 1));
                                        recordId.Add(field);

                                        var splitStrings = _SplitByComponentDelimiter(fields[curFieldNum]);
                                        // For P|1||PID^^^X, index 3 gives P.4 with children P.4.1
                                        // = PID, P.4.2 and P.4.3 empty, and P.4.4 = X.
                                        if (splitStrings.Length > 1)
                                        {
                                            // Split into components
                                            for (var curSplCompNum = 0; curSplCompNum < splitStrings.Length; curSplCompNum++)
                                            {
                                                // A component holding repeats yields one child per
                                                // repeat, all with the same name; A\B as component 2
                                                // of P.4 gives two P.4.2 elements.
                                                if (splitStrings[curSplCompNum].IndexOf(_repeatChar) >= 0)
                                                {
                                                    // Split components into repeats
                                                    var repComp = _SplitByRepeatDelimiter(splitStrings[curSplCompNum]);
                                                    for (var curRepComp = 0; curRepComp < repComp.Length; curRepComp++)
                                                    {
                                                        var value = new XElement(string.Format("{0}.{1}.{2}", recId, curFieldNum + 1, curSplCompNum + 1), _RemoveReservedCharacters(repComp[curRepComp]));
                                                        field.Add(value);
                                                    }
                                                }
                                                else
                                                {
                                                    var subValue = new XElement(string.Format("{0}.{1}.{2}", recId, curFieldNum + 1, curSplCompNum + 1), _RemoveReservedCharacters(splitStrings[curSplCompNum]));
                                                    field.Add(subValue);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // With one component the repeat delimiter is not split
                                            // here, so A\B stays as the text A\B.
                                            field.Value = _RemoveReservedCharacters(splitStrings[0]);
                                        }
                                        break;
                                    }
                                default:
                                    {
                                        splitSuccess = false;
                                        break;
                                    }
                            }

                            if (!splitSuccess)
                                throw new Exception("Unable to split message record.");
                        }
                        else
                        {
                            // An empty field still yields an empty element, so field positions
                            // stay visible in the XML.
                            var value = new XElement(string.Format("{0}.{1}", recId, curFieldNum + 1));
                            recordId.Add(value);
                        }
                    }
                }
            }

            return _lis2XmlDoc;
        }

        /// <summary>
        /// Puts the default delimiters back so delimiters read from an earlier header do not carry
        /// over.
        /// </summary>
        private void _Initialize()
        {
            _lis2XmlDoc = null;
            _fieldChar = '|';
            _repeatChar = '\\';
            _componentChar = '^';
            _escapeChar = '&';
        }

        /// <summary>
        /// How a field's text is broken up; NoSplit, the first member, is also the value of any
        /// unset array slot.
        /// </summary>
        private enum SplitType
        {
            NoSplit,
            ComponentSplit,
            RepeatSplit,
        }

        /// <summary>
        /// Split rule per field index, with the id at 0, for H records; 14 entries, so a non-empty
        /// header field past index 13 makes the lookup throw.
        /// </summary>
        private readonly SplitType[] _headerFieldPrecedence =
        {
            SplitType.NoSplit,
            SplitType.NoSplit,
            SplitType.ComponentSplit,
            SplitType.NoSplit,
            SplitType.RepeatSplit,
            SplitType.ComponentSplit,
            SplitType.NoSplit,
            SplitType.RepeatSplit,
            SplitType.RepeatSplit,
            SplitType.RepeatSplit,
            SplitType.RepeatSplit,
            SplitType.NoSplit,
            SplitType.NoSplit,
            SplitType.NoSplit
        };

        /// <summary>
        /// Rules for P records, indexed the same way; 35 entries.
        /// </summary>
        private readonly SplitType[] _patientFieldPrecedence =
        {
            SplitType.NoSplit,
            SplitType.NoSplit,
            SplitType.ComponentSplit,
            SplitType.ComponentSplit,
            SplitType.ComponentSplit,
            SplitType.ComponentSplit,
            SplitType.NoSplit,
            SplitType.NoSplit,
            SplitType.NoSplit,
            SplitType.ComponentSplit,
            SplitType.ComponentSplit,
            SplitType.NoSplit,
            SplitType.RepeatSplit,
            SplitType.RepeatSplit,
            SplitType.RepeatSplit,
            SplitType.RepeatSplit,
            SplitType.ComponentSplit,
            SplitType.ComponentSplit,
            SplitType.RepeatSplit,
            SplitType.RepeatSplit,
            SplitType.RepeatSplit,
            SplitType.RepeatSplit,
            SplitType.RepeatSplit,
            SplitType.RepeatSplit,
            SplitType.NoSplit,
            SplitType.ComponentSplit,
            SplitType.NoSplit,
            SplitType.RepeatSplit,
            SplitType.NoSplit,
            SplitType.NoSplit,
            SplitType.NoSplit,
            SplitType.NoSplit,
            SplitType.ComponentSplit,
            SplitType.ComponentSplit,
            SplitType.ComponentSplit
        };

        /// <summary>
        /// Rules for O records; 31 entries.
        /// </summary>
        private readonly SplitType[] _orderFieldPrecedence =
        {
            SplitType.NoSplit,
            SplitType.NoSplit,
            SplitType.ComponentSplit,
            SplitType.ComponentSplit,
            SplitType.RepeatSplit,
            SplitType.NoSplit,
            SplitType.NoSplit,
            SplitType.NoSplit,
            SplitType.NoSplit,
            SplitType.ComponentSplit,
            SplitType.ComponentSplit,
            SplitType.NoSplit,
            SplitType.NoSplit,
            SplitType.ComponentSplit,
            SplitType.NoSplit,
            SplitType.ComponentSplit,
            SplitType.RepeatSplit,
            SplitType.RepeatSplit,
            SplitType.RepeatSplit,
            SplitType.RepeatSplit,
            SplitType.RepeatSplit,
            SplitType.RepeatSplit,
            SplitType.NoSplit,
            SplitType.ComponentSplit,
            SplitType.ComponentSplit,
            SplitType.NoSplit,
            SplitType.NoSplit,
            SplitType.ComponentSplit,
            SplitType.NoSplit,
            SplitType.RepeatSplit,
            SplitType.RepeatSplit
        };

        /// <summary>
        /// Rules for Q records; 13 entries.
        /// </summary>
        private readonly SplitType[] _queryFieldPrecedence =
        {
            SplitType.NoSplit,
            SplitType.NoSplit,
            SplitType.ComponentSplit,
            SplitType.ComponentSplit,
            SplitType.RepeatSplit,
            SplitType.NoSplit,
            SplitType.RepeatSplit,
            SplitType.NoSplit,
            SplitType.RepeatSplit,
            SplitType.RepeatSplit,
            SplitType.RepeatSplit,
            SplitType.RepeatSplit,
            SplitType.NoSplit
        };

        /// <summary>
        /// Rules for R records; 14 entries.
        /// </summary>
        private readonly SplitType[] _resultFieldPrecedence =
        {
            SplitType.NoSplit,
            SplitType.NoSplit,
            SplitType.ComponentSplit,
            SplitType.ComponentSplit,
            SplitType.NoSplit,
            SplitType.RepeatSplit,
            SplitType.NoSplit,
            SplitType.NoSplit,
            SplitType.NoSplit,
            SplitType.NoSplit,
            SplitType.ComponentSplit,
            SplitType.NoSplit,
            SplitType.NoSplit,
            SplitType.ComponentSplit
        };

        /// <summary>
        /// Rules for C records; 5 entries.
        /// </summary>
        private readonly SplitType[] _commentFieldPrecedence =
        {
            SplitType.NoSplit,
            SplitType.NoSplit,
            SplitType.NoSplit,
            SplitType.ComponentSplit,
            SplitType.NoSplit
        };

        /// <summary>
        /// Rules for L records: three unset slots, so indexes 0 to 2 are all NoSplit and a
        /// non-empty fourth field throws.
        /// </summary>
        private readonly SplitType[] _terminatorFieldPrecedence = new SplitType[3];

        /// <summary>
        /// Maps a record id and 0-based field index to a split rule by indexing the table for that
        /// id.
        /// </summary>
        private SplitType _LookupSplitType(string recordId, int fieldNumber)
        {
            SplitType fieldSplitType;
            try
            {
                switch (recordId)
                {
                    case "H":
                        fieldSplitType = _headerFieldPrecedence[fieldNumber];
                        break;

                    case "P":
                        fieldSplitType = _patientFieldPrecedence[fieldNumber];
                        break;

                    case "O":
                        fieldSplitType = _orderFieldPrecedence[fieldNumber];
                        break;

                    case "R":
                        fieldSplitType = _resultFieldPrecedence[fieldNumber];
                        break;

                    case "C":
                        fieldSplitType = _commentFieldPrecedence[fieldNumber];
                        break;

                    case "Q":
                        fieldSplitType = _queryFieldPrecedence[fieldNumber];
                        break;

                    case "L":
                        fieldSplitType = _terminatorFieldPrecedence[fieldNumber];
                        break;

                    // Any other record id uses RepeatSplit for every field, the id itself
                    // included, and never runs out of range.
                    default:
                        fieldSplitType = SplitType.RepeatSplit;
                        break;
                }
            }
            catch (Exception e)
            {
                // An index past a table's end, or any other failure, surfaces as
                // ArgumentOutOfRangeException carrying the original exception's text.
                throw new ArgumentOutOfRangeException("Error in LIS converter:" + e);
            }

            return fieldSplitType;
        }

        /// <summary>
        /// Decodes one value's escape sequences. With default delimiters, &amp;F&amp;, &amp;S&amp;,
        /// &amp;R&amp; and &amp;E&amp; give |, ^, \ and &amp;; &amp;H&amp; and &amp;N&amp; give the
        /// text &lt;b&gt; and &lt;/b&gt;; &amp;Xhh&amp; gives the character with hex code hh. Null
        /// or empty input returns an empty string.
        /// </summary>
        private string _RemoveReservedCharacters(string fieldString)
        {
            string cleanString = string.Empty;
            if (!string.IsNullOrEmpty(fieldString))
            {
                int location = fieldString.IndexOf(_escapeChar);
                while (location >= 0)
                {
                    // Text before the next escape character is copied unchanged, and fieldString
                    // then starts at that escape character.
                    cleanString += fieldString.Substring(0, location);
                    fieldString = fieldString.Substring(location);
                    // Each check below consumes at most one sequence, in the order F, S, R, E, H,
                    // N, X, so adjacent ones like &F&&S& can both go in one pass; an unchanged
                    // length afterwards means nothing matched.
                    int lengthBefore = fieldString.Length;

                    string lis2Tag = _escapeChar + "F" + _escapeChar;
                    if (fieldString.IndexOf(lis2Tag) == 0)
                    {
                        cleanString += _fieldChar.ToString(CultureInfo.InvariantCulture);
                        fieldString = fieldString.Substring(lis2Tag.Length);
                    }

                    lis2Tag = _escapeChar + "S" + _escapeChar;
                    if (fieldString.IndexOf(lis2Tag) == 0)
                    {
                        cleanString += _componentChar.ToString(CultureInfo.InvariantCulture);
                        fieldString = fieldString.Substring(lis2Tag.Length);
                    }

                    lis2Tag = _escapeChar + "R" + _escapeChar;
                    if (fieldString.IndexOf(lis2Tag) == 0)
                    {
                        cleanString += _repeatChar.ToString(CultureInfo.InvariantCulture);
                        fieldString = fieldString.Substring(lis2Tag.Length);
                    }

                    lis2Tag = _escapeChar + "E" + _escapeChar;
                    if (fieldString.IndexOf(lis2Tag) == 0)
                    {
                        cleanString += _escapeChar.ToString(CultureInfo.InvariantCulture);
                        fieldString = fieldString.Substring(lis2Tag.Length);
                    }

                    lis2Tag = _escapeChar + "H" + _escapeChar;
                    if (fieldString.IndexOf(lis2Tag) == 0)
                    {
                        // Added as plain text of the value; XElement escapes the angle brackets if
                        // the document is saved.
                        cleanString += "<b>";
                        fieldString = fieldString.Substring(lis2Tag.Length);
                    }

                    lis2Tag = _escapeChar + "N" + _escapeChar;
                    if (fieldString.IndexOf(lis2Tag) == 0)
                    {
                        cleanString += "</b>";
                        fieldString = fieldString.Substring(lis2Tag.Length);
                    }

                    // The hex digits run up to the next escape character and must parse as hex, so
                    // &X41& gives A; with no closing escape or non-hex digits nothing is consumed
                    // here.
                    lis2Tag = _escapeChar + "X";
                    if (fieldString.IndexOf(lis2Tag) == 0)
                    {
                        string hexString = fieldString.Substring(lis2Tag.Length);
                        var endOfNumber = hexString.IndexOf(_escapeChar);
                        int number;
                        if (endOfNumber >= 0 &&
                            Int32.TryParse(hexString.Substring(0, endOfNumber), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out number))
                        {
                            // Extends the tag over the digits and the closing escape so exactly
                            // that much is removed.
                            lis2Tag = lis2Tag + hexString.Substring(0, endOfNumber + 1);

                            // Codes below 0x20, e.g. &X0D& for carriage return, come through even
                            // though raw control characters were stripped earlier; a value parsing
                            // negative, such as FFFFFFFF, also lands here and keeps only its low
                            // byte.
                            if (number < 0x20)
                            {
                                var asciiChar = (char)(number & 0xff);
                                cleanString += asciiChar.ToString(CultureInfo.InvariantCulture);
                            }
                            else
                            {
                                // The cast keeps the low 16 bits, so hex 10041 also yields A.
                                var unicodeChar = (char)number;
                                cleanString += unicodeChar.ToString(CultureInfo.InvariantCulture);
                            }
                            fieldString = fieldString.Substring(lis2Tag.Length);
                        }
                    }

                    // Scanning then resumes one character later, so &Q& comes out unchanged.
                    if (fieldString.Length == lengthBefore)
                    {
                        // Unknown escape sequence: keep the escape character as text
                        cleanString += fieldString.Substring(0, 1);
                        fieldString = fieldString.Substring(1);
                    }

                    location = fieldString.IndexOf(_escapeChar);
                }

                // Appends whatever follows the last escape sequence, or the whole value when it
                // had none.
                if (fieldString.Length > 0)
                {
                    cleanString += fieldString;
                }
            }

            return cleanString;
        }

        /// <summary>
        /// Uses string.Split, so an empty string gives one empty part and adjacent delimiters give
        /// empty parts.
        /// </summary>
        private string[] _SplitByComponentDelimiter(string incomingString)
        {
            var splitString = incomingString.Split(_componentChar);
            return splitString;
        }

        /// <summary>
        /// Same for the repeat delimiter; both use the delimiters read from the current header.
        /// </summary>
        private string[] _SplitByRepeatDelimiter(string incomingString)
        {
            var splitString = incomingString.Split(_repeatChar);
            return splitString;
        }
    }
}
