/*
 * Stores and lists free-text comments attached to a device record. AddCommentForRecord looks up
 * the device by primary key, saves a new DeviceCommentDO through a DataAccessor instance, then
 * writes a CMTAPPEND audit trail entry. LoadCommentsByRecord reads that device's comments and
 * renders each one through ComposeComment. ComposeComment fills a three-parameter label with time,
 * login name and text, and substitutes placeholder labels when the time or login name is missing.
 */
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
    public class DeviceCannedCommentHandler : BaseCannedCommentHandler
    {
        /// <summary>
        /// Save a comment for specific Device.
        /// </summary>
        /// <param name="recordPkid">Device PKid</param>
        /// <param name="user">Loginname</param>
        /// <param name="description">Comment content/value</param>
        /// <param name="isChartable">(Not apply to Device comment)</param>
        protected override void AddCommentForRecord(int recordPkid, string user, string description, bool? isChartable)
        {
            var dac = DataAccessor.GetInstance();
            // The device entity is loaded so the new comment can reference the object itself
            // rather than a raw key.
            var device = dac.LoadQuery<DeviceDO>().Where(d => d.ID == recordPkid).FirstOrDefault();

            // CreateTime is not assigned here. ComposeComment copes with an empty value by showing
            // the UNKNOWNTIME label.
            var comment = new DeviceCommentDO
            {
                UserComment = description,
                Device = device,
                LoginName = user
            };
            // The Create state is set before SaveChanges so the accessor handles the object as a
            // new record.
            comment.SetState(DOState.Create);
            dac.SaveChanges(comment);
            dac.Dispose();

            // The audit entry is written only after the save call returns. It records the key as a
            // string and passes the description in both value positions.
            var auditTrailMgr = new AuditTrailMgr();
            auditTrailMgr.SaveAuditTrail(AuditTrailFunctionType.Device, AuditTrailEventName.CMTAPPEND,
                false, user, recordPkid.ToString(), description, description, null);
        }

        /// <summary>
        /// Compose a comment, which will be shown on comment list.
        /// </summary>
        /// <param name="commentDo"></param>
        /// <returns></returns>
        protected override string ComposeComment(BaseDO commentDo)
        {
            // These placeholder labels stay in place when the stored comment has no time or no
            // login name.
            var commentTime = CannedCommentLabelConsts.UNKNOWNTIME;
            var commentLoginName = CannedCommentLabelConsts.UNKNOWNUSER;
            // The cast expects a DeviceCommentDO. Any other BaseDO type throws
            // InvalidCastException.
            var comment = (DeviceCommentDO)commentDo;
            if (comment.CreateTime.HasValue)
            {
                commentTime = DateUtilities.ConvertToDateTimeString(comment.CreateTime);
            }
            if (!string.IsNullOrEmpty(comment.LoginName))
            {
                commentLoginName = comment.LoginName;
            }
            // The label takes its three parameters in order: the formatted time, the login name
            // and the comment text.
            var newComment = LabelMgr.GetParameterizedLabel("Comment_time_name_description_3", commentTime, commentLoginName, comment.UserComment);
            return newComment;
        }

        /// <summary>
        /// Load device comments for specific record.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        protected override List<string> LoadCommentsByRecord(int id)
        {
            var cmts = new List<string>();
            var dac = DataAccessor.GetInstance();
            var device = dac.LoadQuery<DeviceDO>().Where(d => d.ID == id).FirstOrDefault();
            // An unknown ID returns an empty list rather than an error.
            if (device == null)
                return cmts;
            // Comments keep the order the query returns them in, because no sort is applied here.
            var deviceCommentList = dac.LoadQuery<DeviceCommentDO>().Where(dc => dc.Device.ID == device.ID).ToList();

            if (deviceCommentList.Count() > 0)
            {
                foreach (var comment in deviceCommentList)
                {
                    cmts.Add(ComposeComment(comment));
                }
            }

            return cmts;
        }
    }
}
