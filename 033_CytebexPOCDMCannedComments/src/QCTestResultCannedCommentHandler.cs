/*
 * Adds user comments to a QC test record and lists a record's comments as display strings, as the
 * QC variant of the base canned-comment handler. Adding loads the test record by primary key,
 * saves a new annotation linked to it, then writes a QC audit entry keyed by the record id and lot
 * number. Listing loads the same record, puts device comments before user comments, and formats
 * each one through ComposeComment with a shared parameterized label.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.UserServerUIService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.DM.CannedComments
{
    /// <summary>
    /// Class that encapsulates access to QC test result canned comment config elements.
    /// </summary>
    public class QCTestResultCannedCommentHandler : BaseCannedCommentHandler
    {
        protected override void AddCommentForRecord(int recordPkid, string user, string description, bool? isChartable)
        {
            TestRecordDO testRecord = _AddComment(recordPkid, user, description);

            // create audit trail
            var recordID = "-";
            // The audit record id falls back to "-" when the record, its QC file definition or its
            // lot number is missing; for example, a record whose QC file has LotNum "" is audited
            // as "-".
            if (testRecord != null && testRecord.QCFileDef != null && !string.IsNullOrEmpty(testRecord.QCFileDef.LotNum))
            {
                recordID = testRecord.QCFileDef.LotNum;
            }

            // The audit entry is written only after _AddComment has saved the annotation, and it
            // stores the comment text as its description.
            IAuditTrailMgr auditTrailMgr = new AuditTrailMgr();
            auditTrailMgr.SaveAuditTrail(AuditTrailFunctionType.QC,
                AuditTrailEventName.CommentAdded, false,
                UserRoleMgr.GetCurrentLoginUserID(), recordPkid.ToString(), recordID,
                description, null);

        }

        private TestRecordDO _AddComment(int recordPkid, string user, string description)
        {
            //get the TestRecordDO from pkid
            DataAccessor da = DataAccessor.GetInstance();
            // OverwriteChanges makes the loaded record take the stored values, replacing any
            // unsaved changes held for it in the context.
            TestRecordDO testRecord =
                da.LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges)
                    .Where(t => t.ID == recordPkid)
                    .FirstOrDefault<TestRecordDO>();

            // FromDevice false is what LoadCommentsByRecord uses to list this annotation as a user
            // comment; the text goes into both Description and Value, and Chartable is set to
            // false here.
            TestAnnotationDO newComment = new TestAnnotationDO()
                                    {
                                        Description = description,
                                        Name = "DM",
                                        Value = description,
                                        TestRecord = testRecord,
                                        FromDevice = false,
                                        CommentatorName = user,
                                        Chartable = false
                                    };
            newComment.SetState(DOState.Created);
            da.SaveChanges(newComment);
            return testRecord;
        }

        protected override List<String> LoadCommentsByRecord(int id)
        {
            List<String> commentList = new List<string>();
            DataAccessor da = DataAccessor.GetInstance();

            //get the TestRecordDO from pkid
            TestRecordDO testRecord =
                da.LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges)
                    .Where(t => t.ID == id)
                    .FirstOrDefault<TestRecordDO>();

            // Device comments need code CMT and a FromDevice other than false, while user comments
            // need FromDevice false and may have any code; for annotations A (CMT, from device), B
            // (user) and C (other code, from device), the list is [A, B].
            if (testRecord.TestAnnotations.Count() > 0)
            {
                //add device comments
                var deviceComments = testRecord.TestAnnotations
                    .Where(c => c.Code == "CMT" && c.FromDevice != false);
                foreach (TestAnnotationDO device in deviceComments)
                {
                    commentList.Add(ComposeComment(device));
                }
                
                //add user comments
                foreach (TestAnnotationDO user in testRecord.TestAnnotations)
                {
                    if (user.FromDevice == false)
                        commentList.Add(ComposeComment(user));
                }
            }
            return commentList;
        }

        protected override string ComposeComment(BaseDO commentDO)
        {
            // A missing create time or commentator name falls back to the unknown-time or
            // unknown-user label, so every annotation yields a line.
            var createTime = CannedCommentLabelConsts.UNKNOWNTIME;
            var commentatorName = CannedCommentLabelConsts.UNKNOWNUSER;

            TestAnnotationDO theComment = (TestAnnotationDO)commentDO;
            if (theComment.CreateTime != null)
            {
                createTime = DateUtilities.ConvertToDateTimeString( theComment.CreateTime);
            }
            if (!string.IsNullOrEmpty(theComment.CommentatorName))
            {
                commentatorName = theComment.CommentatorName;
            }

            string comment = LabelMgr.GetParameterizedLabel("Comment_time_name_description_3",
                                                                 createTime, commentatorName, theComment.Description);
            return comment;
        }
    }
}
