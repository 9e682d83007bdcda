/*
 * Serialises and parses the TRM segment: a required reason code written as TRM.reason_cd and an
 * optional TRM.note_txt written only when it validates. ReadXml consumes children until the
 * closing TRM tag, matches them by the name after the first dot, and logs any unknown child
 * instead of failing.
 */
using System;
using System.Xml;
using Cytebex.POC.Common.POCT1Messages.HL7V3DataTypes;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.POCT1Messages
{
    public class TerminationItem : POCT1MessageItem
    {
        private const string ITEM_TAG = "TRM";

        private const string REASON_CODE_TAG = "reason_cd";
        private const string NOTE_TEXT_TAG = "note_txt";
        public TerminationItem()
        {
            ReasonCode = new HL7V3_CV();
            NoteText = new HL7V3_ST();
        }

        public HL7V3_CV ReasonCode { get; set; }
        public HL7V3_ST NoteText { get; set; }
        public override bool Validate()
        {
            // Validity rests on the reason code alone; the note text is optional.
            return ReasonCode.Validate();
        }

        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(ITEM_TAG);

            // The reason code is written unconditionally; only the note is guarded by its own
            // check.
            writer.WriteStartElement(ITEM_TAG + "." + REASON_CODE_TAG);
            ReasonCode.WriteXml(writer);
            writer.WriteEndElement();

            if (NoteText.Validate() == true)
            {
                writer.WriteStartElement(ITEM_TAG + "." + NOTE_TEXT_TAG);
                NoteText.WriteXml(writer);
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        public override void ReadXml(XmlReader reader)
        {
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.EndElement && reader.Name == ITEM_TAG)
                {
                    break;
                }
                else
                {
                    string elementId = reader.LocalName;

                    int pos = elementId.IndexOf('.');
                    // Drops the TRM. prefix, so TRM.note_txt gives note_txt; a dotless name stays
                    // as it is.
                    elementId = elementId.Substring(pos + 1);

                    switch (elementId)
                    {
                        case REASON_CODE_TAG:
                            ReasonCode.ReadXml(reader);
                            break;

                        case NOTE_TEXT_TAG:
                            NoteText.ReadXml(reader);
                            break;

                        // Unrecognised children are read past and logged but not stored, so a
                        // later WriteXml does not reproduce them.
                        default:
                            string xmlText = ReadUnknownElement(reader);
                            TraceLog.LogWarning("Alert", "Unknown POCT1 message segment received in Terminate item: " + xmlText);
                            break;

                    }
                }

            }
        }
    }
}
