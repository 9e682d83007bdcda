/*
 * Edits the method comment definitions of a comment set, always matching definitions by ID.
 * Update(original, update) reconciles a whole set in place and returns the same original object,
 * while the per-comment Add, Delete and Update act on one definition. Every field copy goes
 * through _UpdateMethodCommentDefDO, which also flags the target as updated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TestSetupManagement
{
    internal class CommentSetBO : ICommentSetBO
    {
        public CommentSetDO Update(CommentSetDO originalDO, CommentSetDO updateDO)
        {
            //update the commentSet properties
            originalDO.DeviceModelName = updateDO.DeviceModelName;
            originalDO.Type = updateDO.Type;

            //match the updated comment definitions by ID and keep track of the rest
            List<MethodCommentDefDO> originalDef = originalDO.MethodCommentDefs.ToList();
            List<MethodCommentDefDO> updateDef = updateDO.MethodCommentDefs.ToList();
            List<MethodCommentDefDO> newDef = new List<MethodCommentDefDO>();

            // An update with no definitions removes every stored one, since all of them stay in
            // originalDef. For example, stored IDs {4,7} and update {7,9}: 7 is overwritten, a new
            // definition is built from 9, and 4 is removed.
            foreach (MethodCommentDefDO methodCommentDef in updateDef)
            {
                MethodCommentDefDO defDO = originalDO.MethodCommentDefs.Where(c => c.ID == methodCommentDef.ID).FirstOrDefault();
                if (defDO != null)
                {
                    this._UpdateMethodCommentDefDO(defDO, methodCommentDef);
                    originalDef.Remove(defDO);
                }
                else
                {
                    // The new definition receives the copied fields but not the incoming ID.
                    MethodCommentDefDO newMethodCommentDef = new MethodCommentDefDO();
                    this._UpdateMethodCommentDefDO(newMethodCommentDef, methodCommentDef);
                    newDef.Add(newMethodCommentDef);

                }
            }
            //remove the comments in the original data after comparison
            foreach (MethodCommentDefDO originalDefs in originalDef)
            {
                originalDO.MethodCommentDefs.Remove(originalDefs);
            }

            //add new comments after comparison
            if (newDef.Count > 0)
            {
                foreach (MethodCommentDefDO newComment in newDef)
                {
                    originalDO.MethodCommentDefs.Add(newComment);
                }
            }
            return originalDO;
        }

        public System.Collections.Generic.ICollection<MethodCommentDefDO> LoadAllComments(string deviceModelName,
            CommentSetDO commentSet)
        {
            List<MethodCommentDefDO> ret = null;
            // A null or empty model name returns all definitions. Otherwise they are returned only
            // when the set's model matches, and a mismatch returns null rather than an empty list.
            // The result is a new list.
            if (!string.IsNullOrEmpty(deviceModelName))
            {
                if (commentSet.DeviceModelName == deviceModelName)
                {
                    ret = commentSet.MethodCommentDefs.ToList();
                }
            }
            else
            {
                ret = commentSet.MethodCommentDefs.ToList();
            }
            return ret;
        }

        public void Add(string deviceModelName, CommentSetDO commentSet, MethodCommentDefDO comment)
        {
            // If the ID is already in the set, Add does nothing; otherwise the caller's object
            // itself is added, not a copy.
            MethodCommentDefDO dup = commentSet.MethodCommentDefs.Where(c => c.ID == comment.ID).FirstOrDefault();
            if (dup == null)
            {
                commentSet.MethodCommentDefs.Add(comment);
            }
        }

        public void Delete(string deviceModelName, CommentSetDO commentSet, MethodCommentDefDO comment)
        {
            MethodCommentDefDO oldComment = commentSet.MethodCommentDefs.Where(c => c.ID == comment.ID).FirstOrDefault();
            if (oldComment != null)
            {
                commentSet.MethodCommentDefs.Remove(oldComment);
            }
        }

        public void Update(string deviceModelName, CommentSetDO commentSet, MethodCommentDefDO comment)
        {
            // When no definition has that ID, nothing is changed and nothing is reported.
            MethodCommentDefDO oldComment = commentSet.MethodCommentDefs.Where(c => c.ID == comment.ID).FirstOrDefault();
            if (oldComment != null)
            {
                this._UpdateMethodCommentDefDO(oldComment, comment);
            }
        }

        #region private

        private void _UpdateMethodCommentDefDO(MethodCommentDefDO originalDefs, MethodCommentDefDO updates)
        {
            originalDefs.Chartable = updates.Chartable;
            originalDefs.Code = updates.Code;
            originalDefs.FlagForReview = updates.FlagForReview;
            originalDefs.Name = updates.Name;
            originalDefs.CommentDef = updates.CommentDef;
            // Every copy ends by marking the target with DOState.UPDATED, including a copy onto a
            // freshly created definition.
            originalDefs.SetState(DOState.UPDATED, true);

        }

        #endregion
    }
}
