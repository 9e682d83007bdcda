/*
 * Provides HL7 v3 data types that serialize into the XML element their caller has opened. Most
 * WriteXml methods only add attributes, so the caller owns the start and end tags. Most ReadXml
 * methods expect the reader on that element and read its attributes by index. BaseHL7DataType adds
 * the shared VT and PROB attributes, and subclasses call it after writing or reading their own. CE
 * and PN also carry child elements and read them through a subtree reader. ED and ST carry element
 * text. The numeric and time types use MinValue sentinels to mean "no value" and fall back to a
 * NULL attribute.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Globalization;

namespace Cytebex.POC.Common.POCT1Messages.HL7V3DataTypes
{
    #region Base Class

    /// <summary>
    /// Holds the VT and PROB attributes that every data type in this file can carry.
    /// </summary>
    public class BaseHL7DataType : IXmlSerializable
    {
        public BaseHL7DataType()
        {
            // An empty string means the attribute is absent; WriteXml skips empty values.
            VT = string.Empty;
            PROB = string.Empty;
        }

        public string VT { get; set; }
        public string PROB { get; set; }

        public virtual bool Validate()
        {
            // Always true, so a subclass's result rests entirely on its own check ANDed with this.
            return true;
        }

        /// <summary>
        /// Only attributes are written, so this must run while the caller's start element is still
        /// open and before any child element or text is written.
        /// </summary>
        public virtual void WriteXml(XmlWriter writer)
        {
            if (!string.IsNullOrEmpty(VT))
                writer.WriteAttributeString("VT", VT);
            if (!string.IsNullOrEmpty(PROB))
                writer.WriteAttributeString("PROB", PROB);
        }

        public virtual void ReadXml(XmlReader reader)
        {
            // With no attributes nothing changes and the reader is not moved.
            if (reader.AttributeCount > 0)
            {
                for (int i = 0; i < reader.AttributeCount; i++)
                {
                    // MoveToAttribute leaves the reader on an attribute. After the loop it sits on
                    // the last one, and the next Read continues from there to the element's
                    // content.
                    reader.MoveToAttribute(i);

                    // Names other than VT and PROB are ignored, so subclasses can read the same
                    // attributes first without conflict.
                    switch (reader.Name)
                    {
                        case HL7V3CommonDefinitions.VALIDITY_TAG:
                            VT = reader.Value;
                            break;
                        case HL7V3CommonDefinitions.PROBABILITY_TAG:
                            PROB = reader.Value;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// An IXmlSerializable implementation returns null here.
        /// </summary>
        public virtual System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }
    }

    #endregion

    #region Common Definitions

    /// <summary>
    /// Holds the attribute and element names shared by the types below, plus code lists for
    /// compression, encoding and null flavours.
    /// </summary>
    public class HL7V3CommonDefinitions
    {
        public enum CompressionTypes
        {
            DF,
            GZ,
            ZL,
            Z
        }

        public enum EncodingTypes
        {
            B64,
            TXT
        }

        /// <summary>
        /// These are null-flavour codes. The NULL string properties below are plain strings and are
        /// not checked against this list, though TS.WriteXml defaults to "UNK", which appears here.
        /// </summary>
        public enum NullValues
        {
            NI,
            NA,
            UNK,
            NASK,
            ASKU,
            NAV,
            OTH,
            PINF,
            NINF
        }

        /// <summary>
        /// Several WriteXml methods write literal names such as "V" and "NULL", while ReadXml
        /// matches these constants. The two must stay equal for values to round-trip.
        /// </summary>
        public const string VALIDITY_TAG = "VT";
        public const string PROBABILITY_TAG = "PROB";
        public const string VALUE_TAG = "V";
        public const string DISPLAY_NAME_TAG = "DN";
        public const string OID_TAG = "S";
        public const string AUTHORITY_NAME_TAG = "SN";
        public const string CODE_SET_VERSION_TAG = "SV";
        public const string ALTERNATE_TEXT_TAG = "TRANSLTN";
        public const string NULL_TAG = "NULL";
        public const string ENCODING_TAG = "ENC";
        public const string COMPRESSION_TAG = "COMPN";
        public const string INTEGRITY_TAG = "IC";
        public const string MIME_TYPE_TAG = "MT";
        public const string GIVEN_TAG = "GIV";
        public const string MID_TAG = "MID";
        public const string FAMILY_TAG = "FAM";
        public const string PREFIX_TAG = "PFX";
        public const string SUFFIX_TAG = "SFX";
        public const string DELIMITER_TAG = "DEL";
        public const string UNITS_TAG = "U";
    }

    #endregion

    #region HL7_V3 Data Types

    /// <summary>
    /// Represents a coded value with its code system attributes, plus any number of translations
    /// written as TRANSLTN child elements, each holding a CV.
    /// </summary>
    public class HL7V3_CE : BaseHL7DataType
    {
        public HL7V3_CE()
        {
            V = string.Empty;
            DN = string.Empty;
            S = string.Empty;
            SN = string.Empty;
            SV = string.Empty;
            // The list is created here because WriteXml reads TRANSLTN.Count without a null check.
            TRANSLTN = new List<HL7V3_CV>();
        }

        public string V { get; set; }
        public string DN { get; set; }
        public string S { get; set; }
        public string SN { get; set; }
        public string SV { get; set; }

        public List<HL7V3_CV> TRANSLTN { get; set; }

        public override bool Validate()
        {
            // Valid only when V is non-empty; the translations are not validated.
            bool isValid = (!string.IsNullOrEmpty(V));
            isValid &= base.Validate();
            return isValid;
        }

        public override void WriteXml(XmlWriter writer)
        {
            // V is written even when empty, so the attribute is always present.
            writer.WriteAttributeString("V", V);

            if (!string.IsNullOrEmpty(S))
                writer.WriteAttributeString("S", S);
            if (!string.IsNullOrEmpty(SN))
                writer.WriteAttributeString("SN", SN);
            if (!string.IsNullOrEmpty(SV))
                writer.WriteAttributeString("SV", SV);
            if (!string.IsNullOrEmpty(DN))
                writer.WriteAttributeString("DN", DN);
            // Base attributes must come before the TRANSLTN loop, because XmlWriter cannot add
            // attributes once a child element has started.
            base.WriteXml(writer);
            if (TRANSLTN.Count > 0)
            {
                foreach(HL7V3_CV d in TRANSLTN)
                {
                    // Each translation gets its own TRANSLTN element. CV writes only attributes,
                    // so the element has no content and WriteEndElement closes it as an empty
                    // element.
                    writer.WriteStartElement(HL7V3CommonDefinitions.ALTERNATE_TEXT_TAG);
                    d.WriteXml(writer);
                    writer.WriteEndElement(); //end alternate text
                }
            }
        }

        public override void ReadXml(XmlReader reader)
        {
            // The subtree reader stops at this element's end, so the child loop below cannot read
            // into the siblings that follow it.
            XmlReader subReader = reader.ReadSubtree();
            // A subtree reader starts before its root, so one Read is needed to land on this
            // element and see its attributes.
            subReader.Read();
            if (subReader.AttributeCount > 0)
            {
                for (int i = 0; i < subReader.AttributeCount; i++)
                {
                    subReader.MoveToAttribute(i);
                    switch (subReader.Name)
                    {
                        case HL7V3CommonDefinitions.VALUE_TAG:
                            V = subReader.Value;
                            break;
                        case HL7V3CommonDefinitions.DISPLAY_NAME_TAG:
                            DN = subReader.Value;
                            break;
                        case HL7V3CommonDefinitions.OID_TAG:
                            S = subReader.Value;
                            break;
                        case HL7V3CommonDefinitions.AUTHORITY_NAME_TAG:
                            SN = subReader.Value;
                            break;
                        case HL7V3CommonDefinitions.CODE_SET_VERSION_TAG:
                            SV = subReader.Value;
                            break;
                        default:
                            // Unmatched attributes, such as VT and PROB, are left for
                            // base.ReadXml, which walks the same attributes again.
                            continue;
                    }
                }
                base.ReadXml(subReader);
            }

            // Read moves from the last attribute into the element's content. TRANSLTN elements
            // written by WriteXml close themselves, so the first end tag seen is this element's
            // own.
            while (subReader.Read())
            {
                if (subReader.NodeType == XmlNodeType.EndElement)
                    return;                
                if (subReader.Name == HL7V3CommonDefinitions.ALTERNATE_TEXT_TAG)
                {
                    HL7V3_CV t = new HL7V3_CV();
                    // The CV reads its attributes from the TRANSLTN element the subtree reader is
                    // on; any other child nodes are passed over.
                    t.ReadXml(subReader);                    
                    TRANSLTN.Add(t);
                }
            }
        }
    }

    /// <summary>
    /// Represents a simple code: just V and an optional display name DN.
    /// </summary>
    public class HL7V3_CS : BaseHL7DataType
    {
        public HL7V3_CS()
        {
            V = string.Empty;
            DN = string.Empty;
        }

        /// <summary>
        /// Values are stored as given, with no check; Validate rejects a null or empty code.
        /// </summary>
        public HL7V3_CS(string valueCode, string displayName)
        {
            V = valueCode;
            DN = displayName;
        }

        public string V { get; set; }
        public string DN { get; set; }

        public override bool Validate()
        {
            bool isValid = (!string.IsNullOrEmpty(V));
            isValid &= base.Validate();
            return isValid;
        }

        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString("V", V);
            if (!string.IsNullOrEmpty(DN))
                writer.WriteAttributeString("DN", DN);
            base.WriteXml(writer);
        }

        public override void ReadXml(XmlReader reader)
        {
            // Only attributes are read; the reader is not moved into the element's content. With
            // no attributes the base call is skipped as well.
            if (reader.AttributeCount > 0)
            {
                for (int i = 0; i < reader.AttributeCount; i++)
                {
                    reader.MoveToAttribute(i);
                    switch (reader.Name)
                    {
                        case HL7V3CommonDefinitions.VALUE_TAG:
                            V = reader.Value;
                            break;
                        case HL7V3CommonDefinitions.DISPLAY_NAME_TAG:
                            DN = reader.Value;
                            break;
                    }
                }
                
                base.ReadXml(reader);
            }
        }
    }

    /// <summary>
    /// Has the same attributes as CE but no translations. CE uses it for each TRANSLTN entry.
    /// </summary>
    public class HL7V3_CV : BaseHL7DataType
    {
        public HL7V3_CV()
        {
            V = string.Empty;
            DN = string.Empty;
            S = string.Empty;
            SN = string.Empty;
            SV = string.Empty;
        }

        public string V { get; set; }
        public string DN { get; set; }
        public string S { get; set; }
        public string SN { get; set; }
        public string SV { get; set; }

        public override bool Validate()
        {
            bool isValid = (!string.IsNullOrEmpty(V));
            isValid &= base.Validate();
            return isValid;
        }

        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString("V", V);

            if (!string.IsNullOrEmpty(S))
                writer.WriteAttributeString("S", S);
            if (!string.IsNullOrEmpty(SN))
                writer.WriteAttributeString("SN", SN);
            if (!string.IsNullOrEmpty(SV))
                writer.WriteAttributeString("SV", SV);
            if (!string.IsNullOrEmpty(DN))
                writer.WriteAttributeString("DN", DN);
            // CV writes no child elements, so any of these attributes could be written in any
            // order before the element is closed.
            base.WriteXml(writer);

        }

        public override void ReadXml(XmlReader reader)
        {
            if (reader.AttributeCount > 0)
            {
                for (int i = 0; i < reader.AttributeCount; i++)
                {
                    reader.MoveToAttribute(i);
                    switch (reader.Name)
                    {
                        case HL7V3CommonDefinitions.VALUE_TAG:
                            V = reader.Value;
                            break;
                        case HL7V3CommonDefinitions.DISPLAY_NAME_TAG:
                            DN = reader.Value;
                            break;
                        case HL7V3CommonDefinitions.OID_TAG:
                            S = reader.Value;
                            break;
                        case HL7V3CommonDefinitions.AUTHORITY_NAME_TAG:
                            SN = reader.Value;
                            break;
                        case HL7V3CommonDefinitions.CODE_SET_VERSION_TAG:
                            SV = reader.Value;
                            break;
                    }
                }

                base.ReadXml(reader);
            }
        }
    }

    /// <summary>
    /// Represents encapsulated data: optional attributes describe the encoding, compression,
    /// integrity check and MIME type, and the payload itself is element text.
    /// </summary>
    public class HL7V3_ED : BaseHL7DataType
    {
        public HL7V3_ED()
        {
            ENC = string.Empty;
            COMPN = string.Empty;
            IC = string.Empty;
            MT = string.Empty;
            Data = string.Empty;
        }

        public string ENC { get; set; }
        public string COMPN { get; set; }
        public string IC { get; set; }
        public string MT { get; set; }
        public string Data { get; set; }

        public override bool Validate()
        {
            // Only the payload matters for validity; all four attributes are optional.
            bool isValid = (!string.IsNullOrEmpty(Data));
            isValid &= base.Validate();
            return isValid;
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (!string.IsNullOrEmpty(ENC))
                writer.WriteAttributeString(HL7V3CommonDefinitions.ENCODING_TAG, ENC);
            if (!string.IsNullOrEmpty(COMPN))
                writer.WriteAttributeString(HL7V3CommonDefinitions.COMPRESSION_TAG, COMPN);
            if (!string.IsNullOrEmpty(IC))
                writer.WriteAttributeString(HL7V3CommonDefinitions.INTEGRITY_TAG, IC);
            if (!string.IsNullOrEmpty(MT))
                writer.WriteAttributeString(HL7V3CommonDefinitions.MIME_TYPE_TAG, MT);
            // The payload goes last because text ends the attribute section of the element.
            // WriteString escapes markup characters in Data.
            writer.WriteString(Data);
        }

        public override void ReadXml(XmlReader reader)
        {
            if (reader.AttributeCount > 0)
            {
                for (int i = 0; i < reader.AttributeCount; i++)
                {
                    reader.MoveToAttribute(i);
                    switch (reader.Name)
                    {
                        case HL7V3CommonDefinitions.ENCODING_TAG:
                            ENC = reader.Value;
                            break;
                        case HL7V3CommonDefinitions.COMPRESSION_TAG:
                            COMPN = reader.Value;
                            break;
                        case HL7V3CommonDefinitions.INTEGRITY_TAG:
                            IC = reader.Value;
                            break;
                        case HL7V3CommonDefinitions.MIME_TYPE_TAG:
                            MT = reader.Value;
                            break;
                    }
                }

                base.ReadXml(reader);
            }
            // Runs whether or not there were attributes, so Data takes whatever text ReadString
            // returns from the reader's current position.
            Data = reader.ReadString();
        }
    }

    /// <summary>
    /// Represents an integer with a null-flavour fallback. int.MinValue marks "no value", so that
    /// number itself cannot be carried as a real value.
    /// </summary>
    public class HL7V3_INT : BaseHL7DataType
    {
        public HL7V3_INT()
        {
            V = int.MinValue;
            NULL = string.Empty;
        }

        public int V { get; set; }
        public string NULL { get; set; }

        public override bool Validate()
        {
            // Example: V = 0 gives 0 > int.MinValue, which is a value. An untouched instance
            // counts only if NULL is set.
            bool hasValue = (V > int.MinValue);
            bool hasNullValue = (!string.IsNullOrEmpty(NULL));
            bool isValid = (hasValue || hasNullValue);
            isValid &= base.Validate();
            return isValid;
        }

        public override void WriteXml(XmlWriter writer)
        {
            // Exactly one of V or NULL is written. If V is unset and NULL is empty, an empty NULL
            // attribute is still written.
            if (V > int.MinValue)
                writer.WriteAttributeString("V", V.ToString());
            else
                writer.WriteAttributeString("NULL", NULL);
            base.WriteXml(writer);
        }

        public override void ReadXml(XmlReader reader)
        {
            if (reader.AttributeCount > 0)
            {
                for (int i = 0; i < reader.AttributeCount; i++)
                {
                    reader.MoveToAttribute(i);
                    switch (reader.Name)
                    {
                        case HL7V3CommonDefinitions.VALUE_TAG:
                            // int.Parse uses the current culture and throws FormatException or
                            // OverflowException on text that is not a 32-bit integer.
                            V = int.Parse(reader.Value);
                            break;
                        case HL7V3CommonDefinitions.NULL_TAG:
                            NULL = reader.Value;
                            break;
                    }
                }

                base.ReadXml(reader);
            }
        }
    }

    /// <summary>
    /// Represents an interval of physical quantities. LowerLimit and UpperLimit hold the bounds,
    /// and V is their text form, for example "[1.5;3]". Single.MinValue and Single.MaxValue stand
    /// for the infinite ends.
    /// </summary>
    public class HL7V3_IVLPQ : BaseHL7DataType
    {
        public HL7V3_IVLPQ()
        {
            V = string.Empty;
            NULL = string.Empty;
            // Both limits start null, so V returns the cached string, which is null until V is
            // assigned.
            LowerLimit = null;
            UpperLimit = null;
        }

        /// <summary>
        /// Cache used by the V getter and setter. The getter rebuilds it from the limits whenever
        /// either limit is set.
        /// </summary>
        string valueString = null;
        public string V
        {
            get
            {
                if (LowerLimit != null)
                {
                    // Single.MinValue is what the setter stores for "-inf", so it maps back to the
                    // open "]-inf;" form. Example: LowerLimit 1.5 gives "[1.5;".
                    if (LowerLimit > Single.MinValue)
                        valueString = "[" + LowerLimit.Value.ToString(CultureInfo.InvariantCulture) + ";";
                    else
                        valueString = "]-inf;";
                }
                else if (UpperLimit != null)
                    valueString = "]-inf;";

                // A missing limit is written as the matching infinity, so one-sided output keeps
                // its separator.
                if (UpperLimit != null)
                {
                    // Example: UpperLimit 3 appends "3]", so LowerLimit 1.5 with UpperLimit 3
                    // yields "[1.5;3]". UpperLimit null with LowerLimit 2 yields "[2;+inf[".
                    if (UpperLimit < Single.MaxValue)
                        valueString = valueString + UpperLimit.Value.ToString(CultureInfo.InvariantCulture) + "]";
                    else
                        valueString = valueString + "+inf[";
                }
                else if (LowerLimit != null)
                    valueString = valueString + "+inf[";
                
                // When both limits are null neither branch assigns, so the last string stored by
                // the setter is returned unchanged.
                return valueString;
            }
            set
            {
                valueString = value;
                // A null or empty value clears the cached string but leaves both limits as they
                // were.
                if (!string.IsNullOrEmpty(value))
                {
                    string stringValue = valueString.Replace("[", string.Empty);
                    stringValue = stringValue.Replace("]", string.Empty);
                    // Example: "]-inf;3]" loses its brackets to become "-inf;3", then splits into
                    // "-inf" and "3", giving LowerLimit = Single.MinValue and UpperLimit = 3. The
                    // getter rebuilds "]-inf;3]" from these. A string without ';' has one part, so
                    // reading tempstring[1] throws IndexOutOfRangeException.
                    string[] tempstring = stringValue.Split(';');

                    if (tempstring[0] == "-inf")
                        LowerLimit = Single.MinValue;
                    else
                        LowerLimit = float.Parse(tempstring[0], CultureInfo.InvariantCulture);
                    if (tempstring[1] == "+inf")
                        UpperLimit = Single.MaxValue;
                    else
                    UpperLimit = float.Parse(tempstring[1], CultureInfo.InvariantCulture);
                }
            }
        }
        /// <summary>
        /// U is not set by the constructor and may be null; WriteXml tests it with IsNullOrEmpty.
        /// </summary>
        public string U { get; set; }
        public string NULL { get; set; }
        public float? LowerLimit { get; set; }
        public float? UpperLimit { get; set; }

        public override bool Validate()
        {
            // Valid when either limit is present or a null flavour is given; U is not required.
            bool hasValue = (LowerLimit != null || UpperLimit != null);
            bool hasNullValue = (!string.IsNullOrEmpty(NULL));
            bool isValid = (hasValue || hasNullValue);
            isValid &= base.Validate();
            return isValid;

        }

        public override void WriteXml(XmlWriter writer)
        {
            // Each access to V rebuilds the string from the limits. Units are written only
            // alongside a value, and NULL is written only when there is no value.
            if (!string.IsNullOrEmpty(V))
            {
                writer.WriteAttributeString("V", V);
                if (!string.IsNullOrEmpty(U))
                    writer.WriteAttributeString("U", U);
            }
            else
            {
                writer.WriteAttributeString("NULL", NULL);
            }
            base.WriteXml(writer);
        }

        public override void ReadXml(XmlReader reader)
        {
            if (reader.AttributeCount > 0)
            {
                for (int i = 0; i < reader.AttributeCount; i++)
                {
                    reader.MoveToAttribute(i);
                    switch (reader.Name)
                    {
                        case HL7V3CommonDefinitions.VALUE_TAG:
                            // Assigning V parses the limits at once through the setter. Bad
                            // interval text throws here while the attributes are being read.
                            V = reader.Value;
                            break;
                        case HL7V3CommonDefinitions.UNITS_TAG:
                            U = reader.Value;
                            break;
                        case HL7V3CommonDefinitions.NULL_TAG:
                            NULL = reader.Value;
                            break;
                    }
                }
                base.ReadXml(reader);
            }
        }
    }

    /// <summary>
    /// Represents an organisation name held in a single V attribute.
    /// </summary>
    public class HL7V3_ON : BaseHL7DataType
    {
        public HL7V3_ON()
        {
            V = string.Empty;
        }

        public HL7V3_ON(string orgName)
        {
            V = orgName;
        }

        public string V { get; set; }

        public override bool Validate()
        {
            bool isValid = (!string.IsNullOrEmpty(V));
            isValid &= base.Validate();
            return isValid;
        }

        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString("V", V);

            base.WriteXml(writer);
        }

        public override void ReadXml(XmlReader reader)
        {
            if (reader.AttributeCount > 0)
            {
                for (int i = 0; i < reader.AttributeCount; i++)
                {
                    reader.MoveToAttribute(i);
                    switch (reader.Name)
                    {
                        case HL7V3CommonDefinitions.VALUE_TAG:
                            V = reader.Value;
                            break;
                    }
                }

                base.ReadXml(reader);
            }
        }
    }

    /// <summary>
    /// Represents a person name. V is the whole name as an attribute, and each non-empty part is
    /// written as its own child element with a V attribute.
    /// </summary>
    public class HL7V3_PN : BaseHL7DataType
    {
        public HL7V3_PN()
        {
            V = string.Empty;
            GIV = string.Empty;
            MID = string.Empty;
            FAM = string.Empty;
            PFX = string.Empty;
            SFX = string.Empty;
            DEL = string.Empty;
        }

        public string V { get; set; }
        public string GIV { get; set; }
        public string MID { get; set; }
        public string FAM { get; set; }
        public string PFX { get; set; }
        public string SFX { get; set; }
        public string DEL { get; set; }

        public override bool Validate()
        {
            bool isValid = (!string.IsNullOrEmpty(V));
            isValid &= base.Validate();
            return isValid;
        }

        public override void WriteXml(XmlWriter writer)
        {
            // V and base attributes must be written before the part elements. XmlWriter throws
            // when it is asked to add an attribute after a child element has started.
            writer.WriteAttributeString("V", V);
            base.WriteXml(writer);

            // Parts are written in a fixed order (FAM, GIV, MID, PFX, SFX, DEL), but ReadXml
            // matches them by name, so order on input does not matter.
            if (!string.IsNullOrEmpty(FAM))
            {
                writer.WriteStartElement(HL7V3CommonDefinitions.FAMILY_TAG);
                writer.WriteAttributeString("V", FAM);
                writer.WriteEndElement();
            }

            if (!string.IsNullOrEmpty(GIV))
            {
                writer.WriteStartElement(HL7V3CommonDefinitions.GIVEN_TAG);
                writer.WriteAttributeString("V", GIV);
                writer.WriteEndElement();
            }

            if (!string.IsNullOrEmpty(MID))
            {
                writer.WriteStartElement(HL7V3CommonDefinitions.MID_TAG);
                writer.WriteAttributeString("V", MID);
                writer.WriteEndElement();
            }

            if (!string.IsNullOrEmpty(PFX))
            {
                writer.WriteStartElement(HL7V3CommonDefinitions.PREFIX_TAG);
                writer.WriteAttributeString("V", PFX);
                writer.WriteEndElement();
            }

            if (!string.IsNullOrEmpty(SFX))
            {
                writer.WriteStartElement(HL7V3CommonDefinitions.SUFFIX_TAG);
                writer.WriteAttributeString("V", SFX);
                writer.WriteEndElement();
            }

            if (!string.IsNullOrEmpty(DEL))
            {
                writer.WriteStartElement(HL7V3CommonDefinitions.DELIMITER_TAG);
                writer.WriteAttributeString("V", DEL);
                writer.WriteEndElement();
            }
        }

        public override void ReadXml(XmlReader reader)
        {
            // Uses the same subtree pattern as CE: the first Read lands on the PN element, and the
            // loop cannot run past its end.
            XmlReader subReader = reader.ReadSubtree();
            subReader.Read();
            if (subReader.AttributeCount > 0)
            {
                for (int i = 0; i < subReader.AttributeCount; i++)
                {
                    subReader.MoveToAttribute(i);
                    switch (subReader.Name)
                    {
                        case HL7V3CommonDefinitions.VALUE_TAG:
                            V = subReader.Value;
                            break;
                        default:
                            // Only V is taken here; base.ReadXml picks up VT and PROB from the
                            // same attributes.
                            continue;
                    }
                }

                base.ReadXml(subReader);
            }

            while (subReader.Read())
            {
                // Part elements written by WriteXml have no content and close themselves, so the
                // first end tag is the PN element's own.
                if (subReader.NodeType == XmlNodeType.EndElement)
                    return;

                switch (subReader.Name)
                {
                    case HL7V3CommonDefinitions.GIVEN_TAG:
                        // The part's value is taken from its first attribute, whatever its name.
                        // If the element has no attributes, the reader stays on the element, whose
                        // Value is empty, so the part becomes empty.
                        subReader.MoveToFirstAttribute();//value_tag
                        GIV = subReader.Value;
                        break;
                    case HL7V3CommonDefinitions.MID_TAG:
                        subReader.MoveToFirstAttribute();//value_tag
                        MID = subReader.Value;
                        break;
                    case HL7V3CommonDefinitions.FAMILY_TAG:
                        subReader.MoveToFirstAttribute();//value_tag
                        FAM = subReader.Value;
                        break;
                    case HL7V3CommonDefinitions.PREFIX_TAG:
                        subReader.MoveToFirstAttribute();//value_tag
                        PFX = subReader.Value;
                        break;
                    case HL7V3CommonDefinitions.SUFFIX_TAG:
                        subReader.MoveToFirstAttribute();//value_tag
                        SFX = subReader.Value;
                        break;
                    case HL7V3CommonDefinitions.DELIMITER_TAG:
                        subReader.MoveToFirstAttribute();//value_tag
                        DEL = subReader.Value;
                        break;
                    default:
                        // Whitespace, text and unknown elements are passed over.
                        continue;
                }
            }
        }

    }

    /// <summary>
    /// Represents a physical quantity. V is kept as text with no numeric parsing, U holds the
    /// units, and NULL is the fallback when there is no value.
    /// </summary>
    public class HL7V3_PQ : BaseHL7DataType
    {
        public HL7V3_PQ()
        {
            V = string.Empty;
            U = string.Empty;
            NULL = string.Empty;
        }

        public string V { get; set; }
        public string U { get; set; }

        public string NULL { get; set; }

        public override bool Validate()
        {
            bool hasValue = (!string.IsNullOrEmpty(V));
            bool hasNullValue = (!string.IsNullOrEmpty(NULL));
            bool isValid = (hasValue || hasNullValue);
            isValid &= base.Validate();
            return isValid;
        }

        public override void WriteXml(XmlWriter writer)
        {
            // Units are written only with a value; without a value NULL is written, even if empty.
            if (!string.IsNullOrEmpty(V))
            {
                writer.WriteAttributeString("V", V);
                if (!string.IsNullOrEmpty(U))
                    writer.WriteAttributeString("U", U);
            }
            else
                writer.WriteAttributeString("NULL", NULL);
            base.WriteXml(writer);
        }

        public override void ReadXml(XmlReader reader)
        {
            if (reader.AttributeCount > 0)
            {
                for (int i = 0; i < reader.AttributeCount; i++)
                {
                    reader.MoveToAttribute(i);
                    switch (reader.Name)
                    {
                        case HL7V3CommonDefinitions.VALUE_TAG:
                            V = reader.Value;
                            break;
                        case HL7V3CommonDefinitions.UNITS_TAG:
                            U = reader.Value;
                            break;
                        case HL7V3CommonDefinitions.NULL_TAG:
                            NULL = reader.Value;
                            break;
                    }
                }

                base.ReadXml(reader);
            }
        }
    }

    /// <summary>
    /// Represents a floating-point value. float.MinValue marks "no value", so that number itself
    /// cannot be carried.
    /// </summary>
    public class HL7V3_REAL : BaseHL7DataType
    {
        public HL7V3_REAL()
        {
            V = float.MinValue;
            NULL = string.Empty;
        }

        public float V { get; set; }
        public string NULL { get; set; }

        public override bool Validate()
        {
            bool hasValue = (V > float.MinValue);
            bool hasNullValue = (!string.IsNullOrEmpty(NULL));
            bool isValid = (hasValue || hasNullValue);
            isValid &= base.Validate();
            return isValid;
        }

        public override void WriteXml(XmlWriter writer)
        {
            // The value is written with the invariant culture; the default format may not
            // round-trip every value.
            if (V > float.MinValue)
                writer.WriteAttributeString("V", V.ToString(CultureInfo.InvariantCulture));
            else
                writer.WriteAttributeString("NULL", NULL);
            base.WriteXml(writer);
        }

        public override void ReadXml(XmlReader reader)
        {
            if (reader.AttributeCount > 0)
            {
                for (int i = 0; i < reader.AttributeCount; i++)
                {
                    reader.MoveToAttribute(i);
                    switch (reader.Name)
                    {
                        case HL7V3CommonDefinitions.VALUE_TAG:
                            // Parsed with the invariant culture to match WriteXml. Text that is
                            // not a number throws FormatException.
                            V = float.Parse(reader.Value, CultureInfo.InvariantCulture);
                            break;
                        case HL7V3CommonDefinitions.NULL_TAG:
                            NULL = reader.Value;
                            break;
                    }
                }
                base.ReadXml(reader);
            }
        }
    }

    /// <summary>
    /// Represents a string that has a V attribute and may also carry element text.
    /// </summary>
    public class HL7V3_ST : BaseHL7DataType
    {
        public HL7V3_ST()
        {
            V = string.Empty;
            ElementText = string.Empty;
        }

        public HL7V3_ST(string value)
        {
            V = value;
            ElementText = string.Empty;
        }

        public string V { get; set; }
        public string ElementText { get; set; }

        public override bool Validate()
        {
            // Only V counts; ElementText alone does not make the value valid.
            bool isValid = (!string.IsNullOrEmpty(V));
            isValid &= base.Validate();
            return isValid;
        }

        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString("V", V);
            base.WriteXml(writer);
            // Text is written after all attributes, since XmlWriter cannot add attributes after
            // text.
            if (!string.IsNullOrEmpty(ElementText))
                writer.WriteString(ElementText);
        }

        public override void ReadXml(XmlReader reader)
        {
            if (reader.AttributeCount > 0)
            {
                // If there are attributes but no V among them, MoveToAttribute returns false and
                // the reader stays on the element, whose Value is empty, so V becomes "".
                reader.MoveToAttribute(HL7V3CommonDefinitions.VALUE_TAG);
                V = reader.Value;
            }
            // Called even with no attributes, which is harmless because the base checks
            // AttributeCount itself.
            base.ReadXml(reader);
            try
            {
                // Any exception from ReadString leaves ElementText empty instead of failing the
                // read.
                ElementText = reader.ReadString();
            }
            catch (Exception)
            {
                ElementText = string.Empty;
            }
        }
    }

    /// <summary>
    /// Represents a timestamp kept as separate date and time fields plus a UTC offset. V gives a
    /// DateTime without the offset, and NullableV gives a DateTimeOffset or null. Seconds are
    /// whole; fractions are dropped when reading.
    /// </summary>
    public class HL7V3_TS : BaseHL7DataType
    {
        private const string FULL_TIME_FORMAT_STRING = "yyyy-MM-ddTHH:mm:sszzz";
        private const string DATE_ONLY_FORMAT_STRING = "yyyy-MM-dd";
        /// <summary>
        /// These fields are the real storage: V and NullableV build their values from them, and
        /// ReadXml writes them directly.
        /// </summary>
        private int _month;
        private int _day;
        private int _year;
        private int _hour;
        private int _minute;
        private int _second;
        private TimeSpan _utcOffset;
        public HL7V3_TS()
        {
            // Setting DateTime.MinValue stores year 1, month 1, day 1 and midnight. Validate and
            // WriteXml treat this as "no value".
            V = DateTime.MinValue;
            NULL = string.Empty;
        }

        public DateTime V
        {
            get
            {
                // The result has Kind Unspecified and no offset. A field combination that is not a
                // real date, such as a parsed month 13, makes the constructor throw
                // ArgumentOutOfRangeException.
                DateTime dt = new DateTime(_year, _month, _day, _hour, _minute, _second);
                return dt;
            }
            set
            {
                _month = value.Month;
                _day = value.Day;
                _year = value.Year;
                _hour = value.Hour;
                _minute = value.Minute;
                _second = value.Second;
                TimeZoneInfo tzi = System.TimeZoneInfo.Local;
                // UTC times get a zero offset; other times get the local offset in effect at that
                // moment, including daylight saving.
                _utcOffset = value.Kind == DateTimeKind.Utc ? TimeSpan.Zero : tzi.GetUtcOffset(value);
            }
        }
        public DateTimeOffset? NullableV
        {
            get
            {
                DateTimeOffset? retDateTimeOffset;
                retDateTimeOffset = null;
                // The null branch is taken only when a date field is zero or less. The constructor
                // sets all three to 1, so a fresh instance does not take it.
                if (_year > 0 && _month > 0 && _day > 0)
                {
                    retDateTimeOffset = new DateTimeOffset(_year, _month, _day, _hour, _minute, _second, _utcOffset);
                }
                return retDateTimeOffset;
            }
            set
            {
                // Assigning null leaves every field as it was.
                if (value.HasValue)
                {
                    _month = value.Value.Month;
                    _day = value.Value.Day;
                    _year = value.Value.Year;
                    _hour = value.Value.Hour;
                    _minute = value.Value.Minute;
                    _second = value.Value.Second;
                    _utcOffset = value.Value.Offset;
                }
            }
        }
        public string NULL { get; set; }

        public override bool Validate()
        {
            // Compares the DateTime built from the fields, so year 1, month 1, day 1 at midnight
            // counts as unset.
            bool hasValue = (V > DateTime.MinValue);
            bool hasNullValue = (!string.IsNullOrEmpty(NULL));
            bool isValid = (hasValue || hasNullValue);
            isValid &= base.Validate();
            return isValid;
        }

        /// <summary>
        /// This overrides the base WriteXml, so calls made through a BaseHL7DataType reference
        /// run this version.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            if (V > DateTime.MinValue)
            {
                // Builds "yyyy-MM-ddTHH:mm:ss" plus a signed offset. The sign comes from the whole
                // offset, and Math.Abs strips it from the parts. Example: an offset of -5:30 has
                // Hours -5 and Minutes -30, which gives "-05:30". A zero offset gives "+00:00".
                string retVal =
                    _year.ToString("D4") + "-" + _month.ToString("D2") + "-" + _day.ToString("D2") + "T" +
                    _hour.ToString("D2") + ":" + _minute.ToString("D2") + ":" + _second.ToString("D2")
                    + (_utcOffset < TimeSpan.Zero ? "-" : "+")
                    + Math.Abs(_utcOffset.Hours).ToString("D2") + ":" + Math.Abs(_utcOffset.Minutes).ToString("D2");
                writer.WriteAttributeString("V", retVal);
            }
            else
            {
                if (string.IsNullOrEmpty(NULL))
                    NULL = "UNK";
                writer.WriteAttributeString(HL7V3CommonDefinitions.NULL_TAG, NULL);
            }
            base.WriteXml(writer);
        }

        /// <summary>
        /// Also overrides the base ReadXml.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            if (reader.AttributeCount > 0)
            {
                for (int i = 0; i < reader.AttributeCount; i++)
                {
                    reader.MoveToAttribute(i);
                    switch (reader.Name)
                    {
                        case HL7V3CommonDefinitions.VALUE_TAG:
                            // A date-only value has no 'T', so this gives one part and the time
                            // fields and offset keep their earlier values.
                            string[] dateTimeData = reader.Value.Split('T');
                            // Example: "yyyy-MM-dd" splits on '-' into three parts, parsed as
                            // year, month and day. Fewer parts or non-numeric text makes the parse
                            // or indexing throw.
                            string[] dateData = dateTimeData[0].Split('-');
                            _year = int.Parse(dateData[0]);
                            _month = int.Parse(dateData[1]);
                            _day = int.Parse(dateData[2]);
                            if (dateTimeData.Length == 2)
                            {
                                //have time data. Split between the UTCoffset, +/- shows up in the middle of the string.
                                char[] utcOffsetDelimiters = new char[2];
                                string[] utcOffsetData;
                                utcOffsetDelimiters[0] = '+';
                                utcOffsetDelimiters[1] = '-';
                                int offsetStartIndex;
                                // Example: "03:04:05-05:30" splits on '+' or '-' into "03:04:05"
                                // and "05:30". A time without a sign gives one part and the offset
                                // is left unchanged.
                                utcOffsetData = dateTimeData[1].Split(utcOffsetDelimiters);
                                if (utcOffsetData.Length == 2)
                                {
                                    // Adding 1 turns "not found" (-1) into 0, so a result of 0 or
                                    // less means no '-' was found. In the example the '-' sits at
                                    // index 8, so the offset text starts at 9.
                                    offsetStartIndex = dateTimeData[1].IndexOf('-') + 1; //first check where the negative sign is
                                    if (offsetStartIndex <= 0) //if no negative sign, then check where the positive sign is
                                        offsetStartIndex = dateTimeData[1].IndexOf('+') + 1;
                                    //we should have an offsetstartindex now
                                    if (offsetStartIndex > 0)
                                    {
                                        // "05:30" parses as 5 hours 30 minutes. The character just
                                        // before the offset text decides the sign, so the '-' in
                                        // the example negates it to -5:30.
                                        _utcOffset = TimeSpan.Parse(dateTimeData[1].Substring(offsetStartIndex));
                                        if (dateTimeData[1][offsetStartIndex - 1] == '-')
                                            _utcOffset = _utcOffset.Negate();
                                    }
                                    else
                                        _utcOffset = new TimeSpan(0);
                                }
                                // utcOffsetData[0] is the time without its offset, which is the
                                // whole time string when no sign was found.
                                string[] timeData = utcOffsetData[0].Split(':');
                                _hour = int.Parse(timeData[0]);
                                _minute = int.Parse(timeData[1]);
                                // Fractional seconds are truncated: "05.123" has its '.' at 2, so
                                // only "05" is parsed and _second becomes 5.
                                int decimalPos = timeData[2].IndexOf('.');
                                if (decimalPos > 0)
                                {
                                    _second = int.Parse(timeData[2].Substring(0, decimalPos));
                                }
                                else
                                {
                                    _second = int.Parse(timeData[2]);
                                }
                            }
                            break;
                        case HL7V3CommonDefinitions.NULL_TAG:
                            NULL = reader.Value;
                            break;
                    }
                }

                // Reads VT and PROB after this type's own attributes; it is skipped when there are
                // no attributes.
                base.ReadXml(reader);
            }
        }
    }
    #endregion
}
