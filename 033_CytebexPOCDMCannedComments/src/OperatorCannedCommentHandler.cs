/*
 * Stores and lists comments for operator records, and merges in the notes made on that operator's
 * certificates. AddCommentForRecord saves an OperatorNoteDO stamped with the current time and then
 * writes a CMTAPPEND audit entry. It returns without saving anything when no operator matches.
 * LoadCommentsByRecord converts operator notes and certificate notes into DMCommentDTO objects,
 * sorts them by time, and renders each one with _ComposeOprOrCertComment into the shared comment
 * label. ComposeComment renders a single operator note with that same label, but
 * LoadCommentsByRecord does not call it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.CannedComments
{
    public class OperatorCannedCommentHandler : BaseCannedCommentHandler
    {
        /// <summary>
        /// Save a comment for specific Operator.
        /// </summary>
        /// <param name="recordPkid">Operator PKid</param>
        /// <param name="user">Loginname</param>
        /// <param name="description">Comment content/value</param>
        /// <param name="isChartable">(Not apply to Operator comment)</param>
        protected override void AddCommentForRecord(int recordPkid, string user, string description, bool? isChartable)
        {
            var dac = DataAccessor.GetInstance();
            var op = dac.LoadQuery<OperatorDO>().Where(d => d.ID == recordPkid).FirstOrDefault();
            // For an unknown operator nothing is saved and no audit entry is written.
            if (op == null)
                return;
            var comment = new OperatorNoteDO
            {
                Description = description,
                LoginName = user,
                Operator = op,
                CreateTime = DateTimeOffset.Now
            };
            // The Create state set before SaveChanges marks the note as a new record.
            comment.SetState(DOState.Create);
            dac.SaveChanges(comment);
            dac.Dispose();

            var auditTrailMgr = new AuditTrailMgr();
            // The audit entry follows the save and uses the Operator function type, with the
            // description in both value positions.
            auditTrailMgr.SaveAuditTrail(AuditTrailFunctionType.Operator, AuditTrailEventName.CMTAPPEND,
                false, user, recordPkid.ToString(), description, description, null);
        }

        /// <summary>
        /// Compose a comment, which will be shown on comment list.
        /// </summary>
        /// <param name="commentDo"></param>
        /// <returns></returns>
        protected override string ComposeComment(BaseDO commentDo)
        {
            var commentTime = CannedCommentLabelConsts.UNKNOWNTIME;
            var commentLoginName = CannedCommentLabelConsts.UNKNOWNUSER;
            // The cast expects an OperatorNoteDO. Any other type throws InvalidCastException.
            var comment = (OperatorNoteDO)commentDo;
            if (comment.CreateTime.HasValue)
            {
                commentTime = DateUtilities.ConvertToDateTimeString(comment.CreateTime);
            }
            if (!string.IsNullOrEmpty(comment.LoginName))
            {
                commentLoginName = comment.LoginName;
            }
            var newComment = LabelMgr.GetParameterizedLabel("Comment_time_name_description_3", commentTime, commentLoginName, comment.Description);
            return newComment;
        }

        /// <summary>
        ///  Load operator and certificate comments for specific record.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        protected override List<string> LoadCommentsByRecord(int id)
        {
            // Intermediate DTOs keep a DateTime value, so both kinds of comment can be sorted
            // together before they are formatted to strings.
            var tempCmts = new List<DMCommentDTO>();
            var cmts = new List<string>();
            var dac = DataAccessor.GetInstance();
            var op = dac.LoadQuery<OperatorDO>().Where(d => d.ID == id).FirstOrDefault();
            // An unknown operator yields an empty list.
            if (op == null)
                return cmts;
            var operatorNoteCommentList = dac.LoadQuery<OperatorNoteDO>().Where(dc => dc.Operator.ID == op.ID).ToList();
            // Certificate notes are matched through the certification's operator, so notes from
            // every certificate linked to this operator are included.
            var certificateNoteCommentList = dac.LoadQuery<CertificateNoteDO>().Where(c => c.Certification.Operator.ID == op.ID).ToList();

            //Compose operator comment model to List<DMCommentDTO>
            if (operatorNoteCommentList.Count() > 0)
            {
                foreach (var cmt in operatorNoteCommentList)
                {
                    tempCmts.Add(_ComposeOprComment(cmt));
                }
            }

            //Compose certificate comment model to List<DMCommentDTO>
            if (certificateNoteCommentList.Count() > 0)
            {
                foreach (var cmt in certificateNoteCommentList)
                {
                    tempCmts.Add(_ComposeCertCommentToOpr(cmt));
                }
            }

            //Sort comments in ascending order of time
            foreach (var cmt in tempCmts.OrderBy(c => c.CommentTime))
            {
                cmts.Add(_ComposeOprOrCertComment(cmt));
            }

            return cmts;
        }

        private string _ComposeOprOrCertComment(DMCommentDTO dto)
        {
            //Common part
            string commentTime = CannedCommentLabelConsts.UNKNOWNTIME;
            string commentLoginName = CannedCommentLabelConsts.UNKNOWNUSER;
            // Both DTO builders in this class assign CommentTime, so the UNKNOWNTIME default is
            // overwritten here for every DTO they produce.
            commentTime = DateUtilities.ConvertToDateTimeString(dto.CommentTime);
            if (!string.IsNullOrEmpty(dto.Commentator))
            {
                commentLoginName = dto.Commentator;
            }
            var newComment = LabelMgr.GetParameterizedLabel("Comment_time_name_description_3", commentTime, commentLoginName, dto.CommentValue);
            return newComment;
        }

        private DMCommentDTO _ComposeOprComment(BaseDO commentDo)
        {
            // A note without a CreateTime is given the current time. It then displays as "now" and
            // sorts after the dated comments from the past.
            var updateTime = DateTime.Now;
            var commentLoginName = CannedCommentLabelConsts.UNKNOWNUSER;
            var comment = (OperatorNoteDO)commentDo;
            if (comment.CreateTime.HasValue)
            {
                // .DateTime drops the offset and keeps the clock time as it was stored.
                updateTime = comment.CreateTime.Value.DateTime;
            }
            if (!string.IsNullOrEmpty(comment.LoginName))
            {
                commentLoginName = comment.LoginName;
            }
            var cmt = new DMCommentDTO()
            {
                CommentName = comment.Name,
                CommentValue = comment.Description,
                Commentator = commentLoginName,
                CommentTime = updateTime
            };
            return cmt;
        }

        /// <summary>
        /// Builds the same DTO shape as _ComposeOprComment, but marks the commentator with the
        /// certificate's device model.
        /// </summary>
        private DMCommentDTO _ComposeCertCommentToOpr(BaseDO commentDo)
        {
            var updateTime = DateTime.Now;
            var commentLoginName = CannedCommentLabelConsts.UNKNOWNUSER;
            var comment = (CertificateNoteDO)commentDo;
            if (comment.CreateTime.HasValue)
            {
                // The value is converted through its string form and DateTimeOffset.Parse, which
                // reads it with the current culture. The offset is then dropped by .DateTime.
                updateTime = DateTimeOffset.Parse(comment.CreateTime.ToString()).DateTime;
            }
            if (!string.IsNullOrEmpty(comment.LoginName))
            {
                commentLoginName = comment.LoginName;
            }

            var cmt = new DMCommentDTO()
            {
                CommentName = comment.Name,
                CommentValue = comment.Description,
                Commentator = commentLoginName + CommonBusinessLabel.Delimiter_Slash + comment.Certification.DeviceModel.Description,
                CommentTime = updateTime
            };
            return cmt;
        }
    }
}
