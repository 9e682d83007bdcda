/*
 * Adds user comments to a patient test record and lists a record's comments as display strings, as
 * the patient-result variant of the base canned-comment handler. AddComment loads the record by
 * primary key and saves a new annotation linked to it, and AddCommentForRecord then writes a
 * Patient audit entry that names the patient. LoadCommentsByRecord returns device comments before
 * user comments, each formatted by ComposeComment.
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
    /// Class that encapsulates access to test result canned comment config elements.
    /// </summary>
    public class TestResultCannedCommentHandler : BaseCannedCommentHandler
    {
        protected override void AddCommentForRecord(int recordPkid, string user, string description,bool? isChartable)
        {
            //from commentDO to TestAnnotationDO
            TestRecordDO testRecord = AddComment(recordPkid, user, description,isChartable);

            // create audit trail
            IAuditTrailMgr auditTrailMgr = new AuditTrailMgr();
            // The audit entry uses the record returned by AddComment, so it runs after the
            // annotation is saved and takes the patient's full name as its record label.
            auditTrailMgr.SaveAuditTrail(AuditTrailFunctionType.Patient,
                AuditTrailEventName.CommentAdded, false,
                UserRoleMgr.GetCurrentLoginUserID(), recordPkid.ToString(), testRecord.PatientFullName,
                description, null);

        }

        /// <summary>
        /// Returns the loaded record so the caller can read its fields after saving; the caller's
        /// isChartable value is stored on the annotation.
        /// </summary>
        public TestRecordDO AddComment(int recordPkid, string user, string description,bool? isChartable)
        {
            //get the TestRecordDO from pkid
            DataAccessor da = DataAccessor.GetInstance();
            TestRecordDO testRecord =
                da.LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges)
                    .Where(t => t.ID == recordPkid)
                    .FirstOrDefault<TestRecordDO>();

            // FromDevice false marks the annotation as a user comment for LoadCommentsByRecord;
            // the text is stored in both Description and Value.
            TestAnnotationDO newComment = new TestAnnotationDO()
            {
                Description = description,                
                Name = "DM",
                Value = description,
                TestRecord = testRecord,
                FromDevice = false,
                CommentatorName = user,
                Chartable = isChartable
            };
            newComment.SetState(DOState.Created);
            da.SaveChanges(newComment);
            return testRecord;
        }

        protected override string ComposeComment(BaseDO commentDO)
        {
            // A missing time or commentator name falls back to the unknown-time or unknown-user
            // label before the three values fill the shared comment label.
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
            // need FromDevice false with any code; for A (CMT, device), B (user) and C (other
            // code, device), the result is [A, B].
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
    }
}
