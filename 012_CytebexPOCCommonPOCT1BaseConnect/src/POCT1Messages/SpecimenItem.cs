/*
 * Binds the SPC specimen structure: the collection time as an HL7 V3 timestamp, the specimen ID as
 * a coded value, and its source and type as coded entries, each under its dotted SPC. element
 * name. XmlSerializer leaves out any member that is null.
 */
using System;
using Cytebex.POC.Common.HL7V3DataTypes;
using System.Xml.Serialization;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// Represents a specimen structure.
    /// </summary>
    /// <remarks>
    /// Specimen(SPC) - Structure 
    ///     SPC.specimen_dttm(element name="specimen_dttm" type="TS") 
    ///     SPC.specimen_id(element name="specimen_id"  type="CV")
    ///     SPC.source_cd(element name="source_cd"  type="CE")
    ///     SPC.type_cd(element name="type_cd" type="CE")
    /// </remarks>
    [Serializable, XmlRoot(Namespace = "", IsNullable = false)]
    public class SpecimenItem
    {
        /// <summary>
        /// Only SpecimenTime is created here; SpecimenId, SourceCode and TypeCode stay null, and so
        /// write no element, until they are set.
        /// </summary>
        public SpecimenItem()
        {
            SpecimenTime = new HL7V3_TS();
        }

        /// <summary>
        /// SPC.specimen_dttm
        /// </summary>
        /// <remarks>
        ///     element name="specimen_dttm" type="TS"
        /// </remarks>
        [XmlElement("SPC.specimen_dttm")]
        public HL7V3_TS SpecimenTime { get; set; }

        /// <summary>
        /// SPC.specimen_id
        /// </summary>
        /// <remarks>
        ///     element name="specimen_id"  type="CV"
        /// </remarks>
        [XmlElement("SPC.specimen_id")]
        public HL7V3_CV SpecimenId { get; set; }

        /// <summary>
        /// SPC.source_cd
        /// </summary>
        /// <remarks>
        ///     element name="source_cd"  type="CE"
        /// </remarks>
        [XmlElement("SPC.source_cd")]
        public HL7V3_CE SourceCode { get; set; }

        /// <summary>
        /// SPC.type_cd
        /// </summary>
        /// <remarks>
        ///     element name="type_cd" type="CE"
        /// </remarks>
        [XmlElement("SPC.type_cd")]
        public HL7V3_CE TypeCode { get; set; }
    }
}
