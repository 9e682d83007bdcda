/*
 * Builds the column layout and the row data for a CSV export of analyte results, through overrides
 * of ExcelCSVPopulater. CreateExcelTemplate fills an ordered header list and a map from each
 * header to a data property name, and MapExcelTemplateToDDOColumnName reads that map, so the
 * template must be built before any header is mapped. LoadData turns request parameters into
 * search filters and fetches analyte rows newest first. It then loads each distinct test record
 * once and gathers extra items and annotations that depend on the device model, keyed by ID. The
 * rows and those gathered items go together to TestRecordMgr, and its output is the returned list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.TestResultsManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.DM.FileIODataMangement;


namespace Cytebex.POC.DM.FileIODataMangement.ExcelExport
{
    public class AnalyteResultCSVExportToExcel : ExcelCSVPopulater
    {
        /// <summary>
        /// Holds the header keys in column order, in the form AddDoubleQuote returns and with any
        /// "_1" suffix, so each entry matches a key of the header-to-property map.
        /// </summary>
        private List<string> columnHeaders = new List<string>();
        private List<string> columnTitles = new List<string>();
        private List<int> columnIsRequired = new List<int>();
        private List<string> columnMetadata = new List<string>();
        //解决CSV文件列名重名
        private Dictionary<string, string> ExcelTitletoDDOColMap = new Dictionary<string, string>();

        /// <summary>
        /// 列头
        /// </summary>
        public override List<string> GetColumnHeaders()
        {
            // Returns the live list rather than a copy, so headers added later by
            // CreateExcelTemplate are visible to any caller already holding it.
            return columnHeaders;
        }

        /// <summary>
        /// 列值（列名）
        /// </summary>
        public override List<string> GetColumnTitles()
        {
            return columnTitles;
        }

        /// <summary>
        /// 列值（是否必选）
        /// </summary>
        public override List<int> GetColumnIsRequired()
        {
            return columnIsRequired;
        }

        /// <summary>
        /// 列值（矩阵）
        /// </summary>
        public override List<string> GetColumnMetadata()
        {
            return columnMetadata;
        }

        /// <summary>
        /// 添加列头
        /// </summary>
        private void _AddColumnHeader(string headerKey, string headerValue)
        {
            // Both the duplicate test and the stored key pass through AddDoubleQuote, so the check
            // compares keys in the same form.
            string columnName = headerKey;
            // A key that is already taken gets "_1" once, e.g. a second "Range" label becomes
            // AddDoubleQuote("Range_1"); a third add of the same key also yields the "_1" form,
            // which is then already in the map, so Dictionary.Add throws ArgumentException.
            if (ExcelTitletoDDOColMap.ContainsKey(Util.AddDoubleQuote(headerKey)))
            {
                columnName = headerKey + "_1";
            }
            columnName = Util.AddDoubleQuote(columnName);
            // The header list and the map are appended in step: list position gives the column
            // order, and the map gives each column's property.
            columnHeaders.Add(columnName);
            ExcelTitletoDDOColMap.Add(columnName, headerValue);
        }


        /// <summary>
        /// Each call defines one column, left to right in call order, and pairs a display label
        /// constant with the data property that column reads, e.g. the DeviceSN label reads
        /// SerialID. A second call appends a second set of headers, each with "_1" added.
        /// </summary>
        public bool CreateExcelTemplate(RequestDO request)
        {
            _AddColumnHeader(FileIOLabelConstants.DeviceSN, "SerialID");
            _AddColumnHeader(FileIOLabelConstants.DeviceType, "DeviceType");
            _AddColumnHeader(FileIOLabelConstants.CartridgeType, "CartridgeTypeName");
            _AddColumnHeader(FileIOLabelConstants.CartridgeLotNo, "CartridgeLotNum");
            _AddColumnHeader(FileIOLabelConstants.TestDateTime, "TestTime");
            _AddColumnHeader(FileIOLabelConstants.UploadDateTime, "UploadTime");
            _AddColumnHeader(FileIOLabelConstants.LISDateTime, "TransferTime");
            _AddColumnHeader(FileIOLabelConstants.LISStatus, "TransferStatus");
            _AddColumnHeader(FileIOLabelConstants.TestType, "TestTypeName");
            _AddColumnHeader(FileIOLabelConstants.ResultStatus, "Status");
            _AddColumnHeader(FileIOLabelConstants.Test, "AnalyteName");
            _AddColumnHeader(FileIOLabelConstants.TestResult, "AnalyteValue");
            _AddColumnHeader(FileIOLabelConstants.Measurement, "UnitLabel");
            _AddColumnHeader(FileIOLabelConstants.ResultFlag, "FlagAbbr");
            _AddColumnHeader(FileIOLabelConstants.Range, "ReferenceRange");
            _AddColumnHeader(FileIOLabelConstants.ControlName, "ControlName");
            _AddColumnHeader(FileIOLabelConstants.ControlLevel, "QCLevel");
            _AddColumnHeader(FileIOLabelConstants.ControlLotNo, "ControlLotNum");
            _AddColumnHeader(FileIOLabelConstants.Facility, "Facility");
            _AddColumnHeader(FileIOLabelConstants.Department, "Department");
            _AddColumnHeader(FileIOLabelConstants.Area, "Area");


            // Property names further down, such as PreferencesName, Pressure, PtTemp and CPB, are
            // the same names LoadData uses to pick out extra items and annotations for some device
            // models.
            _AddColumnHeader(FileIOLabelConstants.OperatorID, "OperatorID");
            _AddColumnHeader(FileIOLabelConstants.OperatorName, "OperatorName");
            _AddColumnHeader(FileIOLabelConstants.SpecimenType, "SampleType");
            _AddColumnHeader(FileIOLabelConstants.PatientID, "PatientID");
            _AddColumnHeader(FileIOLabelConstants.PatientName, "PatientName");
            _AddColumnHeader(FileIOLabelConstants.BiologicalSex, "PatientSex");
            _AddColumnHeader(FileIOLabelConstants.PatientDOB, "PatientDOB");
            _AddColumnHeader(FileIOLabelConstants.DeviceComments, "DeviceComments");
            _AddColumnHeader(FileIOLabelConstants.PreferencesProfile, "PreferencesName");
            _AddColumnHeader(FileIOLabelConstants.Temperature, "Temperature");
            _AddColumnHeader(FileIOLabelConstants.AmbientPressure, "Pressure");
            _AddColumnHeader(FileIOLabelConstants.SoftwareCLEW, "Software");
            _AddColumnHeader(FileIOLabelConstants.BatteryVoltageCharge, "BatteryVoltage");
            _AddColumnHeader(FileIOLabelConstants.ProbeDelta, "ProbeDelta");
            _AddColumnHeader(FileIOLabelConstants.PtTemp, "PtTemp");
            _AddColumnHeader(FileIOLabelConstants.CPB, "CPB");


            return true;
        }


        /// <summary>
        /// 加载数据
        /// </summary>
        public override List<BaseDO> LoadData(RequestDO request)
        {
            // Each parameter is found by exact, case-sensitive name, and the first match wins; a
            // missing one leaves an empty string, while FilterDO alone falls back to null so the
            // JSON step can be skipped.
            string locationID = string.Empty;
            CommandParameterDO locIdDo = request.Parameters.Where(c => c.Name == "LocationID").FirstOrDefault();
            if (locIdDo != null)
            {
                locationID = locIdDo.Value;
            }

            string operatorID = string.Empty;
            // The lookup key here is "userID" with a lowercase u, unlike the other parameter
            // names.
            CommandParameterDO operatorIdDo = request.Parameters.Where(c => c.Name == "userID").FirstOrDefault();
            if (operatorIdDo != null)
            {
                operatorID = operatorIdDo.Value;
            }

            string startDate = string.Empty;
            CommandParameterDO startDateDo = request.Parameters.Where(c => c.Name == "StartDate").FirstOrDefault();
            if (startDateDo != null)
            {
                startDate = startDateDo.Value;
            }

            string endDate = string.Empty;
            CommandParameterDO endDateDo = request.Parameters.Where(c => c.Name == "EndDate").FirstOrDefault();
            if (endDateDo != null)
            {
                endDate = endDateDo.Value;
            }

            string filterDOValue = null;
            CommandParameterDO filterDO = request.Parameters.Where(c => c.Name == "FilterDO").FirstOrDefault();
            if (filterDO != null)
            {
                filterDOValue = filterDO.Value;
            }


            DataAccessor accessor = new DataAccessor();
            DataRequest<AnalyteResultDDO> dataRequest = new DataRequest<AnalyteResultDDO>();

            // FilterDO holds JSON for a DataLogRecordFilterConfigDO, and JavaScriptSerializer
            // throws on malformed text; each combined filter goes in as its own one-item list,
            // ahead of the location and date filters.
            if (filterDOValue != null)
            {
                System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                DataLogRecordFilterConfigDO filterDOs = serializer.Deserialize<DataLogRecordFilterConfigDO>(filterDOValue);
                foreach (FilterDO filter in filterDOs.CombFilters)
                {
                    dataRequest.FilterList.Add(new List<BaseDO>() { filter });
                }
            }


            DataLogRecordFilterDef filterDef = new DataLogRecordFilterDef();
            // The location filter is added even when LocationID is missing, and its value is then
            // an empty string.
            filterDef.LocationPKID.ItemValues = locationID.ToString();
            dataRequest.FilterList.Add(new List<BaseDO>() { filterDef.LocationPKID });

            // Both ends of the range are converted with the same "00:00" time of day.
            filterDef.TestDateRange.StartDate = DateUtilities.ConvertToDateTime(startDate, "00:00");
            filterDef.TestDateRange.EndDate = DateUtilities.ConvertToDateTime(endDate, "00:00");
            dataRequest.FilterList.Add(new List<BaseDO>() { filterDef.TestDateRange });




            dataRequest.LoginName = request.LoginName;
            // The row cap comes from the cached system configuration; the value must be an integer
            // string, since Convert.ToInt32 throws FormatException otherwise.
            string analyteResultExtractCountLimit = AppCacheMgr.GetInstance().GetSysConfigItemValue("AnalyteResultExtractCountLimit").ToString(); ;
            dataRequest.AllowedCountLimit = Convert.ToInt32(analyteResultExtractCountLimit);

            // Sorted newest test first, with ID descending breaking ties among equal test times.
            List<AnalyteResultDDO> analyteResultDDOs = accessor.Search<AnalyteResultDDO>(dataRequest).OrderByDescending(c => c.TestTime).ThenByDescending(c => c.ID).ToList();
            // Distinct makes each ID load its test record only once, even when rows repeat an ID,
            // and keeps itemstemp.Add from meeting a repeated key.
            List<long> ids = analyteResultDDOs.Select(c => c.ID).Distinct().ToList();
            Dictionary<long, AnalyteResultItems> itemstemp = new Dictionary<long, AnalyteResultItems>();

            List<ExtraItemDDO> extraData = null;
            List<TestAnnotationDDO> annotationData = null;
            foreach (long id in ids)
            {
                // Fresh lists on each pass give every ID its own collections; reusing one pair
                // would make all entries share the same growing lists.
                extraData = new List<Cytebex.POC.DM.Framework.ExtraItemDDO>();
                annotationData = new List<TestAnnotationDDO>();
                // One query runs per distinct ID. The code dereferences the record, its device and
                // the device model without a check, so each ID is assumed to have all three.
                TestRecordDO testRecord = accessor.LoadQuery<TestRecordDO>().Where(c => c.ID == id).FirstOrDefault();
                // The names gathered depend on the device model. This branch copies selected extra
                // items plus STATNote annotations, the next branch copies ENV and ResultNote
                // annotations, and any other model gets two empty lists.
                if (testRecord.Device.DeviceModel.Name == "i-STAT300")
                {
                    if (testRecord.ExtraItems != null && testRecord.ExtraItems.Count > 0)
                    {
                        List<ExtraItemDO> itemTemps = testRecord.ExtraItems.Where(c => c.Name == "PreferencesName" || c.Name == "InstrumentTemp" || c.Name == "Pressure" || c.Name == "Software" || c.Name == "BatteryVoltage" || c.Name == "ProbeDelta").ToList();
                        foreach (ExtraItemDO itemTemp in itemTemps)
                        {
                            ExtraItemDDO extra = new ExtraItemDDO();
                            extra.Name = itemTemp.Name;
                            extra.Value = itemTemp.Value;
                            extraData.Add(extra);
                        }
                    }

                    if (testRecord.TestAnnotations != null && testRecord.TestAnnotations.Count > 0)
                    {
                        // Only STATNote annotations named PtTemp or CPB are kept, and Code is not
                        // copied in this branch.
                        List<TestAnnotationDO> annotations = testRecord.TestAnnotations.Where(c => (c.Name == "PtTemp" || c.Name == "CPB") && c.Type == "STATNote").ToList();
                        foreach (TestAnnotationDO annotation in annotations)
                        {
                            TestAnnotationDDO testAnnotation = new TestAnnotationDDO();
                            testAnnotation.Name = annotation.Name;
                            testAnnotation.Value = annotation.Value;
                            annotationData.Add(testAnnotation);
                        }
                    }
                }
                else if (testRecord.Device.DeviceModel.Name == "i-STAT500" || testRecord.Device.DeviceModel.Name== "i-STAToneWireless+")
                {
                    if (testRecord.TestAnnotations != null && testRecord.TestAnnotations.Count > 0)
                    {
                        // Matches ENV annotations by name, and unlike the first branch it carries
                        // Code over.
                        List<TestAnnotationDO> annotations = testRecord.TestAnnotations.Where(c => (c.Name == "PrefName" || c.Name == "Temperature" || c.Name == "Pressure" || c.Name == "CLEW_Name" || c.Name == "Voltage") && c.Type == "ENV").ToList();
                        foreach (TestAnnotationDO annotation in annotations)
                        {
                            TestAnnotationDDO testAnnotation = new TestAnnotationDDO();
                            testAnnotation.Name = annotation.Name;
                            testAnnotation.Value = annotation.Value;
                            testAnnotation.Code = annotation.Code;
                            annotationData.Add(testAnnotation);
                        }
                        // The second pass selects ResultNote annotations by Code PTM or Name CPB
                        // and appends them to the same list; an annotation has a single Type, so
                        // it cannot be picked by both passes.
                        annotations = testRecord.TestAnnotations.Where(c => (c.Code == "PTM" || c.Name == "CPB") && c.Type == "ResultNote").ToList();
                        foreach (TestAnnotationDO annotation in annotations)
                        {
                            TestAnnotationDDO testAnnotation = new TestAnnotationDDO();
                            testAnnotation.Name = annotation.Name;
                            testAnnotation.Value = annotation.Value;
                            testAnnotation.Code = annotation.Code;
                            annotationData.Add(testAnnotation);
                        }
                    }
                }

                // The entry is keyed by the same ID the analyte rows carry, and it is handed to
                // ConvertAnalyteResult2DTO together with the rows.
                AnalyteResultItems temp = new AnalyteResultItems();
                temp.ExtraItems = extraData;
                temp.Annotations = annotationData;

                itemstemp.Add(id, temp);
            }

            List<BaseDO> baseDOsTemp = new List<BaseDO>();
            TestRecordMgr testRecordMgr = new TestRecordMgr();
            // The converter receives the rows in their sorted order together with the per-ID
            // items, and its return value becomes the method's result.
            baseDOsTemp = testRecordMgr.ConvertAnalyteResult2DTO(analyteResultDDOs, ref itemstemp);
            accessor.Dispose();
            itemstemp = null;
            return baseDOsTemp;
        }


        /// <summary>
        /// Map Excel Template To DDO ColumnName
        /// </summary>
        public override string MapExcelTemplateToDDOColumnName(string columnName)
        {
            // Expects the key exactly as stored, in AddDoubleQuote form and with any "_1" suffix,
            // e.g. the DeviceSN header maps to "SerialID"; an unknown key, or any call made before
            // CreateExcelTemplate, throws KeyNotFoundException.
            string resultColumnName = ExcelTitletoDDOColMap[columnName];
            return resultColumnName;
        }

    }
}
