/*
 * Builds downloadable report archives of test records, one for patient tests and one for
 * quality-control and cal/ver tests. Each public Process method reads its filter values from the
 * request's named parameters and builds a DataRequest from the user's saved filter configuration
 * plus any JSON filter set passed in. It runs the search and then, while holding a shared lock,
 * empties the output folder and writes one text file per record. It zips those files and returns
 * the zip's file name. Each record's text is a run of key=value pairs: fixed fields, per-analyte
 * results and a model-specific extra-item section gathered into a shared static dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using System.Text;
using System.IO;
using System.IO.Compression;
using System.Web.Script.Serialization;
using System.Data.Objects;

namespace Cytebex.POC.DM.GlobalServerUIService
{
    public class PVReportsDS
    {
        #region Variables and Constants

        /// <summary>
        /// The U+001F control character is placed before every key=value pair except the first, so
        /// a record's text reads "ID=…␟MethodID=…␟…".
        /// </summary>
        private static string unitSeparator = "\u001F";
        private static string EqualSeparator = "=";
        /// <summary>
        /// Joins an analyte's trimmed result value to its unit label inside a single pair, as in
        /// "Name=value^unit".
        /// </summary>
        private static string caretSeparator = "^";
        /// <summary>
        /// Root output folder. It holds the finished zip files and, during a run, the temporary
        /// CDSFiles subfolder that gets zipped.
        /// </summary>
        public static string FullPath = AppDomain.CurrentDomain.BaseDirectory + "PVReports";
        /// <summary>
        /// Scratch map of extra-item name to value for the record being converted. It is static, so
        /// it is shared by every call: GetExtraItems clears and refills it, and the Get…ExtraItems
        /// section builders read it.
        /// </summary>
        private static Dictionary<string, string> extraItemsStack = new Dictionary<string, string>();
        /// <summary>
        /// Both Process methods take this lock around the whole clean-up, write and zip sequence.
        /// That keeps concurrent requests from mixing files in the shared CDSFiles folder or
        /// overwriting extraItemsStack mid-record.
        /// </summary>
        private static readonly object pvReportsLock = new object();

        /// <summary>
        /// Maps a device model name to the method ID and name written in the MethodID and
        /// MethodName fields. Only models listed here are converted to text at all.
        /// </summary>
        private static IDictionary<string, PVMethods> InfoHQDeviceModel2PVMethods = new Dictionary<string, PVMethods>
        {
            { "i-STAT300", new PVMethods{ MethodID = 0, MethodName = "i-STAT" }},
            { "i-STAT500", new PVMethods{ MethodID = 3, MethodName = "Alinity" }}
        };

        /// <summary>
        /// Maps a stored test type name to the TestTypeID and TestType values written to the file.
        /// Patient maps to 0, control to 3 and cal/ver to 4.
        /// </summary>
        private static IDictionary<string, TestTypes> InfoHQTestTypes2PVTestTypes = new Dictionary<string, TestTypes>
        {
            { "PATIENT", new TestTypes{ TestTypeID = 0, TestTypeName = "Test Result" }},
            { "CONTROL", new TestTypes{ TestTypeID = 3, TestTypeName = "Control Result" }},
            { "CALVER_CONTROL", new TestTypes{ TestTypeID = 4, TestTypeName = "Cal/Ver Result" }}            
        };

        #endregion

        #region Private Methods      

        /// <summary>
        /// Returns the method entry for a device model, or null when the model is not a key of
        /// InfoHQDeviceModel2PVMethods. The match is exact and case-sensitive.
        /// </summary>
        private static PVMethods LookupInfoHQDeviceModel2PVMethods(string deviceModel)
        {
            if (InfoHQDeviceModel2PVMethods.Keys.Contains(deviceModel))
            {
                return InfoHQDeviceModel2PVMethods[deviceModel];
            }
            else
            {
                return null;
            }
        }      

        /// <summary>
        /// Returns the mapped test type for the three known test type names, or null for any other
        /// name.
        /// </summary>
        private static TestTypes LookupInfoHQTestTypes2PVTestTypes(string testTypeName)
        {
            if (InfoHQTestTypes2PVTestTypes.Keys.Contains(testTypeName))
            {
                return InfoHQTestTypes2PVTestTypes[testTypeName];
            }
            else
            {
                return null;
            }
        }      

        private static string GetFormattedTestTime(DateTimeOffset? measureEndTime)
        {
            // The nullable must hold a value, or .Value throws InvalidOperationException. The hour
            // is on a 24-hour clock, and each "/" is written as the current culture's date
            // separator.
            String TestTimeString = measureEndTime.Value.ToString("MM/dd/yyyy HH:mm:ss");

            return TestTimeString;
        }

        /// <summary>
        /// Exports patient test records for one location and date range. It returns the fixed file
        /// name "PVDataExtractPatient.zip", which is found under FullPath. Parameters that are not
        /// supplied fall back to an empty string, or to null for FilterDO.
        /// </summary>
        public static string ProcessPatientTestPVReports(RequestDO request, ResponseDO response)
        {
            string sID = null;
            // FilterDO carries a JSON-serialized PatientRecordFilterConfigDO. When the parameter
            // is absent, sID stays null and only the location and date filters apply.
            var parameterDO = request.Parameters.Where(c => c.Name == "FilterDO").FirstOrDefault();
            if (parameterDO != null)
            {
                sID = parameterDO.Value;
            }

            string LocationID = String.Empty;
            var locationParameterDO = request.Parameters.Where(c => c.Name == "LocationID").FirstOrDefault();
            if (locationParameterDO != null)
            {
                LocationID = locationParameterDO.Value;
            }

            string UserID = string.Empty;
            // Only the UserID parameter is matched case-insensitively. The other parameter names
            // must match exactly.
            var userParameterDO = request.Parameters.Where(c => c.Name.ToUpper() == "UserID".ToUpper()).FirstOrDefault();
            if (userParameterDO != null)
            {
                UserID = userParameterDO.Value;
            }

            string StartDate = string.Empty;
            var startDateParameterDO = request.Parameters.Where(c => c.Name == "StartDate").FirstOrDefault();
            if (startDateParameterDO != null)
            {
                StartDate = startDateParameterDO.Value;
            }

            string EndDate = string.Empty;
            var endDateParameterDO = request.Parameters.Where(c => c.Name == "EndDate").FirstOrDefault();
            if (endDateParameterDO != null)
            {
                EndDate = endDateParameterDO.Value;
            }

            DataAccessor accessor = new DataAccessor();

            DataRequest<TestRecordDDO> searchRequest = new DataRequest<TestRecordDDO>();

            IFilterMgr filterMgr = new FilterMgr();
            // Loads the user's saved patient-record filter configuration. Only its DateRangeFilter
            // is used below, after its dates are overwritten with the request's values.
            PatientRecordFilterConfigDO patientRecordFilterConfigDO = filterMgr.LoadFilterConfig<PatientRecordFilterConfigDO>(UserID, FilterMgr.FilterFunctonType.PatientTestRecord.ToString(), false);
            PatientTestRecordFilterDef filterDef = new PatientTestRecordFilterDef();
            FilterDO locationFilter = filterDef.LocationPKID;
            // The location filter always takes LocationID, which is an empty string when the
            // parameter is missing.
            locationFilter.ItemValues = LocationID;
            // Each filter goes into FilterList wrapped in its own one-element list.
            searchRequest.FilterList.Add(new List<BaseDO> { locationFilter });

            DateRangeFilterDO dateRangeFilter = patientRecordFilterConfigDO.DateRangeFilter;
            // Both dates are converted with the time part "00:00". EndDate therefore carries the
            // same time of day as StartDate.
            dateRangeFilter.StartDate = DateUtilities.ConvertToDateTime(StartDate, "00:00");
            dateRangeFilter.EndDate = DateUtilities.ConvertToDateTime(EndDate, "00:00");
            searchRequest.FilterList.Add(new List<BaseDO> { dateRangeFilter });

            if (sID != null)
            {
                // User talored auger template, we need to load saved template, otherwise it will be default template.
                JavaScriptSerializer jss = new JavaScriptSerializer();
                // Only the CombFilters of the deserialized configuration are used. Each one is
                // added as a further search filter.
                PatientRecordFilterConfigDO configDO = jss.Deserialize<PatientRecordFilterConfigDO>(sID);
                foreach (FilterDO filter in configDO.CombFilters)
                {
                    if (filter.Name == "Alert")
                    {
                        int nIdOutOfRange = AppCacheMgr.GetInstance().GetFlagIntIDByName(FlagDef.OUTOFRANGE);
                        // When the Alert filter selects exactly the out-of-range flag ID, the
                        // out-of-critical-range ID is appended after a "~". With IDs 5 and 6, for
                        // example, ItemValues becomes "5~6", so both flags are matched.
                        if (filter.ItemValues == nIdOutOfRange.ToString())
                        {
                            int nIdOutOfCriticalRange = AppCacheMgr.GetInstance().GetFlagIntIDByName(FlagDef.OUTOFCRITICALRANGE);
                            filter.ItemValues += "~" + nIdOutOfCriticalRange;
                        }
                    }

                    searchRequest.FilterList.Add(new List<BaseDO> { filter });
                }
            }

            // The search runs under the requesting user's login name.
            searchRequest.LoginName = UserID;

            // Select the result
            List<TestRecordDDO> SearchResults = accessor.Search<TestRecordDDO>(searchRequest);

            lock (pvReportsLock)
            {
                // clean up PVReports folder
                CleanupPVReportsFolder();

                foreach (TestRecordDDO record in SearchResults)
                {
                    // Patient files are named with PatientID. Records whose device model is not
                    // mapped still get a file, but with empty content.
                    CreateCDSFile(record.SerialID, record.TestTypeName, record.PatientID, record.TestTime, TransformTestRecordToText(record));
                }

                // Zips everything in CDSFiles and then deletes that folder, so the next run starts
                // from an empty one.
                ConvertCDSFiles2ZipFile("PVDataExtractPatient");
            }

            accessor.Dispose();

            return "PVDataExtractPatient.zip";
        }

        /// <summary>
        /// Same flow as ProcessPatientTestPVReports, with three differences. It uses the QC filter
        /// configuration and definitions, it applies no Alert-flag expansion, and it keeps only
        /// CONTROL and CALVER_CONTROL records. It returns "PVDataExtractQC.zip".
        /// </summary>
        public static string ProcessQCPVReports(RequestDO request, ResponseDO response)
        {
            string sID = null;
            var parameterDO = request.Parameters.Where(c => c.Name == "FilterDO").FirstOrDefault();
            if (parameterDO != null)
            {
                sID = parameterDO.Value;
            }

            string LocationID = String.Empty;
            var locationParameterDO = request.Parameters.Where(c => c.Name == "LocationID").FirstOrDefault();
            if (locationParameterDO != null)
            {
                LocationID = locationParameterDO.Value;
            }

            string UserID = string.Empty;
            var userParameterDO = request.Parameters.Where(c => c.Name.ToUpper() == "UserID".ToUpper()).FirstOrDefault();
            if (userParameterDO != null)
            {
                UserID = userParameterDO.Value;
            }

            string StartDate = string.Empty;
            var startDateParameterDO = request.Parameters.Where(c => c.Name == "StartDate").FirstOrDefault();
            if (startDateParameterDO != null)
            {
                StartDate = startDateParameterDO.Value;
            }

            string EndDate = string.Empty;
            var endDateParameterDO = request.Parameters.Where(c => c.Name == "EndDate").FirstOrDefault();
            if (endDateParameterDO != null)
            {
                EndDate = endDateParameterDO.Value;
            }

            DataAccessor accessor = new DataAccessor();

            DataRequest<QCTestRecordDDO> searchRequest = new DataRequest<QCTestRecordDDO>();

            IFilterMgr filterMgr = new FilterMgr();
            // The saved QC-record filter configuration supplies only the date range filter, whose
            // dates are replaced below.
            QCRecordFilterConfigDO patientRecordFilterConfigDO = filterMgr.LoadFilterConfig<QCRecordFilterConfigDO>(UserID, FilterMgr.FilterFunctonType.QCTestRecord.ToString(), false);
            QCRecordFilterDef filterDef = new QCRecordFilterDef();
            FilterDO locationFilter = filterDef.LocationPKID;
            locationFilter.ItemValues = LocationID;
            searchRequest.FilterList.Add(new List<BaseDO> { locationFilter });

            DateRangeFilterDO dateRangeFilter = patientRecordFilterConfigDO.DateRangeFilter;
            dateRangeFilter.StartDate = DateUtilities.ConvertToDateTime(StartDate, "00:00");
            dateRangeFilter.EndDate = DateUtilities.ConvertToDateTime(EndDate, "00:00");
            searchRequest.FilterList.Add(new List<BaseDO> { dateRangeFilter });

            if (sID != null)
            {
                // User talored auger template, we need to load saved template, otherwise it will be default template.
                JavaScriptSerializer jss = new JavaScriptSerializer();
                QCRecordFilterConfigDO configDO = jss.Deserialize<QCRecordFilterConfigDO>(sID);

                foreach (FilterDO filter in configDO.CombFilters)
                {
                    // Every combined filter from the JSON is passed through unchanged.
                    searchRequest.FilterList.Add(new List<BaseDO> { filter });
                }
            }

            searchRequest.LoginName = UserID;

            // Select the result
            List<QCTestRecordDDO> SearchResults = accessor.Search<QCTestRecordDDO>(searchRequest).Where(c => c.TestTypeName == "CONTROL" || c.TestTypeName == "CALVER_CONTROL").ToList();

            lock (pvReportsLock)
            {
                // clean up PVReports folder
                CleanupPVReportsFolder();

                foreach (QCTestRecordDDO record in SearchResults)
                {
                    // QC file names use SampleID where patient files use PatientID.
                    CreateCDSFile(record.SerialID, record.TestTypeName, record.SampleID, record.TestTime, TransformQCTestRecordToText(record));
                }

                ConvertCDSFiles2ZipFile("PVDataExtractQC");
            }

            accessor.Dispose();

            return "PVDataExtractQC.zip";
        }

        /// <summary>
        /// Converts a patient test record into the ␟-separated key=value text stored in its file.
        /// It returns an empty string for unmapped device models. Otherwise it reloads the full
        /// TestRecordDO to reach cartridge, lot, location, operator, analyte and extra-item data.
        /// </summary>
        public static string TransformTestRecordToText(TestRecordDDO record)
        {
            string data = string.Empty;

            // This early exit guarantees that the method lookup below finds a mapped model, so
            // methodInfo is not null when it is dereferenced.
            if (record.DeviceModelName != "i-STAT300" && record.DeviceModelName != "i-STAT500")
            {
                return data;
            }

            DataAccessor accessor = new DataAccessor();

            try
            {
                // Each call opens its own DataAccessor, which the finally block disposes.
                // OverwriteChanges makes the loaded entity reflect the store's current values.
                var c = accessor.LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges).FirstOrDefault(x => x.ID == record.ID);

                data += "ID" + EqualSeparator + record.ID;
                PVMethods methodInfo = LookupInfoHQDeviceModel2PVMethods(record.DeviceModelName);
                data += unitSeparator + "MethodID" + EqualSeparator + methodInfo.MethodID;
                data += unitSeparator + "MethodName" + EqualSeparator + methodInfo.MethodName;
                TestTypes testTypeInfo = LookupInfoHQTestTypes2PVTestTypes(record.TestTypeName);
                data += unitSeparator + "TestTypeID" + EqualSeparator + testTypeInfo.TestTypeID;
                data += unitSeparator + "TestType" + EqualSeparator + testTypeInfo.TestTypeName;

                // When a related object is missing, its keys are still written with empty values.
                // The key sequence stays the same for every record.
                if (c.CartridgeType != null)
                {
                    data += unitSeparator + "PanelID" + EqualSeparator + c.CartridgeType.PanelID;
                    data += unitSeparator + "PanelName" + EqualSeparator + c.CartridgeType.Name;
                    data += unitSeparator + "PanelCode" + EqualSeparator + c.CartridgeType.Code;
                }
                else
                {
                    data += unitSeparator + "PanelID" + EqualSeparator;
                    data += unitSeparator + "PanelName" + EqualSeparator;
                    data += unitSeparator + "PanelCode" + EqualSeparator;
                }

                if (c.CartridgeLot != null)
                {
                    data += unitSeparator + "CartridgeLot" + EqualSeparator + c.CartridgeLot.LotNum;
                }
                else
                {
                    data += unitSeparator + "CartridgeLot" + EqualSeparator;
                }

                // TestTime must have a value, or the formatter throws.
                string TimeString = GetFormattedTestTime(record.TestTime);
                data += unitSeparator + "TestDateTime" + EqualSeparator + TimeString;
                data += unitSeparator + "SerialNumber" + EqualSeparator + record.SerialID;
                data += unitSeparator + "PatientID" + EqualSeparator + record.PatientID;
                data += unitSeparator + "OriginalPatientID" + EqualSeparator + record.OriginalPatientID;
                data += unitSeparator + "PatientName" + EqualSeparator + record.PatientName;
                data += unitSeparator + "Sex" + EqualSeparator + record.PatientSex;
                data += unitSeparator + "LocationCode" + EqualSeparator + record.PhysicalLocation;
                data += unitSeparator + "LocationName" + EqualSeparator + c.Location.Name;
                data += unitSeparator + "OperatorID" + EqualSeparator + record.OperatorID;
                data += unitSeparator + "OriginalOperatorID" + EqualSeparator + c.OriginalOperatorID;
                data += unitSeparator + "OperatorName" + EqualSeparator + record.OperatorName;
                // Only a true value gives "1". False and null both give "0".
                string operatorCertifiedString = record.OperatorCertified == true ? "1" : "0";
                data += unitSeparator + "OperatorCertified" + EqualSeparator + operatorCertifiedString;

                // Department is the operator's home location name. It is empty when either the
                // operator or the home location is missing.
                if (c.Operator != null)
                {
                    if (c.Operator.HomeLocation != null)
                    {
                        data += unitSeparator + "Department" + EqualSeparator + c.Operator.HomeLocation.Name;
                    }
                    else
                    {
                        data += unitSeparator + "Department" + EqualSeparator;
                    }
                }
                else
                {                   
                    data += unitSeparator + "Department" + EqualSeparator;
                }

                data += unitSeparator + "OrderNumber" + EqualSeparator + record.OrderNumber;
                data += unitSeparator + "CDSComment" + EqualSeparator + record.Comment;
                data += unitSeparator + "LISComment" + EqualSeparator + record.TransferMsg;
                // ReceiveDelta is always "0". For patient records DownloadComplied is always "1",
                // while the QC conversion writes "0".
                data += unitSeparator + "ReceiveDelta" + EqualSeparator + "0";
                data += unitSeparator + "DownloadComplied" + EqualSeparator + "1";

                if (c.TestItems != null)
                {
                    foreach (var item in c.TestItems)
                    {
                        // One pair per test item, in the order the collection yields them. An
                        // analyte "Na" with value " 140 " and unit "mmol/L", for example, gives
                        // "␟Na=140^mmol/L".
                        data += unitSeparator + item.Analyte.Name + EqualSeparator + item.QualityValue.Trim() + caretSeparator + item.UnitLabel;
                    }
                }

                // Appends the model- and type-specific extra-item section. This rebuilds the
                // shared extraItemsStack.
                string extraItems = GetExtraItems(c);
                data += extraItems;
            }
            finally
            {
                if (accessor != null)
                {
                    accessor.Dispose();
                }
            }

            return data;
        }

        /// <summary>
        /// QC counterpart of TransformTestRecordToText. It adds ControlLot and a Level or Level-Run
        /// pair, writes the four patient keys with empty values, and sets DownloadComplied to "0".
        /// </summary>
        public static string TransformQCTestRecordToText(QCTestRecordDDO record)
        {
            string data = string.Empty;

            if (record.DeviceModelName != "i-STAT300" && record.DeviceModelName != "i-STAT500")
            {
                return data;
            }

            DataAccessor accessor = new DataAccessor();

            try
            {
                var c = accessor.LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges).FirstOrDefault(x => x.ID == record.ID);

                data += "ID" + EqualSeparator + record.ID;
                PVMethods methodInfo = LookupInfoHQDeviceModel2PVMethods(record.DeviceModelName);
                data += unitSeparator + "MethodID" + EqualSeparator + methodInfo.MethodID;
                data += unitSeparator + "MethodName" + EqualSeparator + methodInfo.MethodName;
                TestTypes testTypeInfo = LookupInfoHQTestTypes2PVTestTypes(record.TestTypeName);
                data += unitSeparator + "TestTypeID" + EqualSeparator + testTypeInfo.TestTypeID;
                data += unitSeparator + "TestType" + EqualSeparator + testTypeInfo.TestTypeName;

                if (c.CartridgeType != null)
                {
                    data += unitSeparator + "PanelID" + EqualSeparator + c.CartridgeType.PanelID;
                    data += unitSeparator + "PanelName" + EqualSeparator + c.CartridgeType.Name;
                    data += unitSeparator + "PanelCode" + EqualSeparator + c.CartridgeType.Code;
                }
                else
                {
                    data += unitSeparator + "PanelID" + EqualSeparator;
                    data += unitSeparator + "PanelName" + EqualSeparator;
                    data += unitSeparator + "PanelCode" + EqualSeparator;
                }

                if (c.CartridgeLot != null)
                {
                    data += unitSeparator + "CartridgeLot" + EqualSeparator + c.CartridgeLot.LotNum;
                }
                else
                {
                    data += unitSeparator + "CartridgeLot" + EqualSeparator;
                }

                // ControlLot comes from the record's QC file definition. It is empty when there is
                // none.
                if (c.QCFileDef != null)
                {
                    data += unitSeparator + "ControlLot" + EqualSeparator + c.QCFileDef.LotNum;
                }
                else
                {
                    data += unitSeparator + "ControlLot" + EqualSeparator;
                }               

                // Only cal/ver records from the model checked here label the QC level "Level-Run".
                // Every other QC record uses "Level".
                if (record.TestTypeName == "CALVER_CONTROL" && record.DeviceModelName == "i-STAT300")
                {
                    data += unitSeparator + "Level-Run" + EqualSeparator + record.QCLevel;
                }
                else
                {
                    data += unitSeparator + "Level" + EqualSeparator + record.QCLevel;
                }

                string TimeString = GetFormattedTestTime(record.TestTime);
                data += unitSeparator + "TestDateTime" + EqualSeparator + TimeString;
                data += unitSeparator + "SerialNumber" + EqualSeparator + record.SerialID;
                // QC records carry no patient data, but the patient keys are kept with empty
                // values so the field layout matches patient files.
                data += unitSeparator + "PatientID" + EqualSeparator;
                data += unitSeparator + "OriginalPatientID" + EqualSeparator;
                data += unitSeparator + "PatientName" + EqualSeparator;
                data += unitSeparator + "Sex" + EqualSeparator;
                data += unitSeparator + "LocationCode" + EqualSeparator + record.PhysicalLocation;
                data += unitSeparator + "LocationName" + EqualSeparator + c.Location.Name;
                data += unitSeparator + "OperatorID" + EqualSeparator + record.OperatorID;
                data += unitSeparator + "OriginalOperatorID" + EqualSeparator + c.OriginalOperatorID;
                data += unitSeparator + "OperatorName" + EqualSeparator + record.OperatorName; 
                string operatorCertifiedString = record.OperatorCertified == true ? "1" : "0";
                data += unitSeparator + "OperatorCertified" + EqualSeparator + operatorCertifiedString;

                if (c.Operator != null)
                {
                    if (c.Operator.HomeLocation != null)
                    {
                        data += unitSeparator + "Department" + EqualSeparator + c.Operator.HomeLocation.Name;
                    }
                    else
                    {
                        data += unitSeparator + "Department" + EqualSeparator;
                    }
                }
                else
                {
                    data += unitSeparator + "Department" + EqualSeparator;
                }

                data += unitSeparator + "OrderNumber" + EqualSeparator + record.OrderNumber;
                data += unitSeparator + "CDSComment" + EqualSeparator + record.Comment;
                data += unitSeparator + "LISComment" + EqualSeparator + record.TransferMsg;
                data += unitSeparator + "ReceiveDelta" + EqualSeparator + "0";
                data += unitSeparator + "DownloadComplied" + EqualSeparator + "0";

                if (c.TestItems != null)
                {
                    foreach (var item in c.TestItems)
                    {
                        data += unitSeparator + item.Analyte.Name + EqualSeparator + item.QualityValue.Trim() + caretSeparator + item.UnitLabel;
                    }
                }

                string extraItems = GetExtraItems(c);
                data += extraItems;
            }
            finally
            {
                if (accessor != null)
                {
                    accessor.Dispose();
                }
            }

            return data;
        }

        /// <summary>
        /// Fills extraItemsStack from the reloaded record, then returns the section for its test
        /// type as a string of "␟key=value" pairs. An unknown test type name gives an empty string.
        /// </summary>
        private static string GetExtraItems(TestRecordDO record)
        {
            string extraItemString = string.Empty;
            // The dictionary is static, so it is cleared first. Without this, values from the
            // previously converted record would leak into this one.
            extraItemsStack.Clear();

            // For the first mapped model, extra items come from the record's ExtraItems
            // collection.
            if (record.Device.DeviceModel.Name == "i-STAT300")
            {
                List<ExtraItemDO> extraItems = record.ExtraItems.ToList();

                // If this model has no extra items, the method returns before the test-type
                // section is built. No extra-item keys appear at all, not even empty ones.
                if (extraItems == null || extraItems.Count <= 0)
                {
                    return extraItemString;
                }

                // The first item named exactly "Software" is stored first, and all such items are
                // removed from the list. It therefore wins over any later item whose trimmed name
                // is also "Software".
                var softwareItem = extraItems.Where(c => c.Name == "Software").FirstOrDefault();
                if (softwareItem != null)
                {
                    extraItemsStack.Add("Software", softwareItem.Value);
                    extraItems = extraItems.Where(c => c.Name != "Software").ToList();
                }

                // Names are trimmed, and the first value for a name is kept. Later duplicates are
                // skipped instead of making Dictionary.Add throw.
                foreach (ExtraItemDO extraItem in extraItems)
                {
                    if (!extraItemsStack.Keys.Contains(extraItem.Name.Trim()))
                    {
                        extraItemsStack.Add(extraItem.Name.Trim(), extraItem.Value);
                    }
                }
            }
            else if (record.Device.DeviceModel.Name == "i-STAT500")
            {
                // For the second mapped model, "Uses" is the second '_'-separated part of
                // RecordKey. "A_12_B", for example, gives "12". A key with no underscore adds no
                // Uses entry.
                string[] Uses = record.RecordKey.Split('_');
                if (Uses.Length > 1 && !extraItemsStack.Keys.Contains("Uses"))
                {
                    extraItemsStack.Add("Uses", Uses[1]);
                }

                // CalVerKitNumber is taken from the record's SampleID.
                if (!extraItemsStack.Keys.Contains("CalVerKitNumber"))
                {
                    extraItemsStack.Add("CalVerKitNumber", record.SampleID);
                }

                // Only test annotations of type "ENV" feed the remaining extra items for this
                // model.
                List<TestAnnotationDO> ennvItems = record.TestAnnotations.Where(c => c.Type == "ENV").ToList();

                // With no ENV annotations the method returns an empty section, even though Uses
                // and CalVerKitNumber were already stored.
                if (ennvItems == null || ennvItems.Count <= 0)
                {
                    return extraItemString;
                }

                foreach (TestAnnotationDO ennvItem in ennvItems)
                {                   
                    if (!extraItemsStack.Keys.Contains(ennvItem.Name.Trim()))
                    {
                        extraItemsStack.Add(ennvItem.Name.Trim(), ennvItem.Value);
                    }
                }
            }

            // Picks the key list for the record's own test type. The returned string is appended
            // unchanged after the analyte pairs.
            switch (record.TestType.Name)
            {
                case "PATIENT":
                    extraItemString = GetPatientTestExtraItems(record);
                    break;
                case "CONTROL":
                    extraItemString = GetControlExtraItems(record);
                    break;
                case "CALVER_CONTROL":
                    extraItemString = GetCalVerExtraItems(record);
                    break;
            }

            return extraItemString;
        }

        /// <summary>
        /// Builds the patient section in a fixed key order. Each key is written even when missing,
        /// as "␟key=". For the second model, differently named source keys are emitted under the
        /// first model's labels.
        /// </summary>
        private static string GetPatientTestExtraItems(TestRecordDO record)
        {
            string extraItemString = string.Empty;

            // The ternary picks which stored key to read. Either way the output key is
            // "InstrumentTemp", so both models give files with the same field names.
            extraItemString += record.Device.DeviceModel.Name == "i-STAT300" ? LookupExtramItemsStack("InstrumentTemp", extraItemsStack) : LookupExtramItemsStack("Temperature", extraItemsStack, "InstrumentTemp");
            extraItemString += LookupExtramItemsStack("Pressure", extraItemsStack);
            extraItemString += LookupExtramItemsStack("Uses", extraItemsStack);
            extraItemString += LookupExtramItemsStack("StaroutCode", extraItemsStack);
            extraItemString += record.Device.DeviceModel.Name == "i-STAT300" ? LookupExtramItemsStack("Software", extraItemsStack) : LookupExtramItemsStack("CLEW_Name", extraItemsStack, "Software");
            extraItemString += record.Device.DeviceModel.Name == "i-STAT300" ? LookupExtramItemsStack("PreferencesName", extraItemsStack) : LookupExtramItemsStack("PrefName", extraItemsStack, "PreferencesName");
            extraItemString += record.Device.DeviceModel.Name == "i-STAT300" ? LookupExtramItemsStack("PreferencesRevision", extraItemsStack) : LookupExtramItemsStack("PrefGuid", extraItemsStack, "PreferencesRevision");
            extraItemString += LookupExtramItemsStack("TestSelectionMask", extraItemsStack);
            extraItemString += LookupExtramItemsStack("Test", extraItemsStack);
            extraItemString += LookupExtramItemsStack("ISTATID", extraItemsStack);
            extraItemString += LookupExtramItemsStack("InstQualifiedOperator", extraItemsStack);
            extraItemString += LookupExtramItemsStack("InstrumentQCDue", extraItemsStack);
            extraItemString += LookupExtramItemsStack("InstQualifiedReagent", extraItemsStack);
            extraItemString += LookupExtramItemsStack("FluidCode", extraItemsStack);
            extraItemString += record.Device.DeviceModel.Name == "i-STAT300" ? LookupExtramItemsStack("BatteryVoltage", extraItemsStack) : LookupExtramItemsStack("Voltage", extraItemsStack, "BatteryVoltage");
            extraItemString += LookupExtramItemsStack("RecordFormat", extraItemsStack);
            extraItemString += LookupExtramItemsStack("CPBApplied", extraItemsStack);
            // Only the patient section includes CPBApplied.
            extraItemString += LookupExtramItemsStack("AMRflag", extraItemsStack);

            return extraItemString;
        }

        /// <summary>
        /// Control section: the same lookups as the patient section, but in a different order, and
        /// without TestSelectionMask or CPBApplied.
        /// </summary>
        private static string GetControlExtraItems(TestRecordDO record)
        {
            string extraItemString = string.Empty;

            extraItemString += LookupExtramItemsStack("StaroutCode", extraItemsStack);
            extraItemString += LookupExtramItemsStack("FluidCode", extraItemsStack);
            extraItemString += LookupExtramItemsStack("ISTATID", extraItemsStack);
            extraItemString += record.Device.DeviceModel.Name == "i-STAT300" ? LookupExtramItemsStack("BatteryVoltage", extraItemsStack) : LookupExtramItemsStack("Voltage", extraItemsStack, "BatteryVoltage");
            extraItemString += record.Device.DeviceModel.Name == "i-STAT300" ? LookupExtramItemsStack("InstrumentTemp", extraItemsStack) : LookupExtramItemsStack("Temperature", extraItemsStack, "InstrumentTemp");
            extraItemString += LookupExtramItemsStack("Pressure", extraItemsStack);
            extraItemString += record.Device.DeviceModel.Name == "i-STAT300" ? LookupExtramItemsStack("Software", extraItemsStack) : LookupExtramItemsStack("CLEW_Name", extraItemsStack, "Software");
            extraItemString += LookupExtramItemsStack("Uses", extraItemsStack);
            extraItemString += record.Device.DeviceModel.Name == "i-STAT300" ? LookupExtramItemsStack("PreferencesName", extraItemsStack) : LookupExtramItemsStack("PrefName", extraItemsStack, "PreferencesName");
            extraItemString += record.Device.DeviceModel.Name == "i-STAT300" ? LookupExtramItemsStack("PreferencesRevision", extraItemsStack) : LookupExtramItemsStack("PrefGuid", extraItemsStack, "PreferencesRevision");
            extraItemString += LookupExtramItemsStack("Test", extraItemsStack);
            extraItemString += LookupExtramItemsStack("InstQualifiedOperator", extraItemsStack);
            extraItemString += LookupExtramItemsStack("InstrumentQCDue", extraItemsStack);
            extraItemString += LookupExtramItemsStack("InstQualifiedReagent", extraItemsStack);
            extraItemString += LookupExtramItemsStack("RecordFormat", extraItemsStack);
            extraItemString += LookupExtramItemsStack("AMRflag", extraItemsStack);

            return extraItemString;
        }

        /// <summary>
        /// Cal/ver section: it starts with CalVerKitNumber and leaves out TestSelectionMask,
        /// CPBApplied and AMRflag.
        /// </summary>
        private static string GetCalVerExtraItems(TestRecordDO record)
        {
            string extraItemString = string.Empty;

            extraItemString += LookupExtramItemsStack("CalVerKitNumber", extraItemsStack);
            extraItemString += LookupExtramItemsStack("StaroutCode", extraItemsStack);
            extraItemString += LookupExtramItemsStack("FluidCode", extraItemsStack);
            extraItemString += LookupExtramItemsStack("ISTATID", extraItemsStack);
            extraItemString += record.Device.DeviceModel.Name == "i-STAT300" ? LookupExtramItemsStack("BatteryVoltage", extraItemsStack) : LookupExtramItemsStack("Voltage", extraItemsStack, "BatteryVoltage");
            extraItemString += record.Device.DeviceModel.Name == "i-STAT300" ? LookupExtramItemsStack("InstrumentTemp", extraItemsStack) : LookupExtramItemsStack("Temperature", extraItemsStack, "InstrumentTemp");
            extraItemString += LookupExtramItemsStack("Pressure", extraItemsStack);
            extraItemString += record.Device.DeviceModel.Name == "i-STAT300" ? LookupExtramItemsStack("Software", extraItemsStack) : LookupExtramItemsStack("CLEW_Name", extraItemsStack, "Software");
            extraItemString += LookupExtramItemsStack("Uses", extraItemsStack);
            extraItemString += record.Device.DeviceModel.Name == "i-STAT300" ? LookupExtramItemsStack("PreferencesName", extraItemsStack) : LookupExtramItemsStack("PrefName", extraItemsStack, "PreferencesName");
            extraItemString += record.Device.DeviceModel.Name == "i-STAT300" ? LookupExtramItemsStack("PreferencesRevision", extraItemsStack) : LookupExtramItemsStack("PrefGuid", extraItemsStack, "PreferencesRevision");
            extraItemString += LookupExtramItemsStack("Test", extraItemsStack);
            extraItemString += LookupExtramItemsStack("InstQualifiedOperator", extraItemsStack);
            extraItemString += LookupExtramItemsStack("InstrumentQCDue", extraItemsStack);
            extraItemString += LookupExtramItemsStack("InstQualifiedReagent", extraItemsStack);
            extraItemString += LookupExtramItemsStack("RecordFormat", extraItemsStack);

            return extraItemString;
        }

        /// <summary>
        /// Formats one extra item as "␟name=value" from the dictionary passed in. A non-empty label
        /// replaces the stored key in the output. For example, ("Voltage", {Voltage:"7.5"},
        /// "BatteryVoltage") gives "␟BatteryVoltage=7.5".
        /// </summary>
        private static string LookupExtramItemsStack(string item, Dictionary<string, string> extraItemsStack, string label = null)
        {
            string result = string.Empty;

            if (extraItemsStack.ContainsKey(item))
            {
                result = !string.IsNullOrEmpty(label) ? unitSeparator + label + EqualSeparator + extraItemsStack[item] : unitSeparator + item + EqualSeparator + extraItemsStack[item];
            }
            else
            {
                // A missing key still produces the pair with an empty value, such as "␟Pressure=".
                // The section always has its full key set.
                result = !string.IsNullOrEmpty(label) ? unitSeparator + label + EqualSeparator : unitSeparator + item + EqualSeparator;
            }

            return result;
        }

        private static void CleanupPVReportsFolder()
        {
            DirectoryInfo directoryInfo = new DirectoryInfo(FullPath);
            // Only .zip files are removed, with the read-only flag cleared first so Delete does
            // not fail on them. Other files in the folder are left alone.
            foreach (FileInfo file in directoryInfo.GetFiles("*.zip"))
            {
                file.IsReadOnly = false;
                file.Delete();
            }

            // CreateDirectory does nothing if CDSFiles already exists.
            Directory.CreateDirectory(FullPath + "\\CDSFiles");
        }

        /// <summary>
        /// Writes one record's text to a .cds file in CDSFiles, unless an explicit path is given.
        /// The name has the form
        /// "IS_&lt;serial&gt;_&lt;P|Q|V&gt;_&lt;id&gt;_&lt;yyMMddHHmmss&gt;.cds".
        /// </summary>
        private static void CreateCDSFile(string serialID, string testTypeName, string patientOrSampleID, DateTimeOffset? testTime, string data, string path = "")
        {
            string identifier = string.Empty;
            // The letter marks the test type. Any other type name leaves it empty, which gives
            // "__" in the file name.
            if (testTypeName == "PATIENT")
            {
                identifier = "P";
            }
            else if (testTypeName == "CONTROL")
            {
                identifier = "Q";
            }
            else if (testTypeName == "CALVER_CONTROL")
            {
                identifier = "V";
            }

            // A missing ID or "n/a" becomes "-". Serial "S1" on a control record with sample ID
            // "n/a", for example, gives "IS_S1_Q_-_<12 digits>.cds".
            if (string.IsNullOrEmpty(patientOrSampleID) || patientOrSampleID == "n/a")
            {
                patientOrSampleID = "-";
            }
            
            char[] invalidChars = Path.GetInvalidFileNameChars();
            // Characters not allowed in file names are dropped rather than replaced, so "A/B"
            // becomes "AB". The serial ID is not filtered.
            patientOrSampleID = new string(patientOrSampleID.Where(x => !invalidChars.Contains(x)).ToArray());                        

            // The timestamp is always 12 digits on a 24-hour clock. Two records with the same
            // serial, type, ID and second map to the same name.
            string cdsFileName = "IS" + "_" + serialID + "_" + identifier + "_" + patientOrSampleID + "_" + testTime.Value.ToString("yyMMddHHmmss") + ".cds";

            if (path == string.Empty)
            {
                path = FullPath + "\\CDSFiles\\" + cdsFileName;
            }

            // File.Create truncates any existing file at that path, so a later record with a
            // colliding name replaces the earlier one.
            using (FileStream fs = File.Create(path))
            {
                // Writes the UTF-8 encoding of the text in one call.
                byte[] info = new UTF8Encoding(true).GetBytes(data);

                fs.Write(info, 0, info.Length);
            }            
        }

        /// <summary>
        /// Zips the whole CDSFiles folder into "&lt;zipFileName&gt;.zip" under FullPath, then
        /// deletes the folder and its contents. This must run after CleanupPVReportsFolder has
        /// removed any zip with the same name.
        /// </summary>
        private static void ConvertCDSFiles2ZipFile(string zipFileName)
        {
            ZipFile.CreateFromDirectory(FullPath + "\\CDSFiles", FullPath + "\\" + zipFileName + ".zip");
           
            DirectoryInfo directoryInfo = new DirectoryInfo(FullPath);
            // Recursive delete removes every .cds file written in this run along with the folder.
            foreach (DirectoryInfo directory in directoryInfo.GetDirectories("CDSFiles"))
            {
                directory.Delete(true);
            }            
        }

        #endregion
    }
}
