/*
 * Carries a header and a list of ReagentItem objects under an RGL.R01 root. Reading requires HDR
 * as the next node. It then creates one ReagentItem for each RGT start element up to the end of
 * input, ignoring other nodes. Validation needs a valid header and at least one reagent before
 * each reagent is checked.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace Cytebex.POC.Common.POCT1Messages.POCT1CustomMessages
{
    public class RGLR01Message : POCT1CustomMessage
    {
        #region Constructors

        public RGLR01Message()
        {
            ReagentItems = new List<ReagentItem>();
        }

        #endregion

        #region Properties

        public List<ReagentItem> ReagentItems { get; set; }

        #endregion

        #region Operations

        public override bool Validate()
        {
            bool isValid = Header.Validate();
            // An empty list fails without checking any reagent. Otherwise every reagent is
            // evaluated, even after one fails.
            isValid &= (ReagentItems.Count > 0);
            if (isValid)
            {
                foreach (ReagentItem reagentItem in ReagentItems)
                {
                    isValid &= reagentItem.Validate();
                }
            }

            return isValid;
        }

        #endregion

        #region Read/Write 

        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartDocument();

            writer.WriteStartElement("RGL.R01");

            Header.WriteXml(writer);

            // Reagents are written in list order with no validity check at this point.
            foreach (ReagentItem reagentItem in ReagentItems)
            {
                reagentItem.WriteXml(writer);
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
                    throw new Exception("RCM.R01 missing Message Header");
                }

                // Loops until Read returns false. Zero RGT elements is accepted here and only
                // rejected by Validate.
                while(reader.Read())
                {
                    if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == "RGT"))
                    {
                        ReagentItem reagentItem = new ReagentItem();
                        reagentItem.ReadXml(reader);
                        ReagentItems.Add(reagentItem);
                    }
                }       
            }
            else
            {
                throw new Exception("RCM.R01 XML read failed");
            }
        }

        #endregion
    }
}
