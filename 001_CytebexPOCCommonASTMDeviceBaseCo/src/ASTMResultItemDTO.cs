/*
 * Holds one analyte's result as text fields plus its own comment list, which the constructor
 * starts empty so callers can append without a null check.
 */
using System.Collections.Generic;

namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    public class ASTMResultItemDTO
    {
        public string AnalyteName { get; set; }
        public string Value { get; set; }
        public string Uint { get; set; }
        public string RangeValue { get; set; }
        public string Interpretation { get; set; }
        public string ResultStatus { get; set; }
        public string LOINCode { get; set; }

        public IList<ASTMResultCommentDTO> ExtraComments { get; set; }

        public ASTMResultItemDTO()
        {
            ExtraComments = new List<ASTMResultCommentDTO>();
        }
    }
}
