/*
 * Produces one summary row per department for a date range. GetMonthlySummary reads the location,
 * date and user filters and loads the user's active leaf locations, ordered by department key. It
 * calls ProcessRecord once for each run of equal DeptPKID values, passing the last record of that
 * run. ProcessRecord shares one DataAccessor and two DataRequest objects across departments and
 * refills their filter lists for seven SearchCount queries. DDO2DTO turns the counts into
 * formatted strings plus a QC pass percentage. With no departments, one header-only row is
 * returned, and on the normal path the accessor is disposed before returning.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.DM.WebReports
{
    
    /// <summary>
    /// Handler for DevExpress Custom Data Source
    /// </summary>
    internal class MonthlySummaryDSHandler : IReportDSHandler
    {
        /// <summary>
        /// Hands the filter list to GetMonthlySummary and returns its rows as the report's data
        /// source object.
        /// </summary>
        public object GetDataSource(List<FilterDO> filters)
        {
            return MonthlySummaryList.GetMonthlySummary(filters);
        }
    }

    // list and DTO
    public class MonthlySummaryList
    {
        public static List<MonthlySummaryReportDTO> GetMonthlySummary(List<FilterDO> filters)
        {
            // These three objects are created once and passed into every ProcessRecord call. Each
            // query in ProcessRecord replaces FilterList before counting, so values from the
            // previous department do not carry over in the outer list.
            DataAccessor da = new DataAccessor();
            DataRequest<QCTestRecordDDO> QCRecordRequest = new DataRequest<QCTestRecordDDO>();
            DataRequest<TestRecordDDO> TestRecordRequest = new DataRequest<TestRecordDDO>();

            string userId = null;
            long? LocationID = null;
            long lGlobalParentPKID = 0;
            // Both dates default to the current moment when their filter is absent. Supplied
            // values are converted with the time "00:00".
            DateTime StartDate = DateTime.Now;
            DateTime EndDate = DateTime.Now;
            string LocationName = null;
            LocationFlatDTO PreserveLocReord = null;
            List<String> InfoList = null;


            foreach (FilterDO criteria in filters)
            {
                // Filter names are matched case-insensitively. Unknown names are ignored, and a
                // repeated name overwrites the earlier value.
                if (criteria.Name.ToUpper() == "LocationID".ToUpper())
                {
                    LocationID = Convert.ToInt64(criteria.ItemValues);
                }
                else if (criteria.Name.ToUpper() == "StartDate".ToUpper())
                {
                    StartDate = DateUtilities.ConvertToDateTime(criteria.ItemValues, "00:00");
                }
                else if (criteria.Name.ToUpper() == "EndDate".ToUpper())
                {
                    EndDate = DateUtilities.ConvertToDateTime(criteria.ItemValues, "00:00");
                }
                else if (criteria.Name.ToUpper() == "UserID".ToUpper())
                {
                    userId = criteria.ItemValues;
                }
            }
            if (LocationID != null)
            {
                // Without a LocationID filter, the parent key passed to LoadLocationFlatView stays
                // 0.
                lGlobalParentPKID = (long)LocationID;
            }
            LocationMgr context = new LocationMgr();
            { 
                // Ordering by DeptPKID puts rows of the same department next to each other. The
                // loop below depends on that to detect where one department ends.
                var locFlatView = context.LoadLocationFlatView(userId, lGlobalParentPKID, false).Where(c => c.Active && !c.HasChild).OrderBy(c => c.DeptPKID).ToList();


                FilterMgr manager = new FilterMgr();
                {
                    // Filter configurations for the QC record and test record searches are loaded
                    // for this user. Their DateRangeFilter objects receive new dates in
                    // ProcessRecord on every department.
                    var QCfilterConfig = manager.LoadFilterConfig<QCRecordFilterConfigDO>(userId, FilterMgr.FilterFunctonType.QCRecordFilter.ToString(), false);
                    var QCFilterDef = new QCRecordFilterDef();
                    var TestfilterConfig = manager.LoadFilterConfig<PatientRecordFilterConfigDO>(userId, FilterMgr.FilterFunctonType.TestRecordSearch.ToString(), false);
                    var TestFilterDef = new PatientTestRecordFilterDef();
                    // Holds the DeptPKID of the previous record; null means no record has been
                    // seen yet.
                    long? CurrentDept = null;
                    InfoList = CommonLogicMgr.GetOrganizationContactInfoList();
                    // Contact info and hierarchy text are fetched once and passed into every row.
                    LocationName = CommonLogicMgr.BuildLocationHierarchy(LocationID);
                    List<MonthlySummaryReportDTO> dtolist = new List<MonthlySummaryReportDTO>();

                    if (locFlatView != null && locFlatView.Count() > 0)
                    {
                        // Each record replaces the preserved one while the department stays the
                        // same. On a change, the finished department is counted first. Example
                        // with DeptPKIDs 5, 5, 7: the second 5 replaces the first, the 7 triggers
                        // ProcessRecord for 5 with the second record, and the call after the loop
                        // handles 7.
                        foreach (LocationFlatDTO record in locFlatView)
                        {
                            
                            //==== Counter Total Patient Sample
                            if (CurrentDept == record.DeptPKID || CurrentDept == null)
                            {
                                PreserveLocReord = record;
                            }
                            else
                            {
                                // CurrentDept still holds the previous department here, so the
                                // counts and the preserved record both belong to the department
                                // just finished.
                                ProcessRecord(da, QCRecordRequest, TestRecordRequest, QCfilterConfig, TestfilterConfig, QCFilterDef, TestFilterDef, CurrentDept, PreserveLocReord, 
                                    StartDate, EndDate, userId, LocationName, InfoList, dtolist);
                                PreserveLocReord = record;
                            }
                            CurrentDept = record.DeptPKID;
                        }
                        // Flushes the last department, which no later change would trigger.
                        // PreserveLocReord is non-null whenever the loop ran at least once.
                        if (PreserveLocReord != null)
                        {
                            ProcessRecord(da, QCRecordRequest, TestRecordRequest, QCfilterConfig, TestfilterConfig, QCFilterDef, TestFilterDef, CurrentDept, PreserveLocReord,
                                    StartDate, EndDate, userId, LocationName, InfoList, dtolist);
                        }
                    }
                    // Reached when no location qualified. A single row is added with only the
                    // shared header fields and dates, so the count fields stay unset.
                    if (dtolist.Count == 0)
                    {
                        MonthlySummaryReportDTO output = new MonthlySummaryReportDTO();
                        // Indexes 0 through 4 are read after a check for a non-empty list, so at
                        // least five entries are expected.
                        if (InfoList != null && InfoList.Count > 0)
                        {
                            output.CompanyName = StringUtilities.FormatEmptyStringWithDash(InfoList[0]);
                            output.Address = StringUtilities.FormatEmptyStringWithDash(InfoList[1]);
                            output.Phone = StringUtilities.FormatEmptyStringWithDash(InfoList[2]);
                            output.Fax = StringUtilities.FormatEmptyStringWithDash(InfoList[3]);
                            output.WebAddress = StringUtilities.FormatEmptyStringWithDash(InfoList[4]);
                        }
                        output.StartDate = StringUtilities.FormatEmptyStringWithDash(DateUtilities.ConvertToDateString(StartDate));
                        output.EndDate = StringUtilities.FormatEmptyStringWithDash(DateUtilities.ConvertToDateString(EndDate));
                        output.GlobalLocation = StringUtilities.FormatEmptyStringWithDash(LocationName);
                        output.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
                        output.CreatedBY = StringUtilities.FormatEmptyStringWithDash(userId);
                        
                        dtolist.Add(output);
                    }
                    // Runs after every ProcessRecord call, since all queries share this accessor.
                    da.Dispose();
                    return dtolist; 
                }
            }
        }


        /// <summary>
        /// Runs seven counts for one department over the date range and appends one row. Each block
        /// builds a fresh outer FilterList in which every inner list holds one filter. Values are
        /// written onto filter objects taken from the definitions and configs, which are the same
        /// objects passed in for every department.
        /// </summary>
        public static void ProcessRecord(DataAccessor da, DataRequest<QCTestRecordDDO> QCRecordRequest, DataRequest<TestRecordDDO> TestRecordRequest, 
            QCRecordFilterConfigDO QCfilterConfig, PatientRecordFilterConfigDO TestfilterConfig, QCRecordFilterDef QCFilterDef, PatientTestRecordFilterDef TestFilterDef,
            Nullable<long> DeptID, LocationFlatDTO PreserveLocReord, DateTime StartDate,DateTime EndDate, 
            string userId, String LocationName, List<String> InfoList, List<MonthlySummaryReportDTO> dtoList)
        {
            //==== Counter Total Patient Sample
            TestRecordRequest.FilterList = new List<List<BaseDO>>();
            var PreserveFilter = TestFilterDef.LocationPKID;
            // A null DeptID turns into an empty string through Nullable ToString.
            PreserveFilter.ItemValues = DeptID.ToString();
            List<BaseDO> layerOne = new List<BaseDO>() { PreserveFilter };
            TestRecordRequest.FilterList.Add(layerOne);
            var DateRangeFilter = TestfilterConfig.DateRangeFilter;
            DateRangeFilter.StartDate = StartDate;
            DateRangeFilter.EndDate = EndDate;
            TestRecordRequest.FilterList.Add(new List<BaseDO>() { DateRangeFilter });
            TestRecordRequest.LoginName = userId;
            TestRecordRequest.IsReport = true;
            // Counts test records for the department within the date range.
            long TestRecordsCounter = da.SearchCount<TestRecordDDO>(TestRecordRequest);

            //==== Counter Total QC Performed
            QCRecordRequest.FilterList = new List<List<BaseDO>>();
            var QCPreserveFilter = QCFilterDef.LocationPKID;
            QCPreserveFilter.ItemValues = DeptID.ToString();
            QCRecordRequest.FilterList.Add(new List<BaseDO>() { QCPreserveFilter });
            var QCDateRangeFilter = QCfilterConfig.DateRangeFilter;
            QCDateRangeFilter.StartDate = StartDate;
            QCDateRangeFilter.EndDate = EndDate;
            QCRecordRequest.FilterList.Add(new List<BaseDO>() { QCDateRangeFilter });
            var QCExFilter = QCFilterDef.Excluded;
            // The QC count, the failed count and the blank-comment count all use location, date
            // and Excluded "0" filters, so the three counts share the same base conditions.
            QCExFilter.ItemValues = "0";
            QCRecordRequest.FilterList.Add(new List<BaseDO>() { QCExFilter });
            QCRecordRequest.LoginName = userId;
            QCRecordRequest.IsReport = true;
            // This count is the denominator of the QC percentage in DDO2DTO.
            long QCCounter = da.SearchCount<QCTestRecordDDO>(QCRecordRequest);

            //==== Counter set Total_Outlier_QC_Samples 
            QCRecordRequest.FilterList = new List<List<BaseDO>>();
            var OutlierPreserveFilter = QCFilterDef.LocationPKID;
            OutlierPreserveFilter.ItemValues = DeptID.ToString();
            QCRecordRequest.FilterList.Add(new List<BaseDO>() { OutlierPreserveFilter });
            var OutlierDateRangeFilter = QCfilterConfig.DateRangeFilter;
            OutlierDateRangeFilter.StartDate = StartDate;
            OutlierDateRangeFilter.EndDate = EndDate;
            QCRecordRequest.FilterList.Add(new List<BaseDO>() { OutlierDateRangeFilter });
            var OutlierExFilter = QCFilterDef.Excluded;
            OutlierExFilter.ItemValues = "0";
            QCRecordRequest.FilterList.Add(new List<BaseDO>() { OutlierExFilter });
            var OutlierResultStatusFilter = QCFilterDef.ResultStatus;
            OutlierResultStatusFilter.ItemValues = "Failed";
            QCRecordRequest.FilterList.Add(new List<BaseDO>() { OutlierResultStatusFilter });
            QCRecordRequest.LoginName = userId;
            QCRecordRequest.IsReport = true;
            long QCFailedCounter = da.SearchCount<QCTestRecordDDO>(QCRecordRequest);

            //==== Counter set Total_Outlier_QC_Samples_With_No_Comments 
            QCRecordRequest.FilterList = new List<List<BaseDO>>();
            var OutlierNCPreserveFilter = QCFilterDef.LocationPKID;
            OutlierNCPreserveFilter.ItemValues = DeptID.ToString();
            QCRecordRequest.FilterList.Add(new List<BaseDO>() { OutlierNCPreserveFilter });
            var OutlierNCDateRangeFilter = QCfilterConfig.DateRangeFilter;
            OutlierNCDateRangeFilter.StartDate = StartDate;
            OutlierNCDateRangeFilter.EndDate = EndDate;
            QCRecordRequest.FilterList.Add(new List<BaseDO>() { OutlierNCDateRangeFilter });
            var OutlierNCExFilter = QCFilterDef.Excluded;
            OutlierNCExFilter.ItemValues = "0";
            QCRecordRequest.FilterList.Add(new List<BaseDO>() { OutlierNCExFilter });
            var OutlierNCResultStatusFilter = QCFilterDef.ResultStatus;
            OutlierNCResultStatusFilter.ItemValues = "Failed";
            QCRecordRequest.FilterList.Add(new List<BaseDO>() { OutlierNCResultStatusFilter });
            var OutlierCommentTypeFilter = QCFilterDef.CommentText;
            OutlierCommentTypeFilter.ItemValues = "Blank";
            QCRecordRequest.FilterList.Add(new List<BaseDO>() { OutlierCommentTypeFilter });
            QCRecordRequest.LoginName = userId;
            QCRecordRequest.IsReport = true;
            long QCOutlierSamplesNoCommentsCounter = da.SearchCount<QCTestRecordDDO>(QCRecordRequest);

            //==== Counter Total Alert Values 
            TestRecordRequest.FilterList = new List<List<BaseDO>>();
            var LocFilter = TestFilterDef.LocationPKID;
            LocFilter.ItemValues = DeptID.ToString();
            TestRecordRequest.FilterList.Add(new List<BaseDO>() { LocFilter });
            var DateFilter = TestfilterConfig.DateRangeFilter;
            DateFilter.StartDate = StartDate;
            DateFilter.EndDate = EndDate;
            TestRecordRequest.FilterList.Add(new List<BaseDO>() { DateFilter });
            var AlertFilter = TestFilterDef.Alert;
            AlertFilter.ItemValues = "100";
            TestRecordRequest.FilterList.Add(new List<BaseDO>() { AlertFilter });
            TestRecordRequest.LoginName = userId;
            TestRecordRequest.IsReport = true;
            long AlertValuesCounter = da.SearchCount<TestRecordDDO>(TestRecordRequest);

            //==== Counter Total Alert Values with no comments
            TestRecordRequest.FilterList = new List<List<BaseDO>>();
            var AlertValuesDeptFilter = TestFilterDef.LocationPKID;
            AlertValuesDeptFilter.ItemValues = DeptID.ToString();
            TestRecordRequest.FilterList.Add(new List<BaseDO>() { AlertValuesDeptFilter });
            var AlertValuesDateFilter = TestfilterConfig.DateRangeFilter;
            AlertValuesDateFilter.StartDate = StartDate;
            AlertValuesDateFilter.EndDate = EndDate;
            TestRecordRequest.FilterList.Add(new List<BaseDO>() { AlertValuesDateFilter });
            var AlertValuesAlertFilter = TestFilterDef.Alert;
            AlertValuesAlertFilter.ItemValues = "100";
            TestRecordRequest.FilterList.Add(new List<BaseDO>() { AlertValuesAlertFilter });
            var AlertValuesNCTypeFilter = TestFilterDef.CommentText;
            AlertValuesNCTypeFilter.ItemValues = "Blank";
            TestRecordRequest.FilterList.Add(new List<BaseDO>() { AlertValuesNCTypeFilter });
            TestRecordRequest.LoginName = userId;
            TestRecordRequest.IsReport = true;
            long AlertValuesNoCommentsCounter = da.SearchCount<TestRecordDDO>(TestRecordRequest);

            //==== Counter Total Invalid Patient ID
            TestRecordRequest.FilterList = new List<List<BaseDO>>();
            var InvalidIDDeptptFilter = TestFilterDef.LocationPKID;
            InvalidIDDeptptFilter.ItemValues = DeptID.ToString();
            TestRecordRequest.FilterList.Add(new List<BaseDO>() { InvalidIDDeptptFilter });
            var InvalidIDDateFilter = TestfilterConfig.DateRangeFilter;
            InvalidIDDateFilter.StartDate = StartDate;
            InvalidIDDateFilter.EndDate = EndDate;
            TestRecordRequest.FilterList.Add(new List<BaseDO>() { InvalidIDDateFilter });
            var AlertValuesInvAlertFilter = TestFilterDef.Alert;
            string sInvalidPatient = "INVALID_PATIENTID";
            // The flag ID is looked up by name in the AppCacheMgr instance and placed into the
            // Alert filter as text.
            string sID = AppCacheMgr.GetInstance().GetFlagIDByName(sInvalidPatient).ToString();
            AlertValuesInvAlertFilter.ItemValues = sID;
            TestRecordRequest.FilterList.Add(new List<BaseDO>() { AlertValuesInvAlertFilter });
            TestRecordRequest.LoginName = userId;
            TestRecordRequest.IsReport = true;
            long InvalidPatientCounter = da.SearchCount<TestRecordDDO>(TestRecordRequest);

            // One row is appended per call, so the row order follows the DeptPKID order of the
            // loop.
            dtoList.Add(DDO2DTO(PreserveLocReord,StartDate,EndDate,LocationName, TestRecordsCounter, QCCounter, QCFailedCounter, QCOutlierSamplesNoCommentsCounter,
                                      AlertValuesCounter, AlertValuesNoCommentsCounter, InvalidPatientCounter, InfoList, userId));
        }

        /// <summary>
        /// Formats the counts and location names into a row. Ward, department and facility come
        /// from the preserved last record of the department. The facility name passes through
        /// OutputLocationDisplay.
        /// </summary>
        public static MonthlySummaryReportDTO DDO2DTO(LocationFlatDTO Locrecord, DateTime StartDate, DateTime EndDate, String LocationName, long TestRecordsCounter, long QCCounter, long QCFailedCounter, long QCOutlierSamplesNoCommentsCounter,
                                      long AlertValuesCounter, long AlertValuesNoCommentsCounter, long InvalidPatientCounter, List<String> InfoList, string userId)
        {
            MonthlySummaryReportDTO retVal = new MonthlySummaryReportDTO();
            retVal.StartDate = StringUtilities.FormatEmptyStringWithDash(DateUtilities.ConvertToDateString(StartDate));
            retVal.EndDate = StringUtilities.FormatEmptyStringWithDash(DateUtilities.ConvertToDateString(EndDate));
            retVal.GlobalLocation = StringUtilities.FormatEmptyStringWithDash(LocationName);
            retVal.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
            retVal.TotalPatientSample = StringUtilities.FormatEmptyStringWithDash(TestRecordsCounter.ToString());
            retVal.TotalQCPerformed = StringUtilities.FormatEmptyStringWithDash(QCCounter.ToString());
            // Stays 0 when no QC was performed, so the division below never runs with a zero
            // denominator and the row shows "0 %".
            double QCPercentage = 0;
            if (QCCounter > 0)
            {
                // The pass share equals (total − failed) × 100 / total, rounded to two decimals.
                // For example, 8 QC runs with 1 failed gives 7 × 100 / 8 = 87.5, shown as "87.5
                // %".
                QCPercentage = Math.Round(((Convert.ToDouble(QCCounter) - Convert.ToDouble(QCFailedCounter)) * 100 / Convert.ToDouble(QCCounter)), 2);
            }
            retVal.TotalQCPercent = StringUtilities.FormatEmptyStringWithDash(QCPercentage.ToString() + " %");
            retVal.TotalQCOutlierSamples = StringUtilities.FormatEmptyStringWithDash(QCFailedCounter.ToString());
            retVal.TotalQCOutlierSamplesNoComments = StringUtilities.FormatEmptyStringWithDash(QCOutlierSamplesNoCommentsCounter.ToString());
            retVal.TotalAlertValues = StringUtilities.FormatEmptyStringWithDash(AlertValuesCounter.ToString());
            retVal.TotalAlertValuesNoComments = StringUtilities.FormatEmptyStringWithDash(AlertValuesNoCommentsCounter.ToString());
            retVal.TotalInvalidPatient = StringUtilities.FormatEmptyStringWithDash(InvalidPatientCounter.ToString());
            retVal.Ward = StringUtilities.FormatEmptyStringWithDash(Locrecord.AreaName);
            retVal.Dept = StringUtilities.FormatEmptyStringWithDash(Locrecord.DeptName);
            retVal.Facility = StringUtilities.FormatEmptyStringWithDash(CommonLabelConstants.OutputLocationDisplay(Locrecord.FacilityName));
            retVal.CreatedBY = StringUtilities.FormatEmptyStringWithDash(userId);

            // Contact fields stay unset when the list is null or empty. Indexes 0 through 4 are
            // read otherwise.
            if (InfoList != null && InfoList.Count>0) 
            {
                retVal.CompanyName = StringUtilities.FormatEmptyStringWithDash(InfoList[0]);
                retVal.Address = StringUtilities.FormatEmptyStringWithDash(InfoList[1]);
                retVal.Phone = StringUtilities.FormatEmptyStringWithDash(InfoList[2]);
                retVal.Fax = StringUtilities.FormatEmptyStringWithDash(InfoList[3]);
                retVal.WebAddress = StringUtilities.FormatEmptyStringWithDash(InfoList[4]);
            }
            return retVal;
        }
    }
}
