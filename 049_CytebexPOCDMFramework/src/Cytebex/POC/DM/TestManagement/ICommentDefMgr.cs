using Cytebex.POC.Framework;
using Cytebex.POC.DM.TestManagement;
using System.ServiceModel;

namespace Cytebex.POC.DM.TestManagement
{
    /// <summary>
    ///ICommentDefMgr:manage the comment definition items
    /// </summary>
    public interface ICommentDefMgr
    {
        /// <summary>
        /// Adds a comment definition.
        /// </summary>
        void AddComment(CommentDefDO comment);

        /// <summary>
        /// Returns a defintion constant or to insert the definition item if it can not be found.
        /// </summary>
        CommentDefDO FindCommentDefByDescription(string description);
    }
}
