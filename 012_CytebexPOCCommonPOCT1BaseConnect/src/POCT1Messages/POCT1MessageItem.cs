using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// Class for overloading the XSD method for all types of the System.Serializable of POCT1 Domain
    /// </summary>
    public class POCT1MessageItem : IXmlSerializable
    {
        /// <summary>
        /// Return the data type schema
        /// </summary>
        /// <returns> XmlSchema for the Types</returns>
        public virtual XmlSchema GetSchema()
        {
            // Returning null from GetSchema is the usual IXmlSerializable convention, which tells
            // XmlSerializer there is no inline schema.
            return null;
        }

        /// <summary>
        /// Method for validating the Data Types
        /// </summary>
        /// <returns>true</returns>
        public virtual bool Validate()
        {
            // The base validation accepts everything. Derived types override it to add their own
            // checks.
            return true;
        }

        /// <summary>
        /// Method for Writing the  POCT1 Message in XML format
        /// </summary>
        /// <param name="writer">XmlWriter for writing the Message.</param>
        public virtual void WriteXml(XmlWriter writer)
        {
        }

        /// <summary>
        /// Method for reading the  POCT1 Message in XML format
        /// </summary>
        /// <param name="reader">XmlReader for reading the Message.</param>
        public virtual void ReadXml(XmlReader reader)
        {
        }

        /// <summary>
        /// Function for dealing with unknown message types
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <returns>
        /// A string containing the element.
        /// </returns>
        protected string ReadUnknownElement(XmlReader reader)
        {
            // ReadOuterXml returns the current element including its markup and moves the reader
            // past it. The unknown content is kept as text while reading continues with the next
            // sibling.
            string s = string.Empty;
            s = reader.ReadOuterXml();
            return s;
        }
    }
}
