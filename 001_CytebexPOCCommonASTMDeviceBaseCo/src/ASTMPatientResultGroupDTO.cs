using System.Collections.Generic;

namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    /// <summary>
    /// Patient result group DTO
    /// ASTM pateint part
    /// </summary>
    public class ASTMPatientResultGroupDTO
    {
        /// <summary>
        /// Both lists start empty so the parser can add results and comments directly.
        /// </summary>
        public ASTMPatientResultGroupDTO()
        {
           ASTMResults = new List<ASTMResultDTO>();
           ExtraComments = new List<ASTMResultCommentDTO>();
        }
        /// <summary>
        /// Gets or sets the Status
        /// </summary>
        public bool Status { get; set; }
        
        /// P
        public string RecordTypeID { get; set; }
        /// <summary>
        /// Gets or sets the AstmResults
        /// </summary>
        public IList<ASTMResultDTO> ASTMResults { get; set; }

        /// <summary>
        /// Gets or sets the extra comments
        /// </summary>
        public IList<ASTMResultCommentDTO> ExtraComments { get; set; }
       
    }
}
