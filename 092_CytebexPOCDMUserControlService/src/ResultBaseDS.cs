/*
 * Shared base for result-alert data sources. It keeps the location, time window, flag name and
 * login, plus an alert header list that subclasses fill in their LoadAllAert override (a no-op
 * here) and a test record manager used by the lookup and flag helpers. The parameterised
 * constructor picks the manager from the flag name. The parameterless constructor leaves the
 * manager null until GetTestRecord creates a plain TestRecordMgr, so AddReviewComment and the
 * IsFlagged helpers need one of those first. The remaining methods turn records into display text:
 * history counts, critical legends, comment lines and time-serial descriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.PatientTestResultsManagement;
using Cytebex.POC.DM.QCTestResultsManagement;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.TestResultsManagement;

namespace Cytebex.POC.DM.UserControlService
{
    public class ResultBaseDS
    {
        protected string FlagName;
        /// <summary>
        /// Stays 1 when the parameterless constructor is used.
        /// </summary>
        protected int LocaitonID = 1;
        protected DateTime? StartTime = null;
        protected DateTime? EndTime = null;
        protected List<KeyValueInfoDTO> _AlertHeaderList = new List<KeyValueInfoDTO>();
        protected Dictionary<int, string> _CurrentRecordsMap = new Dictionary<int, string>();
        protected string _loginName;
        protected TestRecordMgr _testRecordMgr;
        public ResultBaseDS()
        {
        }

        public ResultBaseDS(int locationID, DateTime startTime, DateTime endTime, string flagName, string loginName)
        {
            LocaitonID = locationID;
            StartTime = startTime;
            EndTime = endTime;
            FlagName = flagName;
            _loginName = loginName;
            if (_testRecordMgr == null)
            {
                // Only the exact, case-sensitive names "QCFAILED" and "QC" get a QCTestRecordMgr;
                // any other name, null included, gets a PatientTestRecordMgr.
                if (flagName == "QCFAILED" || flagName == "QC")
                {
                    _testRecordMgr = new QCTestRecordMgr();
                }
                else
                {
                    _testRecordMgr = new PatientTestRecordMgr();
                }
            }
        }
        /// <summary>
        /// Counts the history records loaded alongside this one, not counting the record itself, or
        /// returns 0 when ADT is not supported; a loaded list of 4 gives 3.
        /// </summary>
        public int HisortyCount(TestRecordDO record)
        {
            int count = 0;
            PatientTestRecordMgr patientMgr = new PatientTestRecordMgr();
            if (patientMgr.IsADTSupported())
            {
                count = patientMgr.LoadPatientTestRecordAndHistory(record).Count - 1;//-1 as 1 record is current
            }
            return count;
        }

        /// <summary>
        /// Writes the comment through the current manager, then reloads the record with
        /// GetTestRecord. With no manager set, the first call throws a NullReferenceException.
        /// </summary>
        public virtual void AddReviewComment(int id, String comment, String userName)
        {
            _testRecordMgr.AddReviewComment(id, comment, userName);
            GetTestRecord(id, true);
        }
        /// <summary>
        /// Static, so SetExcludeSign changes the sign for every instance, not just the caller.
        /// </summary>
        protected static String _ExcludeSign = "%";
        public void SetExcludeSign(string sign)
        {
            _ExcludeSign = sign;
        }
        public bool IsADTSupported()
        {
            // The cast succeeds only when the manager is a PatientTestRecordMgr or a subtype. A
            // manager of another type throws InvalidCastException, and a null one leads to a
            // NullReferenceException.
            return ((PatientTestRecordMgr)_testRecordMgr).IsADTSupported();
        }
        /// <summary>
        /// The IsFlagged helpers differ only in the flag name string they pass to the manager.
        /// </summary>
        public bool IsFlaggedInvalidPID(TestRecordDO rec)
        {
            return _testRecordMgr.IsTestRecordFlagged(rec, "INVALID_PATIENTID");
        }
        public bool IsFlaggedRepeat(TestRecordDO rec)
        {
            return _testRecordMgr.IsTestRecordFlagged(rec, "REPEATED_TEST");
        }
        public bool IsFlaggedOutOfRange(TestRecordDO rec)
        {
            return _testRecordMgr.IsTestRecordFlagged(rec, "OutOfRange");
        }
        public bool IsFlaggedInvalidOperatorID(TestRecordDO rec)
        {
            return _testRecordMgr.IsTestRecordFlagged(rec, "INVALID_OPERATORID");
        }

        /// <summary>
        /// Creates a plain TestRecordMgr on first use when none was set and keeps it for later
        /// calls.
        /// </summary>
        public TestRecordDO GetTestRecord(int id, bool reloadRec = false)
        {
            if (_testRecordMgr == null)
            {
                _testRecordMgr = new TestRecordMgr();
            }
            TestRecordDO record = _testRecordMgr.LoadByPKID(id);
            return record;
        }
        public virtual List<TestItemDTO> GetTestItems(TestRecordDO record)
        {
            TestRecordProcessor trp = new TestRecordProcessor();
            return trp.ProcessTestRecord(record);
        }
        /// <summary>
        /// Flattens the grouped items into one list, keeping the group order and the item order
        /// within each group.
        /// </summary>
        public virtual List<TestItemDTO> GetTestItems(TestRecordDDO record)
        {
            List<TestItemDTO> allitems = new List<TestItemDTO>();
            TestRecordProcessor trp = new TestRecordProcessor();
            List<GroupedTestItemsDTO> groupedItemList = trp.GetGroupedTestItems(record);
            foreach (GroupedTestItemsDTO item in groupedItemList)
            {
                foreach (TestItemDTO item1 in item.TestItems)
                {
                    allitems.Add(item1);
                }
            }
            return allitems;
        }

        public virtual List<GroupedTestItemsDTO> GetGroupedTestItems(TestRecordDDO record)
        {
            TestRecordProcessor trp = new TestRecordProcessor();
            return trp.GetGroupedTestItems(record);
        }


        /// <summary>
        /// Builds a legend from the record's flags. Both critical flags give "CL=Critical Low,
        /// CH=Critical High " with a trailing space, only CRITICALLOW gives "CL=Critical Low", and
        /// neither gives an empty string.
        /// </summary>
        public string GetLegend(TestRecordDO record)
        {
            string strLegend = "";
            var crList = record.TestRecordFlags.Where(c => c.Flag.Name == "CRITICALLOW");
            if (crList.Count() > 0)
            {
                var itemlist = crList.ToList();
                strLegend += "CL=Critical Low";
            }

            var crHighList = record.TestRecordFlags.Where(c => c.Flag.Name == "CRITICALHIGH");
            if (crHighList.Count() > 0)
            {
                var itemlist = crHighList.ToList();
                if (strLegend.Length > 0)
                {
                    strLegend += ", ";
                }
                strLegend += "CH=Critical High ";
            }
            return strLegend;
        }

        /// <summary>
        /// Orders comments as annotations with FromDevice null or true, then annotations with
        /// FromDevice false, then the record's own Comment. The two conditions split the
        /// annotations, so each one appears exactly once.
        /// </summary>
        public List<string> GetComments(TestRecordDO record)
        {
            List<string> listcomment = new List<string>();

            if (record.TestAnnotations.Count() > 0)
            {
                var ruleComments = record.TestAnnotations.Where(c => !c.FromDevice.HasValue || c.FromDevice == true);
                foreach (var rc in ruleComments)
                {
                    listcomment.Add(_ComposeComment(rc));
                }
                foreach (var nonRuleComment in record.TestAnnotations)
                {
                    if (nonRuleComment.FromDevice == false)
                    {
                        listcomment.Add(_ComposeComment(nonRuleComment));
                    }
                }
            }

            if (!String.IsNullOrEmpty(record.Comment))
            {
                listcomment.Add(record.Comment);
            }
            return listcomment;
        }

        /// <summary>
        /// Formats one annotation as "time, user: description", falling back to UNKNOWN TIME and
        /// UNKNOWN USER. The time is rebuilt by parsing CreateTime's string form with
        /// DateTimeOffset.Parse.
        /// </summary>
        private string _ComposeComment(TestAnnotationDO comment)
        {
            String createTime = "UNKNOWN TIME";
            String commentatorName = "UNKNOWN USER";
            if (comment.CreateTime != null)
            {
                DateTimeOffset dt = DateTimeOffset.Parse(comment.CreateTime.ToString());
                createTime = DateUtilities.ConvertToDateTimeString(dt.DateTime);
            }
            if (!string.IsNullOrEmpty(comment.CommentatorName))
            {
                commentatorName = comment.CommentatorName;
            }
            string commentData = createTime + ", " + commentatorName + ": " + comment.Description;
            return commentData;
        }
        private int _AlertCount;

        public int AlertCount
        {
            get { return _AlertCount; }
            set { _AlertCount = value; }
        }

        /// <summary>
        /// Returns the live list, so a caller that changes it changes this instance's alerts.
        /// </summary>
        public List<KeyValueInfoDTO> GetAlertHeaderList()
        {
            return _AlertHeaderList;
        }


        /// <summary>
        /// Joins the formatted measure end time and the device serial with a dash. A missing time
        /// with serial SN1 gives "-SN1", and a missing serial gives the time alone.
        /// </summary>
        protected string _GetTestDescription(TestRecordDO r)
        {
            string desc = "";
            if (r.MeasureEndTime != null)
            {
                var dt = DateUtilities.ConvertToDateTimeString(DateTimeOffset.Parse(r.MeasureEndTime.ToString()).DateTime);
                desc += dt;
            }
            if (r.Device != null && !String.IsNullOrEmpty(r.Device.SerialID))
            {
                var serialID = r.Device.SerialID;
                desc += "-" + serialID;
            }
            return desc;
        }

        /// <summary>
        /// Same rule as the TestRecordDO overload, using TestTime and SerialID from the flat
        /// record.
        /// </summary>
        protected string _GetTestDescription(TestRecordDDO r)
        {
            string desc = "";
            if (r.TestTime != null)
            {
                var dt = DateUtilities.ConvertToDateTimeString(DateTimeOffset.Parse(r.TestTime.ToString()).DateTime);
                desc += dt;
            }
            if (!String.IsNullOrEmpty(r.SerialID))
            {
                var serialID = r.SerialID;
                desc += "-" + serialID;
            }
            return desc;
        }

        protected string _GetTestDescription(QCTestRecordDDO r)
        {
            string desc = "";
            if (r.TestTime != null)
            {
                var dt = DateUtilities.ConvertToDateTimeString(DateTimeOffset.Parse(r.TestTime.ToString()).DateTime);
                desc += dt;
            }
            if (!String.IsNullOrEmpty(r.SerialID))
            {
                var serialID = r.SerialID;
                desc += "-" + serialID;
            }
            return desc;
        }

        /// <summary>
        /// The default does nothing; subclasses override it to fill _AlertHeaderList and
        /// AlertCount.
        /// </summary>
        public virtual void LoadAllAert()
        {

        }
    }
}
