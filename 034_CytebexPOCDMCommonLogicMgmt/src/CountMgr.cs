/*
 * Produces integer counts, plus one passed/failed/incomplete QC summary, for patient test records,
 * QC records, operator certifications, devices, device events, user-defined alert settings and
 * connectivity entries. Most methods build a DataRequest whose FilterList gets one single-filter
 * group per condition (location, date window, status codes, optional device model), set LoginName
 * from the caller's user, and hand it to a DataAccessor opened in a using block for SearchCount or
 * Search. Several public Get methods are thin wrappers around other methods in the class, and
 * GetQCCountContent combines two counts on one request with a call to GetIncompleteQCTestsCount.
 * Each instance loads the Record flags into _FlagDTODic in its constructor for
 * TestRecordsAlertCount, while test type IDs are cached in a static list filled on first use. The
 * device download check reads its grace period by name from SysConfigValueDO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Utilities;
using System.Collections;
using System.Data.Objects;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.CommonLogicMgmt
{
    public class CountMgr
    {
        /// <summary>
        /// Cache of test type names to IDs shared by every instance. It stays null until the first
        /// _QueryTestTypeID call fills it, and nothing in this class clears or reloads it
        /// afterwards.
        /// </summary>
        private static List<DataElement> _TestTypes;

        /// <summary>
        /// Construction runs a database query through _Init to fill the flag lookup, so
        /// TestRecordsAlertCount depends on instances built here. Creating a fresh instance for
        /// every count repeats that query each time.
        /// </summary>
        public CountMgr()
        {
            _Init();
        }

        /// <summary>
        /// Delegates straight to SuccessfulCount, so both return the same value for the same
        /// arguments.
        /// </summary>
        public int GetSuccessfulPatientTestsCount(string userId, int LocationPKID, DateTime StartDate, DateTime EndDate, long DeviceModelID)
        {
            return SuccessfulCount(userId, LocationPKID, StartDate, EndDate, DeviceModelID);
        }

        /// <summary>
        /// Counts patient test records at the location within the date window whose Alert filter
        /// value is the fixed string "100" and whose AlertStatus filter value is "2". The count can
        /// optionally be narrowed to one device model.
        /// </summary>
        public int GetAlertedPatientTestsCount(string userId, int LocationPKID, DateTime StartDate, DateTime EndDate, long DeviceModelID)
        {
            using (DataAccessor vDataAccessor = new DataAccessor())
            {
                DataRequest<TestRecordDDO> vDataRequest = new DataRequest<TestRecordDDO>();
                PatientTestRecordFilterDef vPatientTestRecordFilter = new PatientTestRecordFilterDef();
                // Each filter is taken from the filter definition, given its value as a string and
                // added as its own one-item group in FilterList. The same pattern repeats in
                // nearly every count method below.
                FilterDO vLocationPKIDFilter = vPatientTestRecordFilter.LocationPKID;
                vLocationPKIDFilter.ItemValues = LocationPKID.ToString();
                vDataRequest.FilterList.Add(new List<BaseDO> { vLocationPKIDFilter });
                DateRangeFilterDO vDateRangeFilter = vPatientTestRecordFilter.TestDateRange;
                // Both ends of the window pass through DateUtilities.ConvertToDateTime before
                // being set, so callers pass plain DateTime values and every method converts them
                // the same way.
                vDateRangeFilter.StartDate = DateUtilities.ConvertToDateTime(StartDate);
                vDateRangeFilter.EndDate = DateUtilities.ConvertToDateTime(EndDate);
                vDataRequest.FilterList.Add(new List<BaseDO> { vDateRangeFilter });
                
                FilterDO vAlertFilter = vPatientTestRecordFilter.Alert;
                vAlertFilter.ItemValues = "100";
                vDataRequest.FilterList.Add(new List<BaseDO> { vAlertFilter });
                FilterDO vAlertStatusFilter = vPatientTestRecordFilter.AlertStatus;
                vAlertStatusFilter.ItemValues = "2";
                vDataRequest.FilterList.Add(new List<BaseDO> { vAlertStatusFilter });
                // A DeviceModelID of zero or below adds no model filter, so the count covers all
                // models. For example, 0 counts every model, while 7 restricts the request to
                // model 7.
                if (DeviceModelID > 0)
                {
                    FilterDO vDeviceModelIDFilter = vPatientTestRecordFilter.DeviceModelPKID;
                    vDeviceModelIDFilter.ItemValues = DeviceModelID.ToString();
                    vDataRequest.FilterList.Add(new List<BaseDO> { vDeviceModelIDFilter });
                }
                int vCount = 0;
                // Every method sets LoginName from its user argument before the search runs.
                vDataRequest.LoginName = userId;
                // SearchCount returns only a number here. The certificate and device methods
                // further down instead call Search and then group or filter the returned rows.
                vCount = vDataAccessor.SearchCount<TestRecordDDO>(vDataRequest);                
                return vCount;
            }
        }

        /// <summary>
        /// Same query as GetIncompleteQCTestsCount except for the test type string; both go through
        /// QCCTestCount.
        /// </summary>
        public int GetIncompletePatientTestsCount(string userId, int LocationPKID, DateTime startDate, DateTime EndDate, long DeviceModelID)
        {
            string testType = "PATIENT";
            return QCCTestCount(userId, LocationPKID, startDate, EndDate, testType, DeviceModelID);
        }

        /// <summary>
        /// Delegates to UnackFailedQCRecordsCount, so the failed figure follows that method's
        /// filters, including its AlertStatus of "2".
        /// </summary>
        public int GetFailedQCTestsCount(string userId, int LocationPKID, DateTime StartDate, DateTime EndDate, long DeviceModelID)
        {
            return UnackFailedQCRecordsCount(userId, LocationPKID, StartDate, EndDate, DeviceModelID);
        }

        /// <summary>
        /// Passes "QC" to QCCTestCount. GetQCCountContent uses this value for its incomplete
        /// figure.
        /// </summary>
        public int GetIncompleteQCTestsCount(string userId, int LocationPKID, DateTime startDate, DateTime EndDate, long DeviceModelID)
        {
            string testType = "QC";
            return QCCTestCount(userId, LocationPKID, startDate, EndDate, testType, DeviceModelID);
        }

        /// <summary>
        /// Counts FailedTestRecordDDO rows through the quality-check filter definition, with the
        /// test type given as a raw string such as "PATIENT" or "QC" by the wrappers above. The
        /// request is assembled fully before the accessor is created, so the accessor exists only
        /// for the count itself.
        /// </summary>
        public int QCCTestCount(string userId, int LocationPKID, DateTime StartDate, DateTime EndDate, string testType, long DeviceModelID)
        {
            DataRequest<FailedTestRecordDDO> vDataRequest = new DataRequest<FailedTestRecordDDO>();
            QualityCheckRecordFilterDef vQCRecordFilter = new QualityCheckRecordFilterDef();
            FilterDO vLocationPKIDFilter = vQCRecordFilter.LocationPKID;
            vLocationPKIDFilter.ItemValues = LocationPKID.ToString();
            vDataRequest.FilterList.Add(new List<BaseDO> { vLocationPKIDFilter });
            FilterDO vTestTypeFilter = vQCRecordFilter.Test_Type;
            vTestTypeFilter.ItemValues = testType;
            vDataRequest.FilterList.Add(new List<BaseDO> { vTestTypeFilter });
            DateRangeFilterDO vDateRangeFilter = vQCRecordFilter.TestDateRange;
            vDateRangeFilter.StartDate = DateUtilities.ConvertToDateTime(StartDate);
            vDateRangeFilter.EndDate = DateUtilities.ConvertToDateTime(EndDate);
            vDataRequest.FilterList.Add(new List<BaseDO> { vDateRangeFilter });
            if (DeviceModelID > 0)
            {
                FilterDO vDeviceModelIDFilter = vQCRecordFilter.DeviceModelPKID;
                vDeviceModelIDFilter.ItemValues = DeviceModelID.ToString();
                vDataRequest.FilterList.Add(new List<BaseDO> { vDeviceModelIDFilter });
            }
            using (DataAccessor vDataAccessor = new DataAccessor())
            {
                int vCount = 0;
                vDataRequest.LoginName = userId;
                vCount = vDataAccessor.SearchCount<FailedTestRecordDDO>(vDataRequest);
                return vCount;
            }
        }

        /// <summary>
        /// Delegates to AllQCCount, which counts QC records with the passed status only.
        /// </summary>
        public int GetAllQCTestsCount(string userId, int LocationPKID, DateTime StartDate, DateTime EndDate, long DeviceModelID)
        {
            return AllQCCount(userId, LocationPKID, StartDate, EndDate, DeviceModelID);
        }

        /// <summary>
        /// Counts patient test records at the location and within the window whose TransferStatus
        /// filter takes the caller's LISStatus string unchanged. Unlike most patient counts, it
        /// adds no device model filter.
        /// </summary>
        public int LISAlertCount(string userId, int LocationPKID, DateTime StartDate, DateTime EndDate, string LISStatus)
        {
            using (DataAccessor vDataAccessor = new DataAccessor())
            {
                DataRequest<TestRecordDDO> vDataRequest = new DataRequest<TestRecordDDO>();
                PatientTestRecordFilterDef vPatientTestRecordFilter = new PatientTestRecordFilterDef();
                FilterDO vLocationPKIDFilter = vPatientTestRecordFilter.LocationPKID;
                vLocationPKIDFilter.ItemValues = LocationPKID.ToString();
                vDataRequest.FilterList.Add(new List<BaseDO> { vLocationPKIDFilter });
                DateRangeFilterDO vDateRangeFilter = vPatientTestRecordFilter.TestDateRange;
                vDateRangeFilter.StartDate = DateUtilities.ConvertToDateTime(StartDate);
                vDateRangeFilter.EndDate = DateUtilities.ConvertToDateTime(EndDate);
                vDataRequest.FilterList.Add(new List<BaseDO> { vDateRangeFilter }); 
                FilterDO vLISStatus = vPatientTestRecordFilter.TransferStatus;
                vLISStatus.ItemValues = LISStatus;
                vDataRequest.FilterList.Add(new List<BaseDO> { vLISStatus });
                int vCount = 0;
                vDataRequest.LoginName = userId;
                vCount = vDataAccessor.SearchCount<TestRecordDDO>(vDataRequest);                
                return vCount;
            }
        }

        /// <summary>
        /// Counts patient test records whose HasAlert filter value is "0". It uses the same
        /// location, date window and optional model filters as the alerted count.
        /// </summary>
        public int SuccessfulCount(string userId, int LocationPKID, DateTime StartDate, DateTime EndDate, long DeviceModelID)
        {
            DataRequest<TestRecordDDO> vDataRequest = new DataRequest<TestRecordDDO>();
            PatientTestRecordFilterDef vPatientTestRecordFilter = new PatientTestRecordFilterDef();
            FilterDO vLocationPKIDFilter = vPatientTestRecordFilter.LocationPKID;
            vLocationPKIDFilter.ItemValues = LocationPKID.ToString();
            vDataRequest.FilterList.Add(new List<BaseDO> { vLocationPKIDFilter });
            DateRangeFilterDO vDateRangeFilter = vPatientTestRecordFilter.TestDateRange;
            vDateRangeFilter.StartDate = DateUtilities.ConvertToDateTime(StartDate);
            vDateRangeFilter.EndDate = DateUtilities.ConvertToDateTime(EndDate);
            vDataRequest.FilterList.Add(new List<BaseDO> { vDateRangeFilter });
            FilterDO vAlert = vPatientTestRecordFilter.HasAlert;
            vAlert.ItemValues = "0";
            vDataRequest.FilterList.Add(new List<BaseDO> { vAlert });
            if (DeviceModelID > 0)
            {
                FilterDO vDeviceModelIDFilter = vPatientTestRecordFilter.DeviceModelPKID;
                vDeviceModelIDFilter.ItemValues = DeviceModelID.ToString();
                vDataRequest.FilterList.Add(new List<BaseDO> { vDeviceModelIDFilter });
            }
            vDataRequest.LoginName = userId;
            
            using (DataAccessor vDataAccessor = new DataAccessor())
            {
                int vCount = 0;
                vCount = vDataAccessor.SearchCount<TestRecordDDO>(vDataRequest);
                return vCount;
            }
            
        }

        /// <summary>
        /// Counts patient test records for one alert name, looked up in the flag table loaded by
        /// the constructor, plus a fixed AlertStatus of "2".
        /// </summary>
        public int TestRecordsAlertCount(string userId, int LocationPKID, DateTime StartDate, DateTime EndDate, string alertName)
        {
            using (DataAccessor vDataAccessor = new DataAccessor())
            {
                DataRequest<TestRecordDDO> vDataRequest = new DataRequest<TestRecordDDO>();
                PatientTestRecordFilterDef vPatientTestRecordFilter = new PatientTestRecordFilterDef();
                FilterDO vLocationPKIDFilter = vPatientTestRecordFilter.LocationPKID;
                vLocationPKIDFilter.ItemValues = LocationPKID.ToString();
                vDataRequest.FilterList.Add(new List<BaseDO> { vLocationPKIDFilter });
                DateRangeFilterDO vDateRangeFilter = vPatientTestRecordFilter.TestDateRange;
                vDateRangeFilter.StartDate = DateUtilities.ConvertToDateTime(StartDate);
                vDateRangeFilter.EndDate = DateUtilities.ConvertToDateTime(EndDate);
                vDataRequest.FilterList.Add(new List<BaseDO> { vDateRangeFilter });
                FilterDO vAlert = vPatientTestRecordFilter.Alert;
                // Indexing the non-generic IDictionary view of a Dictionary returns null for a
                // missing key rather than throwing. An alertName not among the loaded Record flags
                // therefore leaves vFlagDTO null, and the alert filter is skipped, so the count is
                // then limited only by location, dates and alert status.
                BaseDTO vFlagDTO = (BaseDTO)_FlagDTODic[alertName];
                if (vFlagDTO!=null)
                {
                    // The out-of-range name also pulls in the critical-range flag and joins both
                    // IDs with a tilde. For example, IDs 5 and 6 give the filter value "5~6",
                    // while any other name gives a single ID such as "5".
                    if (alertName == FlagDef.OUTOFRANGE)
                    {
                        int vOutOfCriticalRange = ((BaseDTO)_FlagDTODic[FlagDef.OUTOFCRITICALRANGE]).ID;
                        vAlert.ItemValues = vFlagDTO.ID + "~" + vOutOfCriticalRange;
                    }
                    else 
                    {
                        vAlert.ItemValues = vFlagDTO.ID.ToString();
                    }                    
                    vDataRequest.FilterList.Add(new List<BaseDO> { vAlert });
                }
                FilterDO vAlertStatusFilter = vPatientTestRecordFilter.AlertStatus;
                vAlertStatusFilter.ItemValues = "2";
                vDataRequest.FilterList.Add(new List<BaseDO> { vAlertStatusFilter });
                int vCount = 0;
                vDataRequest.LoginName = userId;
                vCount = vDataAccessor.SearchCount<TestRecordDDO>(vDataRequest);
                return vCount;
            }
        }

        /// <summary>
        /// Counts OperatorCertificationDDO rows for the location with Status "1" and OperatorStatus
        /// "Y". The location filter comes from one OperatorFilterDef and the other two filters come
        /// from a second instance.
        /// </summary>
        public int CertificateNeverCount(int LocationPKID, string userid)
        {
            int count = 0;
            using (DataAccessor vDataAccessor = new DataAccessor())
            {
                DataRequest<OperatorCertificationDDO> vDataRequest = new DataRequest<OperatorCertificationDDO>();
                OperatorFilterDef vOperatorFilter = new OperatorFilterDef();
                FilterDO vLocationPKIDFilter = vOperatorFilter.LocationPKID;
                vLocationPKIDFilter.ItemValues = LocationPKID.ToString();
                vDataRequest.FilterList.Add(new List<BaseDO> { vLocationPKIDFilter });
                OperatorFilterDef vFilter = new OperatorFilterDef();
                FilterDO vStatusFilter = vFilter.Status;
                vStatusFilter.ItemValues = 1.ToString();
                vDataRequest.FilterList.Add(new List<BaseDO> { vStatusFilter });
                vDataRequest.LoginName = userid;

                FilterDO vOperatorStatus = vFilter.OperatorStatus;
                vOperatorStatus.ItemValues = "Y";
                vDataRequest.FilterList.Add(new List<BaseDO> { vOperatorStatus });
                count = vDataAccessor.SearchCount<OperatorCertificationDDO>(vDataRequest);
                return count;
            }
        }

        /// <summary>
        /// Counts distinct operators, not certificates, with an "Expired" certified status. The
        /// returned rows are grouped by OperatorPKID, so an operator holding three expired
        /// certificates adds one to the result.
        /// </summary>
        public int CertificateExpiredCount(string userId, int LocationPKID, DateTime StartDate, DateTime EndDate)
        {
            int count = 0;
            using (DataAccessor vDataAccessor = new DataAccessor())
            {
                DataRequest<CertificateDDO> vDataRequest = new DataRequest<CertificateDDO>();
                OperatorFilterDef vOperatorFilter = new OperatorFilterDef();
                FilterDO vLocationPKIDFilter = vOperatorFilter.LocationPKID;
                vLocationPKIDFilter.ItemValues = LocationPKID.ToString();
                vDataRequest.FilterList.Add(new List<BaseDO> { vLocationPKIDFilter });
                CertificationFilterDef vCertificationFilter = new CertificationFilterDef();
                FilterDO vCertifiedStatus = vCertificationFilter.CertifiedStatus;
                vCertifiedStatus.ItemValues = "Expired";
                vDataRequest.FilterList.Add(new List<BaseDO> { vCertifiedStatus });
                vDataRequest.LoginName = userId;
                count = vDataAccessor.Search<CertificateDDO>(vDataRequest).GroupBy(c => c.OperatorPKID).Count();           
                return count;
            }
        }

        /// <summary>
        /// Same distinct-operator count as CertificateExpiredCount, with status "Certified". For
        /// example, two operators with two certified rows each give 2.
        /// </summary>
        public int CertifiedCount(string userId, int LocationPKID, DateTime StartDate, DateTime EndDate)
        {
            int count = 0;
            using (DataAccessor vDataAccessor = new DataAccessor())
            {
                DataRequest<CertificateDDO> vDataRequest = new DataRequest<CertificateDDO>();
                OperatorFilterDef vOperatorFilter = new OperatorFilterDef();
                FilterDO vLocationPKIDFilter = vOperatorFilter.LocationPKID;
                vLocationPKIDFilter.ItemValues = LocationPKID.ToString();
                vDataRequest.FilterList.Add(new List<BaseDO> { vLocationPKIDFilter });
                CertificationFilterDef vCertificationFilter = new CertificationFilterDef();
                FilterDO vCertifiedStatus = vCertificationFilter.CertifiedStatus;
                vCertifiedStatus.ItemValues = "Certified";
                vDataRequest.FilterList.Add(new List<BaseDO> { vCertifiedStatus });
                vDataRequest.LoginName = userId;
                count = vDataAccessor.Search<CertificateDDO>(vDataRequest).GroupBy(c => c.OperatorPKID).Count();
                return count;
            }
        }

        /// <summary>
        /// Counts CertWaitingCountDDOStab rows for the home location. Its single filter goes in
        /// through AddFilterValues instead of FilterList.Add, and the request is built before the
        /// accessor is opened.
        /// </summary>
        public int CertificateAwaitingCount(int homeLocationID,string userID)
        {
            SharedFilterDef shaFilter = new SharedFilterDef();
            FilterDO shaLocationFilter = shaFilter.LocationPKID;
            shaLocationFilter.ItemValues = homeLocationID.ToString();
            DataRequest<CertWaitingCountDDOStab> shaCertWaitingCountDataRequest = new DataRequest<CertWaitingCountDDOStab>();
            shaCertWaitingCountDataRequest.AddFilterValues(new List<BaseDO>() { shaLocationFilter });
            using (DataAccessor vDataAccessor = new DataAccessor())
            {
                shaCertWaitingCountDataRequest.LoginName = userID;
                return vDataAccessor.SearchCount<CertWaitingCountDDOStab>(shaCertWaitingCountDataRequest);
            }
        }

        /// <summary>
        /// Distinct-operator count for status "Due". Here the result is returned after the using
        /// block ends; the grouped Count has already run inside the block, so the value is the
        /// same.
        /// </summary>
        public int CertificateDueCount(string userId, int LocationPKID, DateTime StartDate, DateTime EndDate)
        {
            int count = 0;
            using (DataAccessor vDataAccessor = new DataAccessor())
            {
                DataRequest<CertificateDDO> vDataRequest = new DataRequest<CertificateDDO>();
                OperatorFilterDef vOperatorFilter = new OperatorFilterDef();
                FilterDO vLocationPKIDFilter = vOperatorFilter.LocationPKID;
                vLocationPKIDFilter.ItemValues = LocationPKID.ToString();
                vDataRequest.FilterList.Add(new List<BaseDO> { vLocationPKIDFilter });
                CertificationFilterDef vCertificationFilter = new CertificationFilterDef();
                FilterDO vCertifiedStatus = vCertificationFilter.CertifiedStatus;
                vCertifiedStatus.ItemValues = "Due";
                vDataRequest.FilterList.Add(new List<BaseDO> { vCertifiedStatus });
                vDataRequest.LoginName = userId;
                count = vDataAccessor.Search<CertificateDDO>(vDataRequest).GroupBy(c => c.OperatorPKID).Count();
            }
            return count;
        }

        /// <summary>
        /// Counts every device at the location with a single location filter through SearchCount.
        /// </summary>
        public int GetAllDevicesCount(string userId, int LocationPKID, DateTime StartDate, DateTime EndDate)
        {
            using (DataAccessor vDataAccessor = new DataAccessor())
            {
                DataRequest<DeviceDDO> vDataRequest = new DataRequest<DeviceDDO>();
                DeviceFilterDef vDeviceFilter = new DeviceFilterDef();
                FilterDO vLocationPKIDFilter = vDeviceFilter.LocationPKID;
                vLocationPKIDFilter.ItemValues = LocationPKID.ToString();
                vDataRequest.FilterList.Add(new List<BaseDO> { vLocationPKIDFilter });
                vDataRequest.LoginName = userId;
                int count = vDataAccessor.SearchCount<DeviceDDO>(vDataRequest);
                return count;
            }
        }

        /// <summary>
        /// Counts devices at the location whose last download, or creation time if they never
        /// downloaded, is older than the grace period in hours. Only devices whose InProduction is
        /// "Y" or null are considered.
        /// </summary>
        public int GetDevicesNotDownloadedCount(string userId, int LocationPKID, DateTime StartDate, DateTime EndDate)
        {
            using (DataAccessor vDataAccessor = DataAccessor.GetInstance())
            {
                // A missing, empty, unparseable or zero DataDownloadGracePeriod setting comes back
                // as 0 and falls back to 24 hours. A stored "36", for example, gives a 36-hour
                // period.
                int downloadconfig = _GetSysConfigIntValue("DataDownloadGracePeriod");
                if (downloadconfig == 0)
                {
                    downloadconfig = 24;
                }
                DataRequest<DeviceDDO> vDataRequest = new DataRequest<DeviceDDO>();
                int count = 0;
                DeviceFilterDef vDeviceFilter = new DeviceFilterDef();
                FilterDO vLocationPKIDFilter = vDeviceFilter.LocationPKID;
                vLocationPKIDFilter.ItemValues = LocationPKID.ToString();
                vDataRequest.FilterList.Add(new List<BaseDO> { vLocationPKIDFilter });
                vDataRequest.LoginName = userId;
                // The InProduction check runs on the rows Search returns and keeps "Y" and null.
                // Devices marked "N" are counted by GetDevicesForRepairCount instead.
                List<DeviceDDO> deviceResult = vDataAccessor.Search<DeviceDDO>(vDataRequest).Where(c => (c.InProduction == "Y" || c.InProduction == null)).ToList();
                foreach (DeviceDDO device in deviceResult)
                {
                    // Creation time is the starting point, so a device that has never downloaded
                    // is judged by how long ago it was created.
                    DateTime datetime = device.CreateTime.Value.DateTime;
                    if (device.LastDownloadTime != null)
                    {
                        if (device.LastDownloadTime != null)
                        {
                            // Only the download time passes through
                            // DateUtilities.ConvertToDateTime; CreateTime's DateTime is used as it
                            // comes back.
                            datetime = DateUtilities.ConvertToDateTime(device.LastDownloadTime.Value.DateTime);
                        }
                    }
                    // The comparison is strictly greater than. With the default 24, a device last
                    // downloaded 30 hours ago is counted, while one at exactly 24 hours is not.
                    if ((DateTime.Now - datetime).TotalHours > downloadconfig)
                    {
                        count++;
                    }
                }                
                return count;
            }
        }

        /// <summary>
        /// Counts DeviceAndDownloaderDDO rows at the location whose InProduction is exactly "N".
        /// Rows with null or any other value are left out, and the comparison runs on the rows
        /// Search returns.
        /// </summary>
        public int GetDevicesForRepairCount(string userId, int LocationPKID, DateTime StartDate, DateTime EndDate)
        {
            using (DataAccessor vDataAccessor = new DataAccessor())
            {
                DataRequest<DeviceAndDownloaderDDO> vDataRequest = new DataRequest<DeviceAndDownloaderDDO>();
                int count = 0;
                DeviceFilterDef vDeviceFilter = new DeviceFilterDef();
                FilterDO vLocationPKIDFilter = vDeviceFilter.LocationPKID;
                vLocationPKIDFilter.ItemValues = LocationPKID.ToString();
                vDataRequest.FilterList.Add(new List<BaseDO> { vLocationPKIDFilter });
                vDataRequest.LoginName = userId;
                count = vDataAccessor.Search<DeviceAndDownloaderDDO>(vDataRequest).Where(c => c.InProduction == "N").Count();
                return count;
            }
        }

        /// <summary>
        /// Counts distinct devices, by SerialID, that have events in the window with EventType "N"
        /// and Acknowledged "0". Five matching events from one serial number add one to the count.
        /// </summary>
        public int GetDevicesAlertCount(string userId, int LocationPKID, DateTime StartDate, DateTime EndDate)
        {
            using (DataAccessor vDataAccessor = new DataAccessor())
            {
                int count = 0;
                DataRequest<DeviceEventsDDO> vDataRequest = new DataRequest<DeviceEventsDDO>();
                DeviceEventsFilterDef vDeviceEventsFilterObj = new DeviceEventsFilterDef();
                FilterDO vLocationPKIDFilter = vDeviceEventsFilterObj.LocationPKID;
                vLocationPKIDFilter.ItemValues = LocationPKID.ToString();
                vDataRequest.FilterList.Add(new List<BaseDO> { vLocationPKIDFilter });
                IFilterMgr vFilterMgr = new FilterMgr();
                // The date range filter object comes from the user's saved DeviceEvents filter
                // configuration rather than from the filter definition. Its start and end are
                // overwritten with the caller's window before it is added.
                DeviceEventsRecordFilterConfigDO vDeviceEventsFilterConfigObj = vFilterMgr.LoadFilterConfig<DeviceEventsRecordFilterConfigDO>(userId, FilterMgr.FilterFunctonType.DeviceEvents.ToString(), false);
                DateRangeFilterDO vDateFilter = vDeviceEventsFilterConfigObj.DateRangeFilter;
                vDateFilter.StartDate = DateUtilities.ConvertToDateTime(StartDate);
                vDateFilter.EndDate = DateUtilities.ConvertToDateTime(EndDate);
                vDataRequest.FilterList.Add(new List<BaseDO> { vDateFilter });
                FilterDO vEventTypeFilter = vDeviceEventsFilterObj.EventType;
                vEventTypeFilter.ItemValues = "N";
                vDataRequest.FilterList.Add(new List<BaseDO> { vEventTypeFilter });
                FilterDO vAcknowledgedFilter = vDeviceEventsFilterObj.Acknowledged;
                vAcknowledgedFilter.ItemValues = "0";
                vDataRequest.FilterList.Add(new List<BaseDO> { vAcknowledgedFilter });
                vDataRequest.LoginName = userId;
                count = vDataAccessor.Search<DeviceEventsDDO>(vDataRequest).GroupBy(c => c.SerialID).Count();
                return count;
            }            
        }

        //Failed QC Alerts - events based on QCResult/Flag
        public int FailedQCAlertCount(string userId, int LocationPKID, DateTime StartDate, DateTime EndDate)
        {
            // The failed-QC condition comes ready-made from FilterOutboundData.GetFailedQCFilter
            // and is combined here with AlertStatus "2". This method adds no device model filter.
            using (DataAccessor vDataAccessor = new DataAccessor())
            {
                DataRequest<QCTestRecordDDO> vDataRequest = new DataRequest<QCTestRecordDDO>();
                QCRecordFilterDef vQCRecordFilter = new QCRecordFilterDef();
                FilterDO vLocationPKIDFilter = vQCRecordFilter.LocationPKID;
                vLocationPKIDFilter.ItemValues = LocationPKID.ToString();
                vDataRequest.FilterList.Add(new List<BaseDO> { vLocationPKIDFilter });
                DateRangeFilterDO vDateRangeFilter = vQCRecordFilter.TestDateRange;
                vDateRangeFilter.StartDate = DateUtilities.ConvertToDateTime(StartDate);
                vDateRangeFilter.EndDate = DateUtilities.ConvertToDateTime(EndDate);
                vDataRequest.FilterList.Add(new List<BaseDO> { vDateRangeFilter });
                FilterDO vFailedQCFilter = FilterOutboundData.GetFailedQCFilter();
                vDataRequest.FilterList.Add(new List<BaseDO> { vFailedQCFilter });
                FilterDO vAlertStatusFilter = vQCRecordFilter.AlertStatus;
                vAlertStatusFilter.ItemValues = "2";
                vDataRequest.FilterList.Add(new List<BaseDO> { vAlertStatusFilter });
                vDataRequest.LoginName = userId;
                int vCount = 0;
                vCount = vDataAccessor.SearchCount<QCTestRecordDDO>(vDataRequest);
                return vCount;
            }        
        }

        /// <summary>
        /// Uses the same failed-QC filter as FailedQCAlertCount, but with AlertStatus "3" and the
        /// optional model filter.
        /// </summary>
        public int AllFailedQCRecordsCount(string userId, int LocationPKID, DateTime StartDate, DateTime EndDate, long DeviceModelID)
        {
            using (DataAccessor vDataAccessor = new DataAccessor())
            {
                DataRequest<QCTestRecordDDO> vDataRequest = new DataRequest<QCTestRecordDDO>();
                QCRecordFilterDef vQCRecordFilter = new QCRecordFilterDef();
                FilterDO vLocationPKIDFilter = vQCRecordFilter.LocationPKID;
                vLocationPKIDFilter.ItemValues = LocationPKID.ToString();
                vDataRequest.FilterList.Add(new List<BaseDO> { vLocationPKIDFilter });
                DateRangeFilterDO vDateRangeFilter = vQCRecordFilter.TestDateRange;
                vDateRangeFilter.StartDate = DateUtilities.ConvertToDateTime(StartDate);
                vDateRangeFilter.EndDate = DateUtilities.ConvertToDateTime(EndDate);
                vDataRequest.FilterList.Add(new List<BaseDO> { vDateRangeFilter });
                FilterDO vFailedQCFilter = FilterOutboundData.GetFailedQCFilter();
                vDataRequest.FilterList.Add(new List<BaseDO> { vFailedQCFilter });
                FilterDO vAlertStatusFilter = vQCRecordFilter.AlertStatus;
                vAlertStatusFilter.ItemValues = "3";
                vDataRequest.FilterList.Add(new List<BaseDO> { vAlertStatusFilter });
                if (DeviceModelID > 0)
                {
                    FilterDO vDeviceModelIDFilter = vQCRecordFilter.DeviceModelPKID;
                    vDeviceModelIDFilter.ItemValues = DeviceModelID.ToString();
                    vDataRequest.FilterList.Add(new List<BaseDO> { vDeviceModelIDFilter });
                }
                int vCount = 0;
                vDataRequest.LoginName = userId;
                vCount = vDataAccessor.SearchCount<QCTestRecordDDO>(vDataRequest);
                return vCount;
            }        
        }

        /// <summary>
        /// Applies the same filters as FailedQCAlertCount plus the optional model filter, so with
        /// DeviceModelID 0 both return the same count. GetFailedQCTestsCount reports this value.
        /// </summary>
        public int UnackFailedQCRecordsCount(string userId, int LocationPKID, DateTime StartDate, DateTime EndDate, long DeviceModelID)
        {
            using (DataAccessor vDataAccessor = new DataAccessor())
            {
                DataRequest<QCTestRecordDDO> vDataRequest = new DataRequest<QCTestRecordDDO>();
                QCRecordFilterDef vQCRecordFilter = new QCRecordFilterDef();
                FilterDO vLocationPKIDFilter = vQCRecordFilter.LocationPKID;
                vLocationPKIDFilter.ItemValues = LocationPKID.ToString();
                vDataRequest.FilterList.Add(new List<BaseDO> { vLocationPKIDFilter });
                DateRangeFilterDO vDateRangeFilter = vQCRecordFilter.TestDateRange;
                vDateRangeFilter.StartDate = DateUtilities.ConvertToDateTime(StartDate);
                vDateRangeFilter.EndDate = DateUtilities.ConvertToDateTime(EndDate);
                vDataRequest.FilterList.Add(new List<BaseDO> { vDateRangeFilter });
                FilterDO vFailedQCFilter = FilterOutboundData.GetFailedQCFilter();
                vDataRequest.FilterList.Add(new List<BaseDO> { vFailedQCFilter });
                FilterDO vAlertStatusFilter = vQCRecordFilter.AlertStatus;
                vAlertStatusFilter.ItemValues = "2";
                vDataRequest.FilterList.Add(new List<BaseDO> { vAlertStatusFilter });
                if (DeviceModelID > 0)
                {
                    FilterDO vDeviceModelIDFilter = vQCRecordFilter.DeviceModelPKID;
                    vDeviceModelIDFilter.ItemValues = DeviceModelID.ToString();
                    vDataRequest.FilterList.Add(new List<BaseDO> { vDeviceModelIDFilter });
                }
                int vCount = 0;
                vDataRequest.LoginName = userId;
                vCount = vDataAccessor.SearchCount<QCTestRecordDDO>(vDataRequest);
                return vCount;
            }        
        }

        //QC Test Records Flag By Device
        public int FailedQCRecordsByDeviceCount(string userId, int LocationPKID, DateTime StartDate, DateTime EndDate, long DeviceModelID)
        {
            // Counts QC records of the CONTROL test type whose ResultStatus equals
            // TestRecordConstants.Failed_Status. Unlike the failed-QC alert counts, it applies no
            // alert status filter.
            using (DataAccessor vDataAccessor = new DataAccessor())
            {
                DataRequest<QCTestRecordDDO> vDataRequest = new DataRequest<QCTestRecordDDO>();
                QCRecordFilterDef vQCRecordFilter = new QCRecordFilterDef();
                FilterDO vLocationPKIDFilter = vQCRecordFilter.LocationPKID;
                vLocationPKIDFilter.ItemValues = LocationPKID.ToString();
                vDataRequest.FilterList.Add(new List<BaseDO> { vLocationPKIDFilter });
                DateRangeFilterDO vDateRangeFilter = vQCRecordFilter.TestDateRange;
                vDateRangeFilter.StartDate = DateUtilities.ConvertToDateTime(StartDate);
                vDateRangeFilter.EndDate = DateUtilities.ConvertToDateTime(EndDate);
                vDataRequest.FilterList.Add(new List<BaseDO> { vDateRangeFilter });
                FilterDO vTestTypeFilter = vQCRecordFilter.TestTypePKID;
                // _QueryTestTypeID uses Single, so this throws if no test type, or more than one,
                // is named exactly "CONTROL".
                vTestTypeFilter.ItemValues = _QueryTestTypeID("CONTROL");
                vDataRequest.FilterList.Add(new List<BaseDO> { vTestTypeFilter });
                FilterDO vResultStatus = vQCRecordFilter.ResultStatus;
                vResultStatus.ItemValues = TestRecordConstants.Failed_Status;
                vDataRequest.FilterList.Add(new List<BaseDO> { vResultStatus });
                if (DeviceModelID > 0)
                {
                    FilterDO vDeviceModelIDFilter = vQCRecordFilter.DeviceModelPKID;
                    vDeviceModelIDFilter.ItemValues = DeviceModelID.ToString();
                    vDataRequest.FilterList.Add(new List<BaseDO> { vDeviceModelIDFilter });
                }
                vDataRequest.LoginName = userId;
                int vCount = 0;
                vCount = vDataAccessor.SearchCount<QCTestRecordDDO>(vDataRequest);
                return vCount;
            }        
        }

        /// <summary>
        /// Mirror of FailedQCRecordsByDeviceCount using the passed status constant; together the
        /// two split CONTROL records by result status.
        /// </summary>
        public int PassedQCRecordsByDeviceCount(string userId, int LocationPKID, DateTime StartDate, DateTime EndDate, long DeviceModelID)
        {
            using (DataAccessor vDataAccessor = new DataAccessor())
            {
                DataRequest<QCTestRecordDDO> vDataRequest = new DataRequest<QCTestRecordDDO>();
                QCRecordFilterDef vQCRecordFilter = new QCRecordFilterDef();
                FilterDO vLocationPKIDFilter = vQCRecordFilter.LocationPKID;
                vLocationPKIDFilter.ItemValues = LocationPKID.ToString();
                vDataRequest.FilterList.Add(new List<BaseDO> { vLocationPKIDFilter });
                DateRangeFilterDO vDateRangeFilter = vQCRecordFilter.TestDateRange;
                vDateRangeFilter.StartDate = DateUtilities.ConvertToDateTime(StartDate);
                vDateRangeFilter.EndDate = DateUtilities.ConvertToDateTime(EndDate);
                vDataRequest.FilterList.Add(new List<BaseDO> { vDateRangeFilter });
                FilterDO vTestTypeFilter = vQCRecordFilter.TestTypePKID;
                vTestTypeFilter.ItemValues = _QueryTestTypeID("CONTROL");
                vDataRequest.FilterList.Add(new List<BaseDO> { vTestTypeFilter });
                FilterDO vResultStatus = vQCRecordFilter.ResultStatus;
                vResultStatus.ItemValues = TestRecordConstants.Passed_Status;
                vDataRequest.FilterList.Add(new List<BaseDO> { vResultStatus });
                if (DeviceModelID > 0)
                {
                    FilterDO vDeviceModelIDFilter = vQCRecordFilter.DeviceModelPKID;
                    vDeviceModelIDFilter.ItemValues = DeviceModelID.ToString();
                    vDataRequest.FilterList.Add(new List<BaseDO> { vDeviceModelIDFilter });
                }
                vDataRequest.LoginName = userId;
                int vCount = 0;
                vCount = vDataAccessor.SearchCount<QCTestRecordDDO>(vDataRequest);
                return vCount;
            }        
        }

        /// <summary>
        /// Returns, as a string, the ID of the test type whose Name equals testTypeName. The first
        /// call loads all test types, and later calls are served from _TestTypes. Because it uses
        /// Single, a missing or duplicated name throws InvalidOperationException.
        /// </summary>
        private static string _QueryTestTypeID(string testTypeName)
        {
            // Once the cache exists, no query is made, so test types added to the database later
            // are not seen by this method.
            if (_TestTypes != null)
            {
                return _TestTypes.Single(c => c.Key == testTypeName).ID.ToString();
            }
            List<DataElement> vTestTypes = new List<DataElement>();
            using (DataAccessor vDataAccessor = new DataAccessor())
            {
                // MergeOption.OverwriteChanges makes the loaded objects take current database
                // values even if the context already tracks them.
                IQueryable<TestTypeDO> vQuery = vDataAccessor.LoadQuery<TestTypeDO>(MergeOption.OverwriteChanges);
                foreach (var vTestType in vQuery)
                {
                    // Both ID and Name are stored as strings in DataElement, so the lookups return
                    // the ID text directly.
                    vTestTypes.Add(new DataElement { ID = vTestType.ID.ToString(), Key = vTestType.Name });
                }
            }
            // The list is built locally and shared only once it has been read in full.
            _TestTypes = vTestTypes;
            // Searches the just-built local list rather than the field. The result is already a
            // string, so the ToString below returns it unchanged.
            string vTestType_Control = vTestTypes.Single(c => c.Key == testTypeName).ID;                
            return vTestType_Control.ToString();
        }

        /// <summary>
        /// Builds one request and counts it twice, first with the passed status and then with the
        /// same filter object switched to the failed status. The incomplete figure comes from a
        /// separate QCCTestCount query with test type "QC", and the third constructor argument is
        /// always 0.
        /// </summary>
        public QCCountContent GetQCCountContent(string userId, int LocationPKID, DateTime StartDate, DateTime EndDate, long DeviceModelID)
        {
            using (DataAccessor vDataAccessor = new DataAccessor())
            {
                DataRequest<QCTestRecordDDO> vDataRequest = new DataRequest<QCTestRecordDDO>();
                QCRecordFilterDef vQCRecordFilter = new QCRecordFilterDef();
                FilterDO vLocationPKIDFilter = vQCRecordFilter.LocationPKID;
                vLocationPKIDFilter.ItemValues = LocationPKID.ToString();
                vDataRequest.FilterList.Add(new List<BaseDO> { vLocationPKIDFilter });
                FilterDO vTestTypeFilter = vQCRecordFilter.TestTypePKID;
                vTestTypeFilter.ItemValues = _QueryTestTypeID("CONTROL");
                vDataRequest.FilterList.Add(new List<BaseDO> { vTestTypeFilter });
                DateRangeFilterDO vDateRangeFilter = vQCRecordFilter.TestDateRange;
                vDateRangeFilter.StartDate = DateUtilities.ConvertToDateTime(StartDate);
                vDateRangeFilter.EndDate = DateUtilities.ConvertToDateTime(EndDate);
                vDataRequest.FilterList.Add(new List<BaseDO> { vDateRangeFilter });
                if (DeviceModelID > 0)
                {
                    FilterDO vDeviceModelIDFilter = vQCRecordFilter.DeviceModelPKID;
                    vDeviceModelIDFilter.ItemValues = DeviceModelID.ToString();
                    vDataRequest.FilterList.Add(new List<BaseDO> { vDeviceModelIDFilter });
                }
                FilterDO vResultStatus = vQCRecordFilter.ResultStatus;                
                vResultStatus.ItemValues  = TestRecordConstants.Passed_Status;
                vDataRequest.FilterList.Add(new List<BaseDO> { vResultStatus });
                int vPassCount = 0;
                int vFailedCount = 0;
                vDataRequest.LoginName = userId;
                vPassCount = vDataAccessor.SearchCount<QCTestRecordDDO>(vDataRequest);
                // Changing ItemValues on the filter object already in FilterList switches the
                // request to failed records without rebuilding it. This line must stay after the
                // passed count; moved earlier, both counts would be failed ones.
                vResultStatus.ItemValues = TestRecordConstants.Failed_Status;
                vFailedCount = vDataAccessor.SearchCount<QCTestRecordDDO>(vDataRequest);

                // Runs on its own accessor, nested inside this one's using block, with the same
                // user, location, window and model arguments.
                int incompletecount = GetIncompleteQCTestsCount(userId, LocationPKID, StartDate, EndDate, DeviceModelID);
                
                QCCountContent vQCCountContent = new QCCountContent(vPassCount, vFailedCount, 0, incompletecount);
                return vQCCountContent;
            }        
        }

        /// <summary>
        /// Counts only QC records whose ResultStatus is the passed constant, with no test type
        /// filter, so passed records of any test type are included. GetAllQCTestsCount reports this
        /// value.
        /// </summary>
        public int AllQCCount(string userId, int LocationPKID, DateTime StartDate, DateTime EndDate, long DeviceModelID)
        {
            using (DataAccessor vDataAccessor = new DataAccessor())
            {
                DataRequest<QCTestRecordDDO> vDataRequest = new DataRequest<QCTestRecordDDO>();
                QCRecordFilterDef vQCRecordFilter = new QCRecordFilterDef();
                FilterDO vLocationPKIDFilter = vQCRecordFilter.LocationPKID;
                vLocationPKIDFilter.ItemValues = LocationPKID.ToString();
                vDataRequest.FilterList.Add(new List<BaseDO> { vLocationPKIDFilter });
                FilterDO vResultStatus = vQCRecordFilter.ResultStatus;
                vResultStatus.ItemValues = TestRecordConstants.Passed_Status;
                vDataRequest.FilterList.Add(new List<BaseDO> { vResultStatus });
                DateRangeFilterDO vDateRangeFilter = vQCRecordFilter.TestDateRange;
                vDateRangeFilter.StartDate = DateUtilities.ConvertToDateTime(StartDate);
                vDateRangeFilter.EndDate = DateUtilities.ConvertToDateTime(EndDate);
                vDataRequest.FilterList.Add(new List<BaseDO> { vDateRangeFilter });
                if (DeviceModelID > 0)
                {
                    FilterDO vDeviceModelIDFilter = vQCRecordFilter.DeviceModelPKID;
                    vDeviceModelIDFilter.ItemValues = DeviceModelID.ToString();
                    vDataRequest.FilterList.Add(new List<BaseDO> { vDeviceModelIDFilter });
                }
                int vCount = 0;
                vDataRequest.LoginName = userId;
                vCount = vDataAccessor.SearchCount<QCTestRecordDDO>(vDataRequest);
                return vCount;
            }        
        }

        /// <summary>
        /// Counts QC records at the location within the window with no status or test type filter,
        /// optionally narrowed to one model.
        /// </summary>
        public int AllQCByDeviceCount(string userId, int LocationPKID, DateTime StartDate, DateTime EndDate, long DeviceModelID)
        {
            using (DataAccessor vDataAccessor = new DataAccessor())
            {
                DataRequest<QCTestRecordDDO> vDataRequest = new DataRequest<QCTestRecordDDO>();
                QCRecordFilterDef vQCRecordFilter = new QCRecordFilterDef();
                FilterDO vLocationPKIDFilter = vQCRecordFilter.LocationPKID;
                vLocationPKIDFilter.ItemValues = LocationPKID.ToString();
                vDataRequest.FilterList.Add(new List<BaseDO> { vLocationPKIDFilter });
                DateRangeFilterDO vDateRangeFilter = vQCRecordFilter.TestDateRange;
                vDateRangeFilter.StartDate = DateUtilities.ConvertToDateTime(StartDate);
                vDateRangeFilter.EndDate = DateUtilities.ConvertToDateTime(EndDate);
                vDataRequest.FilterList.Add(new List<BaseDO> { vDateRangeFilter });
                if (DeviceModelID > 0)
                {
                    FilterDO vDeviceModelIDFilter = vQCRecordFilter.DeviceModelPKID;
                    vDeviceModelIDFilter.ItemValues = DeviceModelID.ToString();
                    vDataRequest.FilterList.Add(new List<BaseDO> { vDeviceModelIDFilter });
                }
                int vCount = 0;
                vDataRequest.LoginName = userId;
                vCount = vDataAccessor.SearchCount<QCTestRecordDDO>(vDataRequest);
                return vCount;
            }        
        }

        /// <summary>
        /// Counts all patient test records at the location within the window, with no alert, status
        /// or model filter.
        /// </summary>
        public int AllPatientTestsCount(string userId, int LocationPKID, DateTime StartDate, DateTime EndDate)
        {
            using (DataAccessor vDataAccessor = new DataAccessor())
            {
                DataRequest<TestRecordDDO> vDataRequest = new DataRequest<TestRecordDDO>();
                PatientTestRecordFilterDef vPatientTestRecordFilter = new PatientTestRecordFilterDef();
                FilterDO vLocationPKIDFilter = vPatientTestRecordFilter.LocationPKID;
                vLocationPKIDFilter.ItemValues = LocationPKID.ToString();
                vDataRequest.FilterList.Add(new List<BaseDO> { vLocationPKIDFilter });
                DateRangeFilterDO vDateRangeFilter = vPatientTestRecordFilter.TestDateRange;
                vDateRangeFilter.StartDate = DateUtilities.ConvertToDateTime(StartDate);
                vDateRangeFilter.EndDate = DateUtilities.ConvertToDateTime(EndDate);
                vDataRequest.FilterList.Add(new List<BaseDO> { vDateRangeFilter });
                vDataRequest.LoginName = userId;
                int vCount = 0;
                vCount = vDataAccessor.SearchCount<TestRecordDDO>(vDataRequest);
                return vCount;
            }        
        }

        /// <summary>
        /// Counts the user's UIConfigDO rows flagged IsUDAlert directly through LoadQuery, without
        /// DataRequest filters. Count runs inside the using block, so the query executes before the
        /// accessor is disposed.
        /// </summary>
        public int GetUserDefinedCount(string userId, int LocationPKID, DateTime StartDate, DateTime EndDate)
        {
            using (DataAccessor vDataAccessor = new DataAccessor())
            {
                return vDataAccessor.LoadQuery<UIConfigDO>(MergeOption.OverwriteChanges).Where(c => c.UserID == userId && c.IsUDAlert == true).Count();
            }
        }

        /// <summary>
        /// Counts active ConnectivityDO entries whose first ConnectivitySettings item reports
        /// Connected as false. Entries with no settings fail the null check and are not counted,
        /// and no location or user filter is applied.
        /// </summary>
        public int GetDisconnectedISSystems()
        {
            int count = 0;
            using (DataAccessor vDataAccessor = new DataAccessor())
            {
                count = vDataAccessor.LoadQuery<ConnectivityDO>(MergeOption.OverwriteChanges).Where(c => c.Active == true
                    && c.ConnectivitySettings.FirstOrDefault() != null && !c.ConnectivitySettings.FirstOrDefault().Connected).Count();
            }
            return count;
        }

        /// <summary>
        /// Fills _FlagDTODic with every flag whose VisibleType is "Record", keyed by flag Name,
        /// copying ID, Description and Name into a BaseDTO. Field initializers run before the
        /// constructor body, so the dictionary already exists here even though it is declared
        /// below.
        /// </summary>
        private void _Init()
        {
            using (DataAccessor vDataAccessor = new DataAccessor())
            {
                IQueryable<FlagDO> vFlagQuery = vDataAccessor.LoadQuery<FlagDO>(MergeOption.OverwriteChanges);
                List<FlagDO> vFlagList = vFlagQuery.Where(c => c.VisibleType == "Record").ToList();
                foreach (FlagDO vFlag in vFlagList)
                {
                    // Convert.ToInt32 narrows the flag ID; a value outside int range throws
                    // OverflowException and construction fails.
                    BaseDTO vBaseDTO = new BaseDTO()
                    {
                        ID = Convert.ToInt32(vFlag.ID),
                        Label = vFlag.Description,
                        Name = vFlag.Name,
                    };
                    // Dictionary.Add throws ArgumentException on a repeated key, so two Record
                    // flags sharing a Name make construction fail.
                    _FlagDTODic.Add(vFlag.Name, vBaseDTO);
                }
            }
        }

        /// <summary>
        /// Typed as the non-generic IDictionary, so reads return object and are cast to BaseDTO,
        /// and a missing key reads as null instead of throwing KeyNotFoundException.
        /// </summary>
        private IDictionary _FlagDTODic = new Dictionary<String, BaseDTO>();

        /// <summary>
        /// Parses a config value as int. Empty or missing text gives 0 without parsing, and
        /// TryParse leaves 0 for text such as "abc", so callers cannot tell an unset value from a
        /// stored "0".
        /// </summary>
        private int _GetSysConfigIntValue(string configValueName)
        {
            string value = _GetSysConfigStringValue(configValueName);
            int valueInt = 0;
            if (!string.IsNullOrEmpty(value))
            {
                int.TryParse(value, out valueInt);
            }
            return valueInt;
        }

        /// <summary>
        /// Returns the Value of the first SysConfigValueDO whose Name matches ignoring case, or
        /// string.Empty when no row matches. A matching row with a null Value returns null, which
        /// the int helper also turns into 0.
        /// </summary>
        private string _GetSysConfigStringValue(string configValueName)
        {
            string strValue;
            using (var vAccessor = DataAccessor.GetInstance())
            {
                SysConfigValueDO config = vAccessor.LoadQuery<SysConfigValueDO>(MergeOption.OverwriteChanges).FirstOrDefault(c => string.Compare(c.Name, configValueName, true) == 0);
                strValue = string.Empty;
                if (config != null)
                {
                    strValue = config.Value;
                }
            }
            return strValue;
        }
    }
}
