/*
 * Lists canned-comment categories and the active comment names in one category, using a single
 * shared manager instance. Category names come from the TemplateService.CommentDefTypes enum.
 * GetAllCommentsByType takes one of those bare names and adds the canned suffix itself before
 * matching stored definitions.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.DM.CannedComments
{
    internal class CannedCommentConfigMgr
    {
        #region singleton - to make sure only one instance of this classs to the consumer

        private static CannedCommentConfigMgr _instance = new CannedCommentConfigMgr();
        public static CannedCommentConfigMgr Instance
        {
            get { return _instance; }
            // The setter lets the shared instance be replaced, so every later read of Instance
            // returns whatever was last assigned.
            set { _instance = value; }
        }

        private CannedCommentConfigMgr()
        { }

        #endregion;

        public List<string> GetAllCommentTypes()
        {   
            List<string> types = new List<string>();
            var tList = Enum.GetValues(typeof(TemplateService.CommentDefTypes));
            foreach (var type in tList)
            {
                types.Add(type.ToString());
            }
            return types;
        }

        public List<string> GetAllCommentsByType(string commentType)
        {
            DataAccessor da = DataAccessor.GetInstance();
            List<string> comments = new List<string>();
            // A type of "Lab" becomes "Lab_CANNED"; the comparison below ignores case, so a stored
            // "lab_canned" also matches, and only Active definitions are kept.
            commentType = string.Format("{0}_CANNED", commentType);
            List<CommentDefDO> commentDefList = da.LoadQuery<CommentDefDO>(MergeOption.OverwriteChanges)
                .Where(c => (c.Active == true && string.Compare(c.Type, commentType, true) == 0))
               .ToList();
            foreach(var c in commentDefList)
            {
                comments.Add(c.Name);
            }
            return comments;
        }
    }
}
