using System;
using Cytebex.POC.Common.HL7V3DataTypes;
using System.Xml.Serialization;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// Represents POCT1 reagent attributes
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class ReagentAttributeItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReagentAttributeItem"/> class.
        /// </summary>
        public ReagentAttributeItem()
        {
            // The QC date is serialized as a timestamp type here, not as a count of minutes, so
            // readers must parse it as HL7V3_TS.
            TorrelixQCDate = new HL7V3_TS();
            // The directive and the date are always written. The method is written only when set.
            TorrelixQCDirective = new HL7V3_CS();
        }

        /// <summary>
        /// Gets or sets the number of minutes following midnight of January 1, 1970 UTC that the material expires
        /// The torrelix_qc_date is using time stamp only for the time being (to get it work with UX-400) but according to the 
        /// spec the data type should be HL7V3_INT with posix_time_REQUIRED_UNIT enum value
        /// </summary>
        [XmlElement("RGA.torrelix_qc_date")]
        public HL7V3_TS TorrelixQCDate { get; set; }

        /// <summary>
        /// Gets or sets the QCType - N=NormLIS, L=LowLIS, H=HighLIS 
        /// </summary>
        [XmlElement("RGA.torrelix_qc_directive")]
        public HL7V3_CS TorrelixQCDirective { get; set; }
    
        /// <summary>
        /// Gets or sets the Analytical Method  
        /// </summary>
        [XmlElement("RGA.torrelix_method")]
        public HL7V3_ST TorrelixMethod { get; set; }
    }
}
