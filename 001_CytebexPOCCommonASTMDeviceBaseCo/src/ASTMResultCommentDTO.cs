/*
 * Plain carrier for one comment's source, text and owner type, all strings.
 */
namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    public class ASTMResultCommentDTO
    {
        public string CommentSource { get; set; }
        public string CommentText { get; set; }
        public string CommentOwnerType { get; set; }
    }
}
