using System;
using System.Xml.Serialization;
using Cytebex.POC.Common.HL7V3DataTypes;

namespace Cytebex.POC.DM.CysaVex
{
    /// <summary>
    /// Meter Canned Comment Download Item.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "",
    IsNullable = false)]
    public class MeterCannedCommentDownloadItem
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public MeterCannedCommentDownloadItem()
        {
            // All four fields are created here, so none is null and each CM child element is
            // written even when no value is set.
            LanguageID = new HL7V3_INT();
            Text = new HL7V3_ST();
            SortOrder = new HL7V3_INT();
            TestType = new HL7V3_ST();
        }

        /// <summary>
        /// ID.
        /// M.
        /// <see cref="HL7V3_INT"/>.
        /// </summary>
        [XmlElement("CM.language_id")]
        public HL7V3_INT LanguageID { get; set; }

        /// <summary>
        /// Text.
        /// M.
        /// <see cref="HL7V3_ST"/>.
        /// </summary>
        [XmlElement("CM.text")]
        public HL7V3_ST Text { get; set; }

        /// <summary>
        /// Display Position.
        /// M.
        /// <see cref="HL7V3_INT"/>.
        /// </summary>
        [XmlElement("CM.display_position")]
        public HL7V3_INT SortOrder { get; set; }

        /// <summary>
        /// Test Selection.
        /// M.
        /// <see cref="HL7V3_ST"/>.
        /// </summary>
        [XmlElement("CM.selections")]
        public HL7V3_ST TestType { get; set; }
    }
}
