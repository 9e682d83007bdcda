/*
 * Stores and reads canned comments attached to cartridge lots by filling the base handler's hooks.
 * AddCommentForRecord saves a new comment linked to a lot. LoadCommentsByRecord fetches every
 * comment for a lot, and ComposeComment turns each one into a display line, so a lot's history
 * comes back as a list of formatted strings.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;

namespace Cytebex.POC.DM.CannedComments
{
    public class CartridgeLotCannedCommentHandler : BaseCannedCommentHandler
    {
        /// <summary>
        /// Loads the lot first so the new comment can reference it; an unknown id saves nothing and
        /// reports nothing to the caller.
        /// </summary>
        protected override void AddCommentForRecord(int recordPkid, string user, string description, bool? isChartable)
        {
            DataAccessor da = DataAccessor.GetInstance();
           CartridgeLotDO lot = da.LoadQuery<CartridgeLotDO>(MergeOption.OverwriteChanges)
                .Where(d => d.ID == recordPkid).FirstOrDefault();

            if (lot == null)
                return;

            // Type is copied from the lot's cartridge type name when the comment is saved, not
            // looked up when it is read.
            CartridgeLotCommentDO comment = new CartridgeLotCommentDO
            {
                Description = description,
                CartridgeLot = lot,
                Name = user,
                Type = lot.CartridgeType.Name
            };
            comment.SetState(DOState.New);
            da.SaveChanges(comment);
        }

        /// <summary>
        /// compose the comment
        /// </summary>
        /// <param name="commentDo"></param>
        /// <returns></returns>
        protected override string ComposeComment(BaseDO commentDo)
        {
            // The fallback labels cover a comment with no creation time or an empty user name, so
            // time and user always hold a value for the label.
            string time = CannedCommentLabelConsts.UNKNOWNTIME;
            string user = CannedCommentLabelConsts.UNKNOWNUSER;

            var comment = (CartridgeLotCommentDO)commentDo;

            if (comment.CreateTime != null)
            {
                time = DateUtilities.ConvertToDateTimeString(comment.CreateTime);
            }
            if (!string.IsNullOrEmpty(comment.Name))
            {
                user = comment.Name;
            }
            // The label key takes its three arguments in the order time, user, description.
            string line = LabelMgr.GetParameterizedLabel("Comment_time_name_description_3", time, user, comment.Description);
            return line;
        }

        /// <summary>
        /// load all applied canned comments for a cartridge lot
        /// </summary>
        /// <param name="id"></param>
        /// <returns>list of the comments</returns>
        protected override List<string> LoadCommentsByRecord(int id)
        {
            var commentList = new List<string>();
            DataAccessor da = DataAccessor.GetInstance();
            var cartridgeLot = da.LoadQuery<CartridgeLotDO>(MergeOption.OverwriteChanges).Where(d => d.ID == id)
                .FirstOrDefault();
            // An unknown lot yields an empty list rather than null.
            if (cartridgeLot == null)
                return commentList;

            // Comments are matched on the lot's ID, and each one becomes a single line in the
            // returned list, in the order the query returns them.
            var cartridgeLotCommentList = da.LoadQuery<CartridgeLotCommentDO>(MergeOption.OverwriteChanges)
                .Where(dc => (dc.CartridgeLot.ID == cartridgeLot.ID))
                .ToList();

            if (cartridgeLotCommentList.Count() > 0)
            {
                foreach (var comment in cartridgeLotCommentList)
                {
                    commentList.Add(this.ComposeComment(comment));
                }
            }
            return commentList;
        }
    }
}
