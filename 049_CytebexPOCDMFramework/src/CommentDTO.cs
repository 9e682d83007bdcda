/*
 * Groups two CannedCommentDTO lists, canned and recent, either of which may be null.
 */
using System.Collections.Generic;

namespace Cytebex.POC.DM.Framework
{
    public class CommentDTO
    {
        public List<CannedCommentDTO> CannedCommentList { get; set; }
        public List<CannedCommentDTO> RecentCommentList { get; set; }
    }
}
