/*
 * Stores and reads canned comments kept as notes on certifications by filling the base handler's
 * hooks. AddCommentForRecord saves a note linked to a certification, and LoadCommentsByRecord
 * fetches the notes for one certification. ComposeComment formats each note as a single line of
 * time, user and description.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;

namespace Cytebex.POC.DM.CannedComments
{
    public class CertificateCannedCommentHandler : BaseCannedCommentHandler
    {
        /// <summary>
        /// Looks up the certification first; when the id matches nothing, no note is written and
        /// the caller is not told.
        /// </summary>
        protected override void AddCommentForRecord(int recordPkid, string user, string description, bool? isChartable)
        {
            DataAccessor da = DataAccessor.GetInstance();
            CertificationDO cert = da.LoadQuery<CertificationDO>(MergeOption.OverwriteChanges)
                 .Where(d => d.ID == recordPkid).FirstOrDefault();

            if (cert == null)
                return;

            // The note stamps its creation time here with the local offset, and ComposeComment
            // later prints that time.
            CertificateNoteDO certNote = new CertificateNoteDO
            {
                Description = description,
                LoginName = user,
                Certification = cert,
                CreateTime = DateTimeOffset.Now
            };
            certNote.SetState(DOState.New);
            da.SaveChanges(certNote);
        }

        /// <summary>
        /// compose the comment
        /// </summary>
        /// <param name="commentDo"></param>
        /// <returns></returns>
        protected override string ComposeComment(BaseDO commentDo)
        {
            // The defaults cover a note with no CreateTime or an empty LoginName; the user shown
            // comes from LoginName.
            string time = CannedCommentLabelConsts.UNKNOWNTIME;
            string user = CannedCommentLabelConsts.UNKNOWNUSER;

            // The cast throws InvalidCastException if anything other than a CertificateNoteDO is
            // passed in.
            var comment = (CertificateNoteDO) commentDo;

            if (comment.CreateTime != null)
            {
                time = DateUtilities.ConvertToDateTimeString(comment.CreateTime);
            }
            if (!string.IsNullOrEmpty(comment.LoginName))
            {
                user = comment.LoginName;
            }
            string line = LabelMgr.GetParameterizedLabel("Comment_time_name_description_3", time, user, comment.Description);
            return line;
        }

        /// <summary>
        /// load all applied canned comments for a certificate
        /// </summary>
        /// <param name="id"></param>
        /// <returns>list of the comments</returns>
        protected override List<string> LoadCommentsByRecord(int id)
        {
            var commentList = new List<string>();
            DataAccessor da = DataAccessor.GetInstance();
            var cert = da.LoadQuery<CertificationDO>(MergeOption.OverwriteChanges).Where(d => d.ID == id)
                .FirstOrDefault();
            // A missing certification returns the empty list, so callers need not check for null.
            if (cert == null)
                return commentList;

            // Notes are matched on the certification's ID and formatted one per line.
            var notes = da.LoadQuery<CertificateNoteDO>(MergeOption.OverwriteChanges)
                .Where(on => (on.Certification.ID == cert.ID))
                .ToList();

            if (notes.Count() > 0)
            {
                foreach (var note in notes)
                {
                    commentList.Add(this.ComposeComment(note));
                }
            }
            return commentList;
        }
    }
}
