/*
 * Wraps a header and one DeviceStatusChangeItem in a BD.DEVICESTATUS document. Writing produces
 * the XML declaration, the root element, the header and then the status item. Reading is strict
 * about order: the node right after the reader's position must be the HDR start element, and the
 * node after the header must be the STATUS start element. Otherwise an exception names the part
 * that is missing.
 */
using System;
using System.Xml;
using Cytebex.POC.Common.POCT1CustomMessageItems;

namespace Cytebex.POC.Common.POCT1Messages.POCT1CustomMessages
{
    public class BDDeviceStatusChangeMessage : POCT1CustomMessage
    {
        #region Constructors

        public BDDeviceStatusChangeMessage()
        {
            StatusItem = new DeviceStatusChangeItem();
        }

        #endregion

        #region Properties

        public DeviceStatusChangeItem StatusItem { get; set; }

        #endregion

        #region Operations

        /// <summary>
        /// Both checks always run; base.Validate is POCT1Message's header check.
        /// </summary>
        public override bool Validate()
        {
            bool isValid = StatusItem.Validate();
            isValid &= base.Validate();

            return isValid;
        }

        #endregion

        #region Read/Write 

        public override void WriteXml(XmlWriter writer)
        {
            // WriteStartDocument emits the XML declaration, so the writer must not have written
            // anything before this call.
            writer.WriteStartDocument();
            writer.WriteStartElement("BD.DEVICESTATUS");

            Header.WriteXml(writer);
            StatusItem.WriteXml(writer);

            writer.WriteEndElement();
            writer.WriteEndDocument();
        }

        public override void ReadXml(XmlReader reader)
        {
            // Read moves off the caller's position, so the reader is expected to sit just before
            // HDR, for example on the root element.
            if (reader.Read())
            {
                if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == "HDR"))
                {
                    Header.ReadXml(reader);
                }
                else
                {
                    throw new Exception("BDDeviceStatusChangeMessage missing Message Header");
                }

                // This Read must land directly on STATUS. Any other node in between, including
                // whitespace the reader does not ignore, throws.
                if (reader.Read())
                {
                    if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == "STATUS"))
                    {
                        StatusItem.ReadXml(reader);
                    }
                    else
                    {
                        throw new Exception("BDDeviceStatusChangeMessage missing STATUS Item");
                    }
                }
                else
                {
                    throw new Exception("BDDeviceStatusChangeMessage read failure");
                }
            }
            else
            {
                throw new Exception("BDDeviceStatusChangeMessage XML read failed");
            }
        }

        #endregion
    }
}
