/*
 * Represents a POCT1 request segment that carries a single coded request value. WriteXml writes it
 * as a "REQ" element with one "REQ.request_cd" child. ReadXml scans up to the closing "REQ" tag
 * and routes the request code element, matched by the name after its first dot, to the coded
 * value. Any other child is logged as an unknown segment.
 */
namespace Cytebex.POC.Common.POCT1Messages
{
    using System.Xml;

    using HL7V3DataTypes;

    public class RequestItem : POCT1MessageItem
    {
        private const string ITEM_TAG = "REQ";

        private const string REQUEST_CODE_TAG = "request_cd";

        public RequestItem()
        {
            RequestCode = new HL7V3_CV();
        }

        public HL7V3_CV RequestCode { get; set; }

        /// <summary>
        /// The item is valid exactly when its one request code is valid.
        /// </summary>
        public override bool Validate()
        {
            return RequestCode.Validate();
        }

        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(ITEM_TAG);

            // The request code element is written without checking Validate first.
            writer.WriteStartElement(ITEM_TAG + "." + REQUEST_CODE_TAG);
            RequestCode.WriteXml(writer);
            writer.WriteEndElement();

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

                string str = reader.LocalName;
                int idx = str.IndexOf('.');
                str = str.Substring(idx + 1);

                switch (str)
                {
                    case REQUEST_CODE_TAG:
                        RequestCode.ReadXml(reader);
                        break;
                    default:
                        string unknownTag = ReadUnknownElement(reader);
                        Framework.TraceLog.LogWarning("Alert", "Unknown POCT1 message segment received in Request item: " + unknownTag);
                        break;
                }
            }
        }
    }
}
