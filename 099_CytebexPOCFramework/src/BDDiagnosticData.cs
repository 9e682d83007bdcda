using System;
using System.Xml.Schema;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// structure for holding data, along with what type it is.
    /// </summary>
    public class BDDiagnosticData
    {
        /// <summary>
        /// Value is held as text; TypeCode tells readers how to interpret it, and nothing here
        /// checks that the two agree.
        /// </summary>
        public BDDiagnosticData(String name, XmlTypeCode typeCode, String value)
        {
            this.Name     = name;
            this.TypeCode = typeCode;
            this.Value    = value;
        }

        public System.String Name { get; set; }

        public XmlTypeCode TypeCode { get; set; }

        public System.String Value { get; set; }
    }
}
