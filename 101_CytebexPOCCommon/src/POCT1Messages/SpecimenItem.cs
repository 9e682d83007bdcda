/*
 * Serialises and parses the SPC segment: a required specimen time plus optional specimen id,
 * source code and type code, each written as an SPC.<field> child. Validate checks only the
 * specimen time, and WriteXml skips optional fields that do not validate. ReadXml dispatches
 * children by the name after the first dot until the closing SPC tag, logging and discarding
 * anything unknown.
 */
using System;
using System.Xml;
using Cytebex.POC.Common.POCT1Messages.HL7V3DataTypes;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.POCT1Messages
{
    public class SpecimenItem : POCT1MessageItem
    {
        private const string ITEM_TAG = "SPC";

        /// <summary>
        /// Each child element is named SPC, a dot and one of these suffixes, for example
        /// SPC.specimen_dttm.
        /// </summary>
        private const string SPECIMEN_TIME_TAG = "specimen_dttm";
        private const string SPECIMEN_ID_TAG = "specimen_id";
        private const string SOURCE_CODE_TAG = "source_cd";
        private const string TYPE_CODE_TAG = "type_cd";

        public SpecimenItem()
        {
            SpecimenTime = new HL7V3_TS();
            SpecimenId = new HL7V3_CV();
            SourceCode = new HL7V3_CE();
            TypeCode = new HL7V3_CE();
        }

        public HL7V3_TS SpecimenTime { get; set; }
        public HL7V3_CV SpecimenId { get; set; }
        public HL7V3_CE SourceCode { get; set; }
        public HL7V3_CE TypeCode { get; set; }
        public override bool Validate()
        {
            // Only the specimen time decides validity; the id and codes are optional. ServiceItem
            // uses this result to decide whether to write the SPC segment at all.
            return SpecimenTime.Validate();
        }

        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(ITEM_TAG);

            // Written unconditionally, matching the one field Validate requires.
            writer.WriteStartElement(ITEM_TAG + "." + SPECIMEN_TIME_TAG);
            SpecimenTime.WriteXml(writer);
            writer.WriteEndElement();

            if (SpecimenId.Validate() == true)
            {
                writer.WriteStartElement(ITEM_TAG + "." + SPECIMEN_ID_TAG);
                SpecimenId.WriteXml(writer);
                writer.WriteEndElement();
            }

            if (SourceCode.Validate() == true)
            {
                writer.WriteStartElement(ITEM_TAG + "." + SOURCE_CODE_TAG);
                SourceCode.WriteXml(writer);
                writer.WriteEndElement();
            }

            if (TypeCode.Validate() == true)
            {
                writer.WriteStartElement(ITEM_TAG + "." + TYPE_CODE_TAG);
                TypeCode.WriteXml(writer);
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        public override void ReadXml(XmlReader reader)
        {
            // Loops until the closing SPC tag, so the reader ends on that end element.
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.EndElement && reader.Name == ITEM_TAG)
                {
                    break;
                }
                else
                {
                    string elementId = reader.LocalName;

                    // Strips the SPC. prefix, so SPC.type_cd becomes type_cd; a name without a dot
                    // is kept whole because IndexOf returns -1.
                    int pos = elementId.IndexOf('.');
                    elementId = elementId.Substring(pos + 1);

                    switch (elementId)
                    {
                        case SPECIMEN_TIME_TAG:
                            SpecimenTime.ReadXml(reader);
                            break;

                        case SPECIMEN_ID_TAG:
                            SpecimenId.ReadXml(reader);
                            break;

                        case SOURCE_CODE_TAG:
                            SourceCode.ReadXml(reader);
                            break;

                        case TYPE_CODE_TAG:
                            TypeCode.ReadXml(reader);
                            break;

                        // Unknown children are logged and dropped; unlike ServiceItem, this item
                        // keeps nothing for later.
                        default:
                            string xmlText = ReadUnknownElement(reader);
                            TraceLog.LogWarning("Alert", "Unknown POCT1 message segment received in Specimen item: " + xmlText);
                            break;

                    }
                }

            }
        }
    }
}
