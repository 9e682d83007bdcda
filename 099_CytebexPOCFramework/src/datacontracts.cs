/*
 * Declares data contract types for state-change events and analyzer results: an event wrapping
 * StateChangedEventArgs, an analyte value with its XML type code, and a named CBC flag.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Schema;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// XmlInclude lets XmlSerializer handle a HandheldAdapterState found within the event's data.
    /// </summary>
    [DataContract]
    [System.Xml.Serialization.XmlInclude(typeof(HandheldAdapterState))]
    public class StateChangedEvent
    {
        public StateChangedEventArgs Data { get; set; }


        /// <summary>
        /// Returns an empty string rather than throwing when Data is null.
        /// </summary>
        public override string ToString()
        {
            if (Data != null)
                return Data.ToString();
            return String.Empty;
        }
    }

    #region Analyzer Data Contract Classes
    [DataContract]
    public class Analyte
    {
        public Analyte() { }
        
        /// <summary>
        /// ValueType records how the string Value is to be read, as an XmlTypeCode such as Decimal
        /// or String.
        /// </summary>
        public Analyte(long analyteNumber, string value, 
            XmlTypeCode typeCode, string unit, string flag)
        {
            AnalyteNumber = analyteNumber;
            Value = value;
            ValueType = typeCode;
            Unit = unit;
            Flag = flag;
        }

        public long AnalyteNumber { get; set; }
        public string Value { get; set; }
        public XmlTypeCode ValueType { get; set; }
        public string Unit { get; set; }
        public string Flag { get; set; }

    }

    [DataContract]
    public class CBCFlag
    {
        public CBCFlag()
        {
        }

        public CBCFlag(string name, string value, string type)
        {
            Name = name;
            Value = value;
            Type = type;
        }

        public string Name { get; set; }
        public string Value { get; set; }
        public string Type { get; set; }
    }
    #endregion Analyzer Data Contract Classes
}
