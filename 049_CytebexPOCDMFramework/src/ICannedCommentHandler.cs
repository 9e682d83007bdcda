using System.Collections.Generic;

namespace Cytebex.POC.DM.Framework
{
    public interface ICannedCommentHandler
    {
        /// <summary>
        /// Update Canned Comment. Insert if comment is not exist.
        /// </summary>
        void UpdateInsertCannedCommentHandler(RequestDO request, ResponseDO response);
        
        /// <summary>
        /// Load canned comment collection as string collection.
        /// </summary>
        List<string> LoadCommentsHandler(RequestDO request, ResponseDO response);
        
        /// <summary>
        /// Load Canned comments as CommentDTO.
        /// </summary>
        CommentDTO LoadCannedCommentsHandler(RequestDO request, ResponseDO response);

        /// <summary>
        /// Unlike the handlers above, takes the comment type directly rather than a request and
        /// response pair.
        /// </summary>
        CommentDTO LoadCannedCommentsByType( string type );
    }
}
