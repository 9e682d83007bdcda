/*
 * Base of every message here. It implements IXmlSerializable with empty read and write bodies that
 * derived messages override, and creates a non-null Header at construction. Validate checks only
 * the header unless overridden.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace Cytebex.POC.Common.POCT1Messages
{
    public class POCT1Message : IXmlSerializable
    {
        #region Constructors

        public POCT1Message()
        {
            Header = new HeaderItem();
        }

        #endregion
 
        #region Properties

        public HeaderItem Header { get; set; }            // HDR
        public String DataStream { get; set; }

        #endregion

        #region Operations

        public virtual bool Validate()
        {
            return Header.Validate();
        }

        #endregion

        #region Read/Write

        public virtual void WriteXml(XmlWriter writer)
        {
        }

        public virtual void ReadXml(XmlReader reader)
        {
        }

        /// <summary>
        /// Returns null, so no schema is offered to the serializer.
        /// </summary>
        public virtual XmlSchema GetSchema()
        {
            return null;
        }

        #endregion
    }
}
