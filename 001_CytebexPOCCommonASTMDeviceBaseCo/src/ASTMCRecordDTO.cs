using System;

namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    // The comment ASTM DTO
    public class ASTMCRecordDTO : ASTMBaseRecordDTO
    {
        /// <summary>
        /// Who sends this comment
        /// ASIC: C
        /// </summary>
        public string CommentSource { get; set; }

        /// <summary>
        /// Code
        /// ASIC: C
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Comment Text
        /// ASIC: C
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Comment Text
        /// Response to the query FROM DM 
        /// </summary>
        public string CommentText { get; set; }

        /// <summary>
        /// Gets or sets Comment Type
        /// Response to the query FROM DM
        /// </summary>
        public string CommentType { get; set; }

    }
}
