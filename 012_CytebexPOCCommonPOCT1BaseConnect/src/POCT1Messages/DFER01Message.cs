using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// DFE is an abbreviation for “Device-Forms-Entries”. DFE messages allow the POC device to query the LIS datastore for dynamic database content for forms and opcodes.
    /// </summary>
    [Serializable]
    [XmlRootAttribute("DFE.R01", Namespace = "", IsNullable = false)]
    public class DFER01Message
    {
        /// <summary>
        /// DFEEntries starts empty rather than null, so callers can add entries directly; an empty
        /// list writes no ENT elements.
        /// </summary>
        public DFER01Message()
        {
            Header = new HeaderItem();
            DFEEntries = new List<DFEEntryItem>();
        }

        /// <summary>
        /// It must be the first item present in any message and shall appear only once.
        /// </summary>
        [XmlElementAttribute("HDR")]
        public HeaderItem Header { get; set; }

        /// <summary>
        /// This field is required for this message. An online POC device sends this message to the LIS to promote the LIS to return DFE topic.
        /// </summary>
        [XmlElementAttribute("ENT")]
        public List<DFEEntryItem> DFEEntries { get; set; }


        /// <summary>
        /// Kept equal to the XmlRoot name above so root-name dispatch and serialization agree.
        /// </summary>
        public const string MessageName = "DFE.R01";
    }
}
