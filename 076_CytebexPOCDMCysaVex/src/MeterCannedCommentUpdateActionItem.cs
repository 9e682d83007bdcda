using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages;

namespace Cytebex.POC.DM.CysaVex
{
    /// <summary>
    /// Meter Canned Comment Incremental Update Action Item.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "",
    IsNullable = false)]
    public class MeterCannedCommentUpdateActionItem : UpdateActionItem
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public MeterCannedCommentUpdateActionItem()
        {
            // Comments are written as repeated CM elements inside the UPD element. The action code
            // comes from the base class.
            MeterCannedComments = new List<MeterCannedCommentDownloadItem>();
        }

        /// <summary>
        /// Canned Comments.
        /// M.
        /// <see cref="MeterCannedCommentDownloadItem"/>.
        /// </summary>
        [XmlElement("CM")]
        public List<MeterCannedCommentDownloadItem> MeterCannedComments { get; set; }
    }
}
