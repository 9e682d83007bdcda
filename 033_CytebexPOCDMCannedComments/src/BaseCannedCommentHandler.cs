/*
 * Serves canned comments for a record-annotation client. Request handlers read positional string
 * parameters from a RequestDO and run their work inside DMExceptionMgr.Process with a fresh
 * ExceptionStatusDO. Predefined and recent comment lists live in system configuration: a
 * SysConfigDO named PredefinedComments or RecentComments holds one SysConfigValueDO per comment
 * type, named by a lowercase prefix plus the type, and that value's options are the comment texts.
 * Saving a comment refreshes or inserts it among the recent options, keeps only the ten newest,
 * passes it to the overridable AddCommentForRecord hook, then reloads both lists into the
 * response. Test record annotations are converted to DMCommentDTO with device comments listed
 * before manual ones.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Timers;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.CannedComments
{
    /// <summary>
    /// Derived handlers supply record storage by overriding AddCommentForRecord,
    /// LoadCommentsByRecord and ComposeComment; the base versions do nothing or return empty
    /// results, so the public handlers still run but their record-level effects are empty.
    /// </summary>
    public abstract class BaseCannedCommentHandler : ICannedCommentHandler
    {
        #region Add comment
        /// <summary>
        /// Add a regular comment for a specific record whose primary key is recordPkid.
        /// NOTE that the delegate method in Test Manager code should be given in DerivedTestManager.
        /// </summary>
        protected virtual void AddCommentForRecord(int recordPkid, string user, string description)
        {

        }

        /// <summary>
        /// This is the overload UpdateInsertCannedCommentHandler calls; isChartable is null when
        /// the request has five or fewer parameters, otherwise it is the parsed sixth parameter.
        /// </summary>
        protected virtual void AddCommentForRecord(int recordPkid, string user, string description, bool? isChartable = null)
        {

        } 
        #endregion

        #region	Load comments
        /// <summary>
        /// Load all comments for a specific record identified by id.
        /// </summary>
        protected virtual List<string> LoadCommentsByRecord(int id)
        {
            // With this empty default, LoadCommentsHandler returns an empty list unless a derived
            // class overrides it.
            return new List<string>();
        } 
        #endregion

        /// <summary>
        /// This method implements judgment and transfer of the command requirement from client side.
        /// </summary>
        public List<string> LoadCommentsHandler(RequestDO request, ResponseDO response)
        {
            ExceptionStatusDO status = new ExceptionStatusDO();
            return DMExceptionMgr.Process(() =>
            {
                int recodePKID;
                // Parameter 1 holds the record key; if it is not an integer, TryParse leaves
                // recodePKID at 0, so the lookup runs for id 0 instead of failing.
                int.TryParse(request.Parameters[1].Value, out recodePKID);
                return LoadCommentsByRecord(recodePKID);

            }, status);
        }

        #region
        /// <summary>
        /// Compose the comment for uses based on DO info.
        /// </summary>
        protected virtual string ComposeComment(BaseDO commentDO)
        {
            // The base composition yields an empty string; derived classes build the text from the
            // DO.
            string comment = string.Empty;
            return comment;
        } 
        #endregion

        #region LoadCannedComments
        public CommentDTO LoadCannedCommentsHandler(RequestDO request, ResponseDO response)
        {
            ExceptionStatusDO status = new ExceptionStatusDO();

            return DMExceptionMgr.Process(() =>
            {
                // Parameter 1 is the comment type suffix, such as Normal or Short.
                string type = request.Parameters[1].Value;

                return LoadCannedCommentsByType(type);
            }, status);

        }

        /// <summary>
        /// Builds both lists for one type, and each option's text becomes both Name and Description
        /// of its DTO.
        /// </summary>
        public CommentDTO LoadCannedCommentsByType(string type)
        {
            CommentDTO commentDTO = new CommentDTO();

            // PredefinedComments + type(Long, Normal, Result, ResultNote, Short, Sample)
            var predefinedCommentType = string.Format("{0}{1}", "predefinedcomments", type);
            // RecentComments + type
            var recentCommentType = string.Format("{0}{1}", "recentcomments", type);

            // Try to get the definition of Predefined comments
            var dataAccessor = DataAccessor.GetInstance();
            // OverwriteChanges refreshes the loaded entities from the database over any cached
            // values, so options saved by earlier calls are seen.
            var sysConfigDOs = dataAccessor.LoadQuery<SysConfigDO>(System.Data.Objects.MergeOption.OverwriteChanges);

            #region Load the predefined comments by type
            var predefinedCommentsConfig = sysConfigDOs.FirstOrDefault(x => x.Name == "PredefinedComments");
            // For example, type Long gives predefinedcommentsLong, compared ignoring case with
            // each value's Name; an unknown type leaves sysConfigValueDO null and the predefined
            // list empty.
            SysConfigValueDO sysConfigValueDO = predefinedCommentsConfig.SysConfigValues.Where(c => string.Compare(c.Name, predefinedCommentType, true) == 0).FirstOrDefault();

            var cannedComments = new List<CannedCommentDTO>();
            if (sysConfigValueDO != null && sysConfigValueDO.SysConfigValueOptions != null)
            {
                // Predefined options are sorted alphabetically by their text.
                foreach (var changedComment in sysConfigValueDO.SysConfigValueOptions.OrderBy(c => c.Value))
                {
                    var dto = new CannedCommentDTO();
                    dto.Description = changedComment.Value;
                    dto.Name = changedComment.Value;
                    cannedComments.Add(dto);
                }
            }
            #endregion 

            #region Load the recent comments
            // The configuration is queried again with OverwriteChanges, and the recent set is
            // found under its own config name.
            var sysConfigDOs1 = dataAccessor.LoadQuery<SysConfigDO>(System.Data.Objects.MergeOption.OverwriteChanges);
            {
                var recentCommentsConfig = sysConfigDOs1.FirstOrDefault(x => x.Name == "RecentComments");
                SysConfigValueDO sysConfigValueDO1 = recentCommentsConfig.SysConfigValues.Where(c => string.Compare(c.Name, recentCommentType, true) == 0).FirstOrDefault();

                var history = new List<CannedCommentDTO>();
                if (sysConfigValueDO1 != null && sysConfigValueDO1.SysConfigValueOptions != null)
                {
                    // Recent options come newest first by CreateTime, the same order the trimming
                    // in UpdateInsertCannedCommentHandler uses to pick the ten it keeps.
                    foreach (var changedComment in sysConfigValueDO1.SysConfigValueOptions.OrderByDescending(c => c.CreateTime))
                    {
                        var dto = new CannedCommentDTO();
                        dto.Description = changedComment.Value;
                        dto.Name = changedComment.Value;
                        history.Add(dto);
                    }
                }
            #endregion 

                // Both lists are always assigned, possibly empty but never null.
                commentDTO.CannedCommentList = cannedComments;
                commentDTO.RecentCommentList = history;
            }


            return commentDTO;
        } 
        #endregion

        #region UpdateInsertCannedComment
        /// <summary>
        /// Temporarily save a comment as normal comment
        /// </summary>
        public void UpdateInsertCannedCommentHandler(RequestDO request, ResponseDO response)
        {
            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                // Only a newly inserted option's text is cut to this length; the text used for
                // matching and passed to AddCommentForRecord keeps its full length.
                const int MAX_LENGTH = 200;
                // Positional parameters are 1 type, 2 comment text, 3 record key, 4 user name, and
                // an optional 5 chartable flag.
                string commentTypeToBeAdded = request.Parameters[1].Value;
                string commentEnteredByUser = request.Parameters[2].Value.Trim();
                string pkId = request.Parameters[3].Value.Trim();
                // Add User Name in Normal Comments
                string user = request.Parameters[4].Value.Trim();
                int recordPkid;

                var dataAccessor = DataAccessor.GetInstance();

                // A non-numeric record key stops here with response.Error set, before any
                // configuration change or comment is added.
                if (!int.TryParse(pkId, out recordPkid))
                {
                    response.Data = null;
                    response.Error = true;
                    return;
                }

                // RecentComments + type(Long, Normal, Result, ResultNote, Short, Sample)
                string recentCommentType = string.Format("{0}{1}", "recentcomments", commentTypeToBeAdded);


                var sysConfigDOs2 = dataAccessor.LoadQuery<SysConfigDO>(System.Data.Objects.MergeOption.OverwriteChanges);

                var recentCommentsConfig = sysConfigDOs2.FirstOrDefault(s => s.Name == "RecentComments");
                // The name is matched ignoring case, as in LoadCannedCommentsByType.
                SysConfigValueDO sysConfigValueDO = recentCommentsConfig.SysConfigValues.Where(c => string.Compare(c.Name, recentCommentType, true) == 0).FirstOrDefault();

                // If this type of recent comment doesn't exist, create a new one.
                if (sysConfigValueDO == null)
                {
                    var sysNewConfigValueDO = new SysConfigValueDO()
                    {
                        Name = "recentcomments" + commentTypeToBeAdded,
                        SysConfig = recentCommentsConfig
                    };

                    // The parent RecentComments config is marked modified before the new value is
                    // saved with it, and the new value then receives the comment below.
                    recentCommentsConfig.SetState(DOState.Modified, true);
                    dataAccessor.SaveChanges(sysNewConfigValueDO);

                    sysConfigValueDO = sysNewConfigValueDO;
                }

                // Duplicate detection ignores case, so entering "ok" after "OK" refreshes the
                // existing option's time instead of adding a second one.
                var sysConfigValueOptionDO = sysConfigValueDO.SysConfigValueOptions.Where(s => string.Compare(s.Value, commentEnteredByUser, true) == 0).FirstOrDefault();

                // Update record
                if (sysConfigValueOptionDO != null)
                {
                    // Resetting CreateTime moves the existing comment to the top of the
                    // newest-first recent list and out of reach of the trimming below.
                    sysConfigValueOptionDO.CreateTime = DateTime.Now;
                    sysConfigValueOptionDO.SetState(DOState.Modified, true);
                    dataAccessor.SaveChanges(sysConfigValueOptionDO);
                }
                // Insert record
                else
                {
                    var newCannedCommentDO = new SysConfigValueOptionDO()
                    {
                        Value = commentEnteredByUser.Substring(0, commentEnteredByUser.Length > MAX_LENGTH ? MAX_LENGTH : commentEnteredByUser.Length),
                        CreateTime = DateTime.Now,
                        SysConfigValue = sysConfigValueDO
                    };

                    sysConfigValueDO.SetState(DOState.Modified, true);
                    sysConfigValueDO.SysConfigValueOptions.Add(newCannedCommentDO);

                    dataAccessor.SaveChanges(newCannedCommentDO);
                }

                // Remove too old comments history
                var configForSave = recentCommentsConfig.SysConfigValues.Where(c => string.Compare(c.Name, recentCommentType, true) == 0).FirstOrDefault();

                if (configForSave != null && configForSave.SysConfigValueOptions != null && configForSave.SysConfigValueOptions.Count() > 0)
                {
                    // Keeps the ten newest options by CreateTime and deletes the rest, one save
                    // each; with eleven options only the oldest is removed. The selection is
                    // copied into a list before any deletion starts.
                    var configToBeRemoved = new List<SysConfigValueOptionDO>(configForSave.SysConfigValueOptions.OrderByDescending(t => t.CreateTime).Skip(10));

                    foreach (var config in configToBeRemoved)
                    {
                        config.SetState(DOState.Deleted, true);
                        dataAccessor.SaveChanges(config);
                    }
                }

                // A sixth parameter must read true or false, because bool.Parse throws on any
                // other text.
                if (request.Parameters.Count > 5)
                {
                    var isChartable = bool.Parse(request.Parameters[5].Value);
                    this.AddCommentForRecord(recordPkid, user, commentEnteredByUser, isChartable);
                }
                else
                {
                    this.AddCommentForRecord(recordPkid, user, commentEnteredByUser, null);
                }
                

                // The reply carries the refreshed predefined and recent lists for the same type,
                // so the client sees the new ordering at once.
                response.Data = this.LoadCannedCommentsByType(commentTypeToBeAdded);

            }, status);
        }  
        #endregion

        #region DMCommentDO2DTO
        /// <summary>
        /// Every null or empty text field becomes a dash, so the client gets no blank fields; the
        /// nullable Chartable, FromDevice and CreateTime are copied only when set, and the DTO
        /// defaults stay otherwise.
        /// </summary>
        public DMCommentDTO DMCommentDO2DTO(TestAnnotationDO comment)
        {
            DMCommentDTO dmCommentDTO = new DMCommentDTO();

            dmCommentDTO.CommentCode = string.IsNullOrEmpty(comment.Code) ? "-" : comment.Code;
            dmCommentDTO.CommentType = string.IsNullOrEmpty(comment.Type) ? "-" : comment.Type;
            dmCommentDTO.CommentName = string.IsNullOrEmpty(comment.Name) ? "-" : comment.Name;
            dmCommentDTO.CommentValue=string.IsNullOrEmpty(comment.Value)?"-":comment.Value;
            dmCommentDTO.Comment = string.IsNullOrEmpty(comment.Description) ? "-" : comment.Description;  

            if (comment.Chartable != null)
                dmCommentDTO.Chartable = comment.Chartable.Value;

            if (comment.FromDevice != null)
                dmCommentDTO.FromDevice = comment.FromDevice.Value;

            dmCommentDTO.Source =string.IsNullOrEmpty(comment.Source)?"-":comment.Source;
            dmCommentDTO.Commentator =string.IsNullOrEmpty(comment.CommentatorName)?"-":comment.CommentatorName;

            if (comment.CreateTime != null)
                dmCommentDTO.CommentTime = comment.CreateTime.Value.DateTime;
            return dmCommentDTO;
        } 
        #endregion

        #region LoadComments

        public List<DMCommentDTO> LoadComments(long id)
        {
            var commentCollection = new List<DMCommentDTO>();

            DataAccessor dataAccessor = DataAccessor.GetInstance();

            // Picks the test record whose ID matches; if none is found, or it has no annotations,
            // an empty list is returned.
            TestRecordDO testRecord = dataAccessor.LoadQuery<TestRecordDO>(System.Data.Objects.MergeOption.OverwriteChanges).FirstOrDefault(t => t.ID == id);

            if (testRecord != null && testRecord.TestAnnotations != null && testRecord.TestAnnotations.Count > 0)
            {
                // Device comments have FromDevice true or unset and keep their stored order;
                // manual comments, with FromDevice false, follow sorted oldest first, so each
                // annotation lands in exactly one group.
                var deviceComments = testRecord.TestAnnotations.Where(c => c.FromDevice == true || c.FromDevice == null);

                foreach (TestAnnotationDO comment in deviceComments)
                {
                    commentCollection.Add(DMCommentDO2DTO(comment));
                }

                var manualComments = testRecord.TestAnnotations.Where(c => c.FromDevice != true && c.FromDevice != null).OrderBy(c => c.CreateTime);
                foreach (TestAnnotationDO comment in manualComments)
                {
                    commentCollection.Add(DMCommentDO2DTO(comment));
                }
            }
            return commentCollection;
        } 
        #endregion
    }
}
