/*
 * Carries a header and a list of OrderInfoItem objects under a BD.ORDERINFO root. Reading requires
 * HDR as the next node. It then scans every remaining node to the end of input, building one
 * OrderInfoItem for each ORDER_INFO start element and passing over everything else without
 * complaint. Validation demands a valid header and at least one item, and then checks each item.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using Cytebex.POC.Common.POCT1CustomMessageItems;

namespace Cytebex.POC.Common.POCT1Messages.POCT1CustomMessages
{
    public class BDOrderInfoMessage : POCT1CustomMessage
    {
        #region Constructors

        public BDOrderInfoMessage()
        {
            OrderInfoList = new List<OrderInfoItem>();
        }

        #endregion

        #region Properties

        public List<OrderInfoItem> OrderInfoList { get; set; }

        #endregion

        #region Operations

        public override bool Validate()
        {
            bool isValid = Header.Validate();
            // An empty list fails, and then no item is checked. Once inside the loop, &= keeps
            // evaluating items after one fails.
            isValid &= (OrderInfoList.Count > 0);
            if (isValid)
            {
                foreach (OrderInfoItem infoItem in OrderInfoList)
                {
                    isValid &= infoItem.Validate();
                }
            }

            return isValid;
        }

        #endregion

        #region Read/Write 

        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartDocument();

            writer.WriteStartElement("BD.ORDERINFO");

            Header.WriteXml(writer);

            // Items are written in list order, with no validity check at write time.
            foreach (OrderInfoItem infoItem in OrderInfoList)
            {
                infoItem.WriteXml(writer);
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
                    throw new Exception("BDOrderInfoMessage missing Message Header");
                }

                // Loops until Read returns false, leaving the reader at end of input. Zero
                // ORDER_INFO elements is not an error here, only in Validate.
                while(reader.Read())
                {
                    if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == "ORDER_INFO"))
                    {
                        OrderInfoItem orderInfoINFO = new OrderInfoItem();
                        orderInfoINFO.ReadXml(reader);
                        OrderInfoList.Add(orderInfoINFO);
                    }
                }       
            }
            else
            {
                throw new Exception("BDOrderInfoMessage XML read failed");
            }
        }

        #endregion
    }
}
