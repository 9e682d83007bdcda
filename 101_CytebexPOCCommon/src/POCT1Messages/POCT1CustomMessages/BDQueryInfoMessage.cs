/*
 * Wraps a header and one QueryItem in a BD.QUERYINFO document. Writing produces the declaration,
 * the root element, the header and then the query. Reading must find HDR as the next node and
 * QUERY directly after the header, and throws if either is not where expected.
 */
using System;
using System.Xml;
using Cytebex.POC.Common.POCT1CustomMessageItems;

namespace Cytebex.POC.Common.POCT1Messages.POCT1CustomMessages
{
    public class BDQueryInfoMessage : POCT1CustomMessage
    {
        #region Constructors

        public BDQueryInfoMessage()
        {
            Query = new QueryItem();
        }

        #endregion

        #region Properties

        public QueryItem Query { get; set; }

        #endregion

        #region Operations

        public override bool Validate()
        {
            bool isValid = Header.Validate();
            // QueryItem.Validate looks only at its query code, so this passes with a valid header
            // and code whatever the patient criteria hold.
            isValid &= Query.Validate();

            return isValid;
        }

        #endregion

        #region Read/Write 

        public override void WriteXml(XmlWriter writer)
        {
            // The XML declaration comes first, so the writer must be fresh.
            writer.WriteStartDocument();

            writer.WriteStartElement("BD.QUERYINFO");
            
            Header.WriteXml(writer);
            Query.WriteXml(writer);
        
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
                    throw new Exception("BDQueryInfoMessage missing Message Header");
                }

                // The node right after the header must be the QUERY start element; anything else,
                // or end of input, throws.
                if (reader.Read())
                {
                    if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == "QUERY"))
                    {
                        Query.ReadXml(reader);
                    }
                    else
                    {
                        throw new Exception("BDQueryInfoMessage missing Query Item");
                    }
                }
                else
                {
                    throw new Exception("BDQueryInfoMessage read failure");
                }
            }
            else
            {
                throw new Exception("BDQueryInfoMessage1 XML read failed");
            }
        }

        #endregion
    }
}
