/*
 * Writes its root name from BulldogPOCT1MessageDefinition rather than a literal, then the header,
 * then each POCT1ExtMessageItem in list order. Reading requires HDR as the next node. It then
 * collects an item for every EXTEND start element up to the end of input, ignoring all other
 * nodes. Validation fails on a bad header or an empty list; otherwise every item is checked.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using Cytebex.POC.Common.POCT1CustomMessageItems;

namespace Cytebex.POC.Common.POCT1Messages.POCT1CustomMessages
{
    /// <summary>
    /// Extension message wrapping one or more EXTEND items under the CYTEBEX.EXTEND root.
    /// </summary>
    public class POCT1ExtMessage : POCT1CustomMessage
    {
        #region Constructors

        public POCT1ExtMessage()
        {
            Messages = new List<POCT1ExtMessageItem>();
        }

        #endregion

        #region Properties

        public List<POCT1ExtMessageItem> Messages { get; set; }

        #endregion

        #region Operations

        public override bool Validate()
        {
            bool isValid = Header.Validate();
            // An empty list fails before any item is checked. After that, &= evaluates all items
            // even once one fails.
            isValid &= (Messages.Count > 0);
            if (isValid)
            {
                foreach (POCT1ExtMessageItem message in Messages)
                {
                    isValid &= message.Validate();
                }
            }

            return isValid;
        }

        #endregion

        #region Read/Write 

        public override void WriteXml(XmlWriter writer)
        {
            // WriteStartDocument emits the XML declaration, so nothing may already have been
            // written.
            writer.WriteStartDocument();

            writer.WriteStartElement(BulldogPOCT1MessageDefinition.CYTEBEX_EXTEND_MESSAGE_NAME);

            Header.WriteXml(writer);

            foreach (POCT1ExtMessageItem message in Messages)
            {
                message.WriteXml(writer);
            }

            writer.WriteEndElement();

            writer.WriteEndDocument();
        }

        public override void ReadXml(XmlReader reader)
        {
            if (reader.Read())
            {
                if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == "HDR"))
                {
                    Header.ReadXml(reader);
                }
                else
                {
                    throw new Exception("POCT1ExtMessage missing Message Header");
                }

                // Each EXTEND item reads up to its own end tag and this loop then continues to end
                // of input. Unknown elements between items are skipped silently.
                while(reader.Read())
                {
                    if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == "EXTEND"))
                    {
                        POCT1ExtMessageItem message = new POCT1ExtMessageItem();
                        message.ReadXml(reader);
                        Messages.Add(message);
                    }
                }       
            }
            else
            {
                throw new Exception("POCT1ExtMessage XML read failed");
            }
        }

        #endregion
    }
}
