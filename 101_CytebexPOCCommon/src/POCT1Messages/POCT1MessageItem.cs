/*
 * Defines the base for POCT1 message items, with default IXmlSerializable members that do nothing
 * and report valid. Subclasses override Validate, WriteXml and ReadXml.
 */
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;

namespace Cytebex.POC.Common.POCT1Messages
{
    public class POCT1MessageItem : IXmlSerializable
    {
        // Joins an item tag and a field tag into an element name, as in "DST.status_dttm".
        protected const string MESSAGE_PREFIX = ".";

        #region IXmlSerializable Members

        public virtual bool Validate()
        {
            // Always true, so an item that does not override this always passes validation.
            return true;
        }

        public virtual void WriteXml(XmlWriter writer)
        {
            
        }

        public virtual void ReadXml(XmlReader reader)
        {
            
        }

        public virtual System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// ReadOuterXml returns the current element with its whole subtree as text and moves the
        /// reader past that element.
        /// </summary>
        protected string ReadUnknownElement(XmlReader reader)
        {
            string returnData = string.Empty;

            returnData = reader.ReadOuterXml();

            return returnData;
        }

        #endregion
    }
}
