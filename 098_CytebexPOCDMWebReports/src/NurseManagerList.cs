/*
 * Builds the rows of a per-operator report: GetNurseManager reads the report filters, finds the
 * matching operators, and runs seven count queries for each one. The incoming filters are first
 * sorted into location, date range, login, device model and operator values, then copied into the
 * user's saved QC filter configuration to build a legend string. An operator search yields the
 * list that drives the main loop; for each operator, two reused request objects are refilled with
 * fresh filter lists and passed to DataAccessor.SearchCount. DDO2DTO turns each operator and its
 * counts into a row of display strings, with a QC pass percentage and the organization contact
 * details. When no operator matches, a single header-only row is returned instead, and the data
 * accessor is disposed at the end.
 */
using DevExpress.XtraReports.UI;
using Cytebex.POC.DM.TemplateService;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.TestResultsManagement;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Common.DataProvider;
using System;
using Cytebex.POC.DM.AppCacheMgmt;

namespace Cytebex.POC.DM.WebReports
{
    /// <summary>
    /// Holds only static methods and no state, so every call builds its own accessor, requests and
    /// counters.
    /// </summary>
    public class NurseManagerList
    {
        #region public Methods

        /// <summary>
        /// Returns one NurseManagerDTO per operator found, or exactly one placeholder row when none
        /// is found, so the caller never gets an empty list. Filters whose names are not recognised
        /// are ignored in the first pass but can still feed the legend.
        /// </summary>
        public static List<NurseManagerDTO> GetNurseManager(List<FilterDO> filters)
        {
            // One accessor serves the operator search and every count query, and is disposed just
            // before returning.
            DataAccessor DA = new DataAccessor();

            List<OperatorCertificationDDO> OperatorList = new List<OperatorCertificationDDO>();
            // QCCountRequest and PatientTestCountRequest are each reused for several queries per
            // operator; their FilterList is replaced before every query so filters from the
            // previous query do not carry into the next.
            DataRequest<QCTestRecordDDO> QCCountRequest = new DataRequest<QCTestRecordDDO>();
            DataRequest<TestRecordDDO> PatientTestCountRequest = new DataRequest<TestRecordDDO>();
            DataRequest<OperatorCertificationDDO> OperatorCountRequest = new DataRequest<OperatorCertificationDDO>();
            // Stays null when no UserID filter is given; it is then passed as the login to both
            // config loads and to every request.
            string Login = null;
            long? selectedLocationPKID = null;
            string selectedLocationName = null;
            // Both dates default to the current time when the StartDate or EndDate filter is
            // absent.
            DateTime sdate = DateTime.Now;
            DateTime edate = DateTime.Now;
            string selectedDeviceModelPKID = null;
            string selectedOperatorPKID = null;
            List<string> infoList = null;

            // Filter names are matched case-insensitively by upper-casing both sides; for a
            // repeated name the last occurrence wins because each match overwrites the variable.
            foreach (FilterDO item in filters)
            {
                if (((BaseDO)item).Name.ToUpper() == "LocationID".ToUpper())
                {
                    // Convert.ToInt64 throws FormatException for non-numeric text and returns 0
                    // for a null string; an absent LocationID leaves the value null, which later
                    // becomes an empty string in every location filter.
                    selectedLocationPKID = Convert.ToInt64(item.ItemValues);

                }
                else if (((BaseDO)item).Name.ToUpper() == "StartDate".ToUpper())
                {
                    // StartDate and EndDate are both converted with the same "00:00" time
                    // argument.
                    sdate = DateUtilities.ConvertToDateTime(item.ItemValues, "00:00");
                }
                else if (((BaseDO)item).Name.ToUpper() == "EndDate".ToUpper())
                {
                    edate = DateUtilities.ConvertToDateTime(item.ItemValues, "00:00");
                }
                else if (((BaseDO)item).Name.ToUpper() == "UserID".ToUpper())
                {
                    Login = item.ItemValues;
                }
                else if (((BaseDO)item).Name.ToUpper() == "DeviceModelPKID".ToUpper())
                {
                    selectedDeviceModelPKID = item.ItemValues;
                }
                else if (((BaseDO)item).Name.ToUpper() == "OperatorPKID".ToUpper())
                {
                    selectedOperatorPKID = item.ItemValues;
                }
            }

            // Fetched once and shared by every row; its first five entries fill company name,
            // address, phone, fax and web address, in that order.
            infoList = CommonLogicMgr.GetOrganizationContactInfoList();

            // Built once from the selected location ID, which may be null, and shown in every
            // row's Location field.
            selectedLocationName = CommonLogicMgr.BuildLocationHierarchy(selectedLocationPKID);

            IFilterMgr filterMgr = new FilterMgr();
            // The user's saved OperatorCertification configuration; its combo filters feed the
            // legend, and its DateRangeFilter object carries the dates for every count query, QC
            // and patient alike.
            QCRecordFilterConfigDO QCRecordFilter = filterMgr.LoadFilterConfig<QCRecordFilterConfigDO>(Login, FilterMgr.FilterFunctonType.OperatorCertification.ToString(), false);
            // Created once; their filter properties are fetched and refilled again for each query
            // in the loop.
            QCRecordFilterDef QCCountDef = new QCRecordFilterDef();
            PatientTestRecordFilterDef PatientTestCountDef = new PatientTestRecordFilterDef();
            string legend = "";
            IList<FilterDO> QCFilters = QCRecordFilter.CombFilters;
            // Copies each incoming value onto the saved combo filter of the same name and appends
            // that filter's legend text. Unlike the first loop, names here are compared
            // case-sensitively, and an incoming name given twice appends its legend twice.
            foreach (FilterDO item in QCFilters)
            {
                foreach (FilterDO FType in filters)
                {
                    if (((BaseDO)item).Name == ((BaseDO)FType).Name)
                    {
                        item.ItemValues = FType.ItemValues;
                        legend += FilterMgr.BuildFilterLegend(item);
                    }

                }
            }

            // The applied-filters label is prefixed only when some legend text was produced, so an
            // empty legend stays empty.
            if (legend != "")
            {
                legend = FilterLabelConstant.FilterApplied_Label + " " + legend;
            }

            OperatorFilterDef OperatorFilter = new OperatorFilterDef();
            // A second saved configuration, for OCMCurrentStatus, is loaded only to find its
            // DeviceModel filter.
            OperatorRecordFilterConfigDO OperatorFilters = filterMgr.LoadFilterConfig<OperatorRecordFilterConfigDO>(Login, FilterMgr.FilterFunctonType.OCMCurrentStatus.ToString(), false);
            FilterDO location = OperatorFilter.LocationPKID;
            location.ItemValues = selectedLocationPKID.ToString();
            // The location filter is always added, even when no location was chosen, in which case
            // its value is an empty string. Each filter goes in as its own one-element group.
            OperatorCountRequest.FilterList.Add(new List<BaseDO>() { location });
            if (selectedDeviceModelPKID != null)
            {
                // Only the first combo filter named DeviceModel, in any case, is used; if none
                // exists, the device model selection does not narrow the operator search.
                foreach (FilterDO filterDO in OperatorFilters.CombFilters)
                {
                    if (((BaseDO)filterDO).Name.ToUpper() == "DeviceModel".ToUpper())
                    {
                        filterDO.ItemValues = selectedDeviceModelPKID;
                        OperatorCountRequest.FilterList.Add(new List<BaseDO>() { filterDO });
                        break;
                    }
                }
            }

            if (selectedOperatorPKID != null)
            {
                FilterDO operatorPKID = OperatorFilter.OperatorPKID;
                operatorPKID.ItemValues = selectedOperatorPKID;
                OperatorCountRequest.FilterList.Add(new List<BaseDO>() { operatorPKID });
            }


            OperatorCountRequest.LoginName = Login;
            // Each operator returned becomes one report row, in the order the search returns them.
            OperatorList = DA.Search(OperatorCountRequest).ToList();

            List<NurseManagerDTO> reportList = new List<NurseManagerDTO>();
            // Hold the seven counts for the current operator; they are reset to zero after each
            // row is built.
            long TestRecordsCounter = 0;
            long QCCounter = 0;
            long QCOutlierSamplesCounter = 0;
            long QCOutlierSamplesNoCommentsCounter = 0;
            long AlertValuesCounter = 0;
            long AlertValuesNoCommentsCounter = 0;
            long InvalidPatientCounter = 0;

            foreach (OperatorCertificationDDO record in OperatorList)
            {
                // Total patient test count: device model if chosen, this operator's ID, the
                // selected location and the date range.
                PatientTestCountRequest.FilterList = new List<List<BaseDO>>();

                if (selectedDeviceModelPKID != null)
                {
                    FilterDO DeviceModelPKID = ((TestRecordCommonFilterDef)PatientTestCountDef).DeviceModelPKID;
                    DeviceModelPKID.ItemValues = selectedDeviceModelPKID;
                    PatientTestCountRequest.FilterList.Add(new List<BaseDO>() { DeviceModelPKID });
                }

                FilterDO OperatorPKID = ((TestRecordCommonFilterDef)PatientTestCountDef).OperatorPKID;
                OperatorPKID.ItemValues = ((BaseDO)record).ID.ToString();
                PatientTestCountRequest.FilterList.Add(new List<BaseDO>() { OperatorPKID });

                FilterDO LocationPKID = PatientTestCountDef.LocationPKID;
                LocationPKID.ItemValues = selectedLocationPKID.ToString();
                PatientTestCountRequest.FilterList.Add(new List<BaseDO>() { LocationPKID });

                // The date range object comes from the QC configuration even for patient test
                // queries, and its dates are set again before each query.
                DateRangeFilterDO DateRangeFilter = QCRecordFilter.DateRangeFilter;
                DateRangeFilter.StartDate = sdate;
                DateRangeFilter.EndDate = edate;
                PatientTestCountRequest.FilterList.Add(new List<BaseDO>() { DateRangeFilter });

                PatientTestCountRequest.LoginName = Login;
                PatientTestCountRequest.IsReport = true;
                TestRecordsCounter = DA.SearchCount(PatientTestCountRequest);



                // QC count: the same four filters as the patient total plus Excluded set to "0".
                QCCountRequest.FilterList = new List<List<BaseDO>>();

                if (selectedDeviceModelPKID != null)
                {
                    FilterDO DeviceModelPKID = ((TestRecordCommonFilterDef)QCCountDef).DeviceModelPKID;
                    DeviceModelPKID.ItemValues = selectedDeviceModelPKID;
                    QCCountRequest.FilterList.Add(new List<BaseDO>() { DeviceModelPKID });
                }

                FilterDO QCOperatorPKID = ((TestRecordCommonFilterDef)QCCountDef).OperatorPKID;
                QCOperatorPKID.ItemValues = ((BaseDO)record).ID.ToString();
                QCCountRequest.FilterList.Add(new List<BaseDO>() { QCOperatorPKID });

                FilterDO QCLocationPKID = QCCountDef.LocationPKID;
                QCLocationPKID.ItemValues = selectedLocationPKID.ToString();
                QCCountRequest.FilterList.Add(new List<BaseDO>() { QCLocationPKID });

                DateRangeFilterDO QCDateRangeFilter = QCRecordFilter.DateRangeFilter;
                QCDateRangeFilter.StartDate = sdate;
                QCDateRangeFilter.EndDate = edate;
                QCCountRequest.FilterList.Add(new List<BaseDO>() { QCDateRangeFilter });

                FilterDO Excluded = QCCountDef.Excluded;
                Excluded.ItemValues = "0";
                QCCountRequest.FilterList.Add(new List<BaseDO>() { Excluded });
               
                QCCountRequest.LoginName = Login;
                QCCountRequest.IsReport = true;
                QCCounter = DA.SearchCount(QCCountRequest);

                //count QCOutlierSamples
                QCCountRequest.FilterList = new List<List<BaseDO>>();

                if (selectedDeviceModelPKID != null)
                {
                    FilterDO DeviceModelPKID = ((TestRecordCommonFilterDef)QCCountDef).DeviceModelPKID;
                    DeviceModelPKID.ItemValues = selectedDeviceModelPKID;
                    QCCountRequest.FilterList.Add(new List<BaseDO>() { DeviceModelPKID });
                }

                FilterDO OperatorPKID2 = ((TestRecordCommonFilterDef)QCCountDef).OperatorPKID;
                OperatorPKID2.ItemValues = ((BaseDO)record).ID.ToString();
                QCCountRequest.FilterList.Add(new List<BaseDO>() { OperatorPKID2 });

                FilterDO LocationPKID2 = QCCountDef.LocationPKID;
                LocationPKID2.ItemValues = selectedLocationPKID.ToString();
                QCCountRequest.FilterList.Add(new List<BaseDO>() { LocationPKID2 });

                DateRangeFilterDO DateRangeFilter2 = QCRecordFilter.DateRangeFilter;
                DateRangeFilter2.StartDate = sdate;
                DateRangeFilter2.EndDate = edate;
                QCCountRequest.FilterList.Add(new List<BaseDO>() { DateRangeFilter2 });

                FilterDO Excluded2 = QCCountDef.Excluded;
                Excluded2.ItemValues = "0";
                QCCountRequest.FilterList.Add(new List<BaseDO>() { Excluded2 });

                // Adding ResultStatus "Failed" to the QC filters gives the outlier count, which
                // DDO2DTO receives as QCFailedCounter and subtracts from the QC total.
                FilterDO ResultStatus = QCCountDef.ResultStatus;
                ResultStatus.ItemValues = "Failed";
                QCCountRequest.FilterList.Add(new List<BaseDO>() { ResultStatus });
                QCCountRequest.LoginName = Login;
                QCCountRequest.IsReport = true;
                QCOutlierSamplesCounter = DA.SearchCount(QCCountRequest);

                //count QC Outlier Samples No Comments        
                QCCountRequest.FilterList = new List<List<BaseDO>>();

                if (selectedDeviceModelPKID != null)
                {
                    FilterDO DeviceModelPKID = ((TestRecordCommonFilterDef)QCCountDef).DeviceModelPKID;
                    DeviceModelPKID.ItemValues = selectedDeviceModelPKID;
                    QCCountRequest.FilterList.Add(new List<BaseDO>() { DeviceModelPKID });
                }

                FilterDO OperatorPKID3 = ((TestRecordCommonFilterDef)QCCountDef).OperatorPKID;
                OperatorPKID3.ItemValues = ((BaseDO)record).ID.ToString();
                QCCountRequest.FilterList.Add(new List<BaseDO>() { OperatorPKID3 });

                FilterDO LocationPKID3 = QCCountDef.LocationPKID;
                LocationPKID3.ItemValues = selectedLocationPKID.ToString();
                QCCountRequest.FilterList.Add(new List<BaseDO>() { LocationPKID3 });

                DateRangeFilterDO DateRangeFilter3 = QCRecordFilter.DateRangeFilter;
                DateRangeFilter3.StartDate = sdate;
                DateRangeFilter3.EndDate = edate;
                QCCountRequest.FilterList.Add(new List<BaseDO>() { DateRangeFilter3 });

                FilterDO Excluded3 = QCCountDef.Excluded;
                Excluded3.ItemValues = "0";
                QCCountRequest.FilterList.Add(new List<BaseDO>() { Excluded3 });

                FilterDO ResultStatus3 = QCCountDef.ResultStatus;
                ResultStatus3.ItemValues = "Failed";
                QCCountRequest.FilterList.Add(new List<BaseDO>() { ResultStatus3 });

                // Repeats the outlier filters and adds CommentText "Blank", so this count is a
                // subset of the outlier records.
                FilterDO CommentText = ((TestRecordCommonFilterDef)QCCountDef).CommentText;
                CommentText.ItemValues = "Blank";
                QCCountRequest.FilterList.Add(new List<BaseDO>() { CommentText });


                QCCountRequest.LoginName = Login;
                QCCountRequest.IsReport = true;

                QCOutlierSamplesNoCommentsCounter = DA.SearchCount(QCCountRequest);

                #region Alert Values      

                //count Alert Values
                PatientTestCountRequest.FilterList = new List<List<BaseDO>>();

                if (selectedDeviceModelPKID != null)
                {
                    FilterDO DeviceModelPKID5 = ((TestRecordCommonFilterDef)PatientTestCountDef).DeviceModelPKID;
                    DeviceModelPKID5.ItemValues = selectedDeviceModelPKID;
                    PatientTestCountRequest.FilterList.Add(new List<BaseDO>() { DeviceModelPKID5 });

                }

                FilterDO OperatorPKID6 = ((TestRecordCommonFilterDef)PatientTestCountDef).OperatorPKID;
                OperatorPKID6.ItemValues = ((BaseDO)record).ID.ToString();
                PatientTestCountRequest.FilterList.Add(new List<BaseDO>() { OperatorPKID6 });

                FilterDO LocationPKID6 = PatientTestCountDef.LocationPKID;
                LocationPKID6.ItemValues = selectedLocationPKID.ToString();
                PatientTestCountRequest.FilterList.Add(new List<BaseDO>() { LocationPKID6 });

                DateRangeFilterDO DateRangeFilter6 = QCRecordFilter.DateRangeFilter;
                DateRangeFilter6.StartDate = sdate;
                DateRangeFilter6.EndDate = edate;
                PatientTestCountRequest.FilterList.Add(new List<BaseDO>() { DateRangeFilter6 });

                // The alert count narrows the same four patient filters with the Alert filter; the
                // no-comment variant below adds CommentText "Blank" on top of the same set.
                FilterDO Alert6 = PatientTestCountDef.Alert;
                Alert6.ItemValues = "100";
                PatientTestCountRequest.FilterList.Add(new List<BaseDO>() { Alert6 });
                PatientTestCountRequest.LoginName = Login;
                PatientTestCountRequest.IsReport = true;
                AlertValuesCounter = DA.SearchCount(PatientTestCountRequest);

                //count Alert Values No Comments
                PatientTestCountRequest.FilterList = new List<List<BaseDO>>();

                if (selectedDeviceModelPKID != null)
                {
                    FilterDO DeviceModelPKID4 = ((TestRecordCommonFilterDef)PatientTestCountDef).DeviceModelPKID;
                    DeviceModelPKID4.ItemValues = selectedDeviceModelPKID;
                    PatientTestCountRequest.FilterList.Add(new List<BaseDO>() { DeviceModelPKID4 });

                }

                FilterDO OperatorPKID7 = ((TestRecordCommonFilterDef)PatientTestCountDef).OperatorPKID;
                OperatorPKID7.ItemValues = ((BaseDO)record).ID.ToString();
                PatientTestCountRequest.FilterList.Add(new List<BaseDO>() { OperatorPKID7 });

                FilterDO LocationPKID7 = PatientTestCountDef.LocationPKID;
                LocationPKID7.ItemValues = selectedLocationPKID.ToString();
                PatientTestCountRequest.FilterList.Add(new List<BaseDO>() { LocationPKID7 });

                DateRangeFilterDO DateRangeFilter7 = QCRecordFilter.DateRangeFilter;
                DateRangeFilter7.StartDate = sdate;
                DateRangeFilter7.EndDate = edate;
                PatientTestCountRequest.FilterList.Add(new List<BaseDO>() { DateRangeFilter7 });

                FilterDO Alert7 = PatientTestCountDef.Alert;
                Alert7.ItemValues = "100";
                PatientTestCountRequest.FilterList.Add(new List<BaseDO>() { Alert7 });

                FilterDO CommentText2 = ((TestRecordCommonFilterDef)PatientTestCountDef).CommentText;
                CommentText2.ItemValues = "Blank";
                PatientTestCountRequest.FilterList.Add(new List<BaseDO>() { CommentText2 });
                PatientTestCountRequest.LoginName = Login;
                PatientTestCountRequest.IsReport = true;

                AlertValuesNoCommentsCounter = DA.SearchCount(PatientTestCountRequest);

                #endregion     
                #region InvalidPatientCounter
                //count InvalidPatientCounter
                PatientTestCountRequest.FilterList = new List<List<BaseDO>>();

                if (selectedDeviceModelPKID != null)
                {
                    FilterDO DeviceModelPKID6 = ((TestRecordCommonFilterDef)PatientTestCountDef).DeviceModelPKID;
                    DeviceModelPKID6.ItemValues = selectedDeviceModelPKID;
                    PatientTestCountRequest.FilterList.Add(new List<BaseDO>() { DeviceModelPKID6 });

                }

                FilterDO OperatorPKID8 = ((TestRecordCommonFilterDef)PatientTestCountDef).OperatorPKID;
                OperatorPKID8.ItemValues = ((BaseDO)record).ID.ToString();
                PatientTestCountRequest.FilterList.Add(new List<BaseDO>() { OperatorPKID8 });

                FilterDO LocationPKID8 = PatientTestCountDef.LocationPKID;
                LocationPKID8.ItemValues = selectedLocationPKID.ToString();
                PatientTestCountRequest.FilterList.Add(new List<BaseDO>() { LocationPKID8 });

                DateRangeFilterDO DateRangeFilter8 = QCRecordFilter.DateRangeFilter;
                DateRangeFilter8.StartDate = sdate;
                DateRangeFilter8.EndDate = edate;
                PatientTestCountRequest.FilterList.Add(new List<BaseDO>() { DateRangeFilter8 });

                FilterDO Alert8 = PatientTestCountDef.Alert;
                string keySubstr = "INVALID_PATIENTID";
                // The invalid-patient count reuses the Alert filter, but its value is the flag ID
                // found by name in the application cache singleton, as a string, rather than a
                // fixed literal.
                string value = AppCacheMgr.GetInstance().GetFlagIDByName(keySubstr).ToString();
                Alert8.ItemValues = value;
                PatientTestCountRequest.FilterList.Add(new List<BaseDO>() { Alert8 });
                PatientTestCountRequest.LoginName = Login;
                PatientTestCountRequest.IsReport = true;
                InvalidPatientCounter = DA.SearchCount(PatientTestCountRequest);

                // The row combines this operator's counts with the header values shared by every
                // row.
                reportList.Add(DDO2DTO(record, sdate, edate, selectedLocationName, legend, TestRecordsCounter, QCCounter, QCOutlierSamplesCounter, QCOutlierSamplesNoCommentsCounter, AlertValuesCounter, AlertValuesNoCommentsCounter, InvalidPatientCounter, infoList, Login));

                TestRecordsCounter = 0;
                QCCounter = 0;
                QCOutlierSamplesCounter = 0;
                QCOutlierSamplesNoCommentsCounter = 0;
                AlertValuesCounter = 0;
                AlertValuesNoCommentsCounter = 0;
                InvalidPatientCounter = 0;
                #endregion

            }

            // With no operators, one row carrying only header fields (contact info, dates,
            // location, legend, creator, creation time) is added so the result is never empty;
            // operator and count fields stay at their defaults.
            if (reportList.Count == 0)
            {
                NurseManagerDTO record = new NurseManagerDTO();
                // A non-empty list must hold at least five entries; with one to four, the indexed
                // reads throw ArgumentOutOfRangeException.
                if (infoList != null && infoList.Count > 0)
                {
                    record.CompanyName = StringUtilities.FormatEmptyStringWithDash(infoList[0]);
                    record.Address = StringUtilities.FormatEmptyStringWithDash(infoList[1]);
                    record.Phone = StringUtilities.FormatEmptyStringWithDash(infoList[2]);
                    record.Fax = StringUtilities.FormatEmptyStringWithDash(infoList[3]);
                    record.WebAddress = StringUtilities.FormatEmptyStringWithDash(infoList[4]);
                }
                record.StartDate = StringUtilities.FormatEmptyStringWithDash(DateUtilities.ConvertToDateString(sdate));
                record.EndDate = StringUtilities.FormatEmptyStringWithDash(DateUtilities.ConvertToDateString(edate));
                record.Location = StringUtilities.FormatEmptyStringWithDash(selectedLocationName);
                // Creation time is taken at the moment this row is built.
                record.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
                record.ComboFilter = StringUtilities.FormatNullStringWithEmpty(legend);
                record.CreatedBY = StringUtilities.FormatEmptyStringWithDash(Login);
                reportList.Add(record);
            }
            // Disposed after the last query and before the rows are returned.
            DA.Dispose();
            return reportList;
        }
        #endregion

