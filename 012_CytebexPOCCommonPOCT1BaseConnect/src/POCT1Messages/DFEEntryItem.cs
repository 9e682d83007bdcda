/*
 * Maps one ENT entry of a DFE.R01 message: code, creation time, status and creator fields, plus an
 * optional operator and a list of DCN contents.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Cytebex.POC.Common.HL7V3DataTypes;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    [Serializable]
    [XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class DFEEntryItem
    {
        [XmlElement("ENT.code")]
        public HL7V3_CS Code { get; set; }

        [XmlElement("ENT.create_dttm")]
        public HL7V3_TS CreateTime { get; set; }

        [XmlElement("ENT.status")]
        public HL7V3_CS Status { get; set; }

        [XmlElement("ENT.creator_id")]
        public HL7V3_ST CreatorId { get; set; }

        [XmlElement("ENT.creator_name")]
        public HL7V3_ST CreatorName { get; set; }

        [XmlElement("OPR")]
        public OperatorItem Operator { get; set; }//Element needed for checking operator form

        [XmlElement("DCN")]
        public List<DFEContentItem> Contents { get; set; }//content needed for checking operator form

        /// <summary>
        /// Only Code, CreateTime and Status are created here. CreatorId, CreatorName, Operator and
        /// Contents stay null and are left out of the XML, so a caller must create Contents before
        /// adding to it.
        /// </summary>
        public DFEEntryItem()
        { 
            Code = new HL7V3_CS();
            CreateTime = new HL7V3_TS();
            Status = new HL7V3_CS();
        }
    }
}
