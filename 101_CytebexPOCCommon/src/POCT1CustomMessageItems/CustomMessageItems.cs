/*
 * Serializes a data-entry block to and from a "BLK" XML element. The element holds
 * "BLK.sequence_nbr" and "BLK.note" children, an optional operator element and repeated entry
 * elements. WriteXml emits them in that order. ReadXml walks the following nodes until it reaches
 * the closing BLK tag, sending each child to the matching member by its name without the "BLK."
 * prefix. Validate checks only the operator and the entries.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Cytebex.POC.Common.POCT1Messages;
using Cytebex.POC.Common.POCT1Messages.HL7V3DataTypes;
using Cytebex.POC.Common.POCT1CustomMessageItems;
using System.Xml;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.POCT1CustomMessageItems
{
    #region Base Classes

    public class POCT1CustomMessageItem : POCT1MessageItem
    {
    }

    #endregion

    public class DFEBlockItem : POCT1CustomMessageItem
    {

        /// <summary>
        /// Every member is created here, so WriteXml and ReadXml can call into them without null
        /// checks on a fresh instance.
        /// </summary>
        public DFEBlockItem()
        {
            SequenceNumber = new HL7V3_ST();
            Note = new HL7V3_ST();
            Operator = new OperatorItem();
            Entries = new List<DFEEntryItem>();
        }

        #region Constants

        const string ITEM_TAG = "BLK";
        const string SEQUENCE_NUMBER_TAG = "sequence_nbr";
        const string NOTE_TAG = "note";

        #endregion

        #region Public Members

        public HL7V3_ST SequenceNumber { get; set; }
        public HL7V3_ST Note { get; set; }
        public OperatorItem Operator { get; set; }
        public List<DFEEntryItem> Entries { get; set; }

        #endregion

        #region POCT1 Message Item Implementation

        public override bool Validate()
        {
            // Neither SequenceNumber nor Note is validated, so a block with no entries and a null
            // Operator is valid.
            bool isValid = true;


            if (Operator != null)
                isValid &= Operator.Validate();


            foreach (DFEEntryItem entry in Entries)
            {
                // The & in &= does not short-circuit, so every entry's Validate still runs after
                // one fails.
                isValid &= entry.Validate();
            }

            return isValid;
        }

        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(ITEM_TAG);

            writer.WriteStartElement(ITEM_TAG + "." + SEQUENCE_NUMBER_TAG);
            SequenceNumber.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(ITEM_TAG + "." + NOTE_TAG);
            Note.WriteXml(writer);
            writer.WriteEndElement();

            // The operator element is written only when it validates; otherwise the block has no
            // operator child.
            if (Operator.Validate())
                Operator.WriteXml(writer);

            if (Entries.Count > 0)
            {
                foreach (DFEEntryItem entry in Entries)
                {
                    entry.WriteXml(writer);
                }
            }

            writer.WriteEndElement(); //end of block
        }

        public override void ReadXml(XmlReader reader)
        {
            while (reader.Read())
            {
                // Reading stops at the closing BLK tag; all earlier nodes go through the dispatch
                // below.
                if (reader.NodeType == XmlNodeType.EndElement && reader.Name == ITEM_TAG)
                    return;

                string localName = reader.LocalName;
                int Start = localName.IndexOf('.');

                // Drops everything up to the first dot: "BLK.note" has its dot at 3 and becomes
                // "note". "OPR" has no dot, so IndexOf gives -1 and Substring(0) keeps "OPR".
                localName = localName.Substring(Start + 1);

                switch (localName)
                {
                    case SEQUENCE_NUMBER_TAG: SequenceNumber.ReadXml(reader); break;
                    case NOTE_TAG: Note.ReadXml(reader); break;
                    case "OPR": Operator.ReadXml(reader); break;
                    case "ENT": 
                        // Each ENT element becomes a new entry, appended in document order.
                        DFEEntryItem entry = new DFEEntryItem();
                        entry.ReadXml(reader);
                        Entries.Add(entry);
                        break;

                    default:
                        {
                            // ReadUnknownElement consumes the unrecognised element as raw XML,
                            // which is then logged as a warning instead of failing the read.
                            string retData = ReadUnknownElement(reader);
                            TraceLog.LogWarning("Alert", "Unknown POCT1 message segment received: " + retData);
                        }
                        break;
                }
            }
        }

        #endregion
    }
}