        #region SP DataMaping Methods
        /// <summary>
        /// Converts one operator and its seven counts into a row of display strings; every text
        /// field goes through a StringUtilities formatter, and the header values passed in are
        /// copied onto the row. QCFailedCounter receives the outlier count.
        /// </summary>
        public static NurseManagerDTO DDO2DTO(OperatorCertificationDDO record, DateTime StartDate, DateTime EndDate, string LocationName, string ComboFilterLegend,
            long TestRecordsCounter, long QCCounter, long QCFailedCounter, long QCOutlierSamplesNoCommentsCounter,
            long AlertValuesCounter, long AlertValuesNoCommentsCounter, long InvalidPatientCounter, List<string> InfoList, string userId)
        {
            NurseManagerDTO dto = new NurseManagerDTO();
            dto.StartDate = StringUtilities.FormatEmptyStringWithDash(DateUtilities.ConvertToDateString(StartDate));
            dto.EndDate = StringUtilities.FormatEmptyStringWithDash(DateUtilities.ConvertToDateString(EndDate));
            dto.Location = StringUtilities.FormatEmptyStringWithDash(LocationName);
            dto.ComboFilter = StringUtilities.FormatNullStringWithEmpty(ComboFilterLegend);
            // Taken per row, so rows built in one call can carry slightly different creation
            // times.
            dto.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
            // The operator name is composed from first, middle and last names; HomeLocation comes
            // from the operator record, not from the selected location.
            dto.Operator = StringUtilities.FormatEmptyStringWithDash(StringUtilities.FormatNameUIDisplay(record.FirstName, record.MiddleName, record.LastName));
            dto.HomeLocation = StringUtilities.FormatEmptyStringWithDash(CommonLabelConstants.OutputLocationDisplay(record.Location));
            dto.TotalPatientSample = StringUtilities.FormatEmptyStringWithDash(TestRecordsCounter.ToString());
            dto.TotalQCPerformed = StringUtilities.FormatEmptyStringWithDash(QCCounter.ToString());
            double QCPercent = 0;
            if (QCCounter > 0)
            {
                // QC pass rate: QC total minus failed, times 100, over QC total, rounded to two
                // decimals. For 8 QC runs with 1 failure: (8 - 1) * 100 / 8 = 87.5, shown as
                // "87.5%". With no QC runs the guard avoids dividing by zero and leaves 0, shown
                // as "0%".
                QCPercent = Math.Round(((Convert.ToDouble(QCCounter) - Convert.ToDouble(QCFailedCounter)) * 100) / Convert.ToDouble(QCCounter), 2);

            }
            dto.TotalQCPercent = StringUtilities.FormatEmptyStringWithDash(QCPercent.ToString() + "%");
            dto.TotalQCOutlierSamples = StringUtilities.FormatEmptyStringWithDash(QCFailedCounter.ToString());
            dto.TotalQCOutlierSamplesNoComments = StringUtilities.FormatEmptyStringWithDash(QCOutlierSamplesNoCommentsCounter.ToString());
            dto.TotalAlertValues = StringUtilities.FormatEmptyStringWithDash(AlertValuesCounter.ToString());
            dto.TotalAlertValuesNoComments = StringUtilities.FormatEmptyStringWithDash(AlertValuesNoCommentsCounter.ToString());
            dto.TotalInvalidPatient = StringUtilities.FormatEmptyStringWithDash(InvalidPatientCounter.ToString());
            dto.CreatedBY = StringUtilities.FormatEmptyStringWithDash(userId);

            // Same five-entry contact layout as the placeholder row; these fields stay unset when
            // the list is null or empty.
            if (InfoList != null && InfoList.Count > 0)
            {
                dto.CompanyName = StringUtilities.FormatEmptyStringWithDash(InfoList[0]);
                dto.Address = StringUtilities.FormatEmptyStringWithDash(InfoList[1]);
                dto.Phone = StringUtilities.FormatEmptyStringWithDash(InfoList[2]);
                dto.Fax = StringUtilities.FormatEmptyStringWithDash(InfoList[3]);
                dto.WebAddress = StringUtilities.FormatEmptyStringWithDash(InfoList[4]);
            }
            return dto;
        }
        #endregion
    }
}
