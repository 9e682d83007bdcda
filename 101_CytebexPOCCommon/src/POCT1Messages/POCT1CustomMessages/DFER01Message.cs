/*
 * Carries a header and a list of DFEBlockItem objects under a DFE.R01 root. Reading requires HDR
 * as the next node. It then scans to the end of input, creating one DFEBlockItem for each BLK
 * start element and ignoring other nodes. Validation needs a valid header and at least one block
 * before each block is checked.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using Cytebex.POC.Common.POCT1CustomMessageItems;

namespace Cytebex.POC.Common.POCT1Messages.POCT1CustomMessages
{
    public class DFER01Message : POCT1CustomMessage
    {
        #region Constructors

        public DFER01Message()
        {
            DFEBlocks = new List<DFEBlockItem>();
        }

        #endregion

        #region Properties

        public List<DFEBlockItem> DFEBlocks { get; set; }

        #endregion

        #region Operations

        public override bool Validate()
        {
            bool isValid = Header.Validate();
            // An empty block list fails without checking any block. Otherwise &= evaluates every
            // block even after a failure.
            isValid &= (DFEBlocks.Count > 0);
            if (isValid)
            {
                foreach (DFEBlockItem block in DFEBlocks)
                {
                    isValid &= block.Validate();
                }
            }

            return isValid;
        }

        #endregion

        #region Read/Write 

        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartDocument();

            writer.WriteStartElement("DFE.R01");

            Header.WriteXml(writer);

            // Blocks are written in list order with no validity check, so Validate must be called
            // separately before sending.
            foreach (DFEBlockItem block in DFEBlocks)
            {
                block.WriteXml(writer);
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
                    throw new Exception("DFE.R01 missing Message Header");
                }

                // Runs until Read returns false, so a message with no BLK elements reads without
                // error and is only rejected by Validate.
                while(reader.Read())
                {
                    if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == "BLK"))
                    {
                        DFEBlockItem dfeBlock = new DFEBlockItem();
                        dfeBlock.ReadXml(reader);
                        DFEBlocks.Add(dfeBlock);
                    }
                }
            }
            else
            {
                throw new Exception("DFE.R01 XML read failed");
            }
        }

        #endregion
    }
}
