/*
 * Builds the column layout for an exported EQC results sheet and loads the records that fill it.
 * CreateExcelTemplate appends each column label to columnHeaders in output order and records in
 * ExcelTitletoDDOColMap the property name whose value goes under that label.
 * MapExcelTemplateToDDOColumnName answers lookups from that map, so CreateExcelTemplate must run
 * first on the same instance. LoadData turns the request's location and date parameters into
 * search filters, runs one search through DataAccessor, and returns the results converted to
 * EQCReportDTO objects.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TestResultsManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using System.Collections.Generic;
using System.Linq;


using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.FileIODataMangement.Constants;

namespace Cytebex.POC.DM.FileIODataMangement.ExcelExport
{
    /// <summary>
    /// Holds per-instance layout state, so one instance serves one export: its lists and map grow
    /// with each CreateExcelTemplate call and nothing here clears them.
    /// </summary>
    public class EQCCSVExportToExcel : ExcelCSVPopulater
    {
        /// <summary>
        /// Column labels in output order, filled only by CreateExcelTemplate.
        /// </summary>
        private List<string> columnHeaders = new List<string>();
        /// <summary>
        /// Nothing in this class adds to columnTitles, columnIsRequired or columnMetadata, so their
        /// getters return empty lists unless a caller fills the list it receives.
        /// </summary>
        private List<string> columnTitles = new List<string>();
        private List<int> columnIsRequired = new List<int>();
        private List<string> columnMetadata = new List<string>();
        /// <summary>
        /// Maps each label in columnHeaders to a property name on the exported record. Keys must
        /// match the header text exactly, including case.
        /// </summary>
        private Dictionary<string, string> ExcelTitletoDDOColMap = new Dictionary<string, string>();
        /// <summary>
        /// Returns the live list rather than a copy, so a caller's changes show up in later calls.
        /// </summary>
        public override List<string> GetColumnHeaders()
        {
            return columnHeaders;
        }
        public override List<string> GetColumnTitles()
        {
            return columnTitles;
        }
        public override List<int> GetColumnIsRequired()
        {
            return columnIsRequired;
        }

        public override List<string> GetColumnMetadata()
        {
            return columnMetadata;
        }

        /// <summary>
        /// The order of the Add calls below is the column order of the sheet. A second call on the
        /// same instance throws ArgumentException at the first map Add, because Dictionary.Add
        /// rejects an existing key, and by then columnHeaders has already received that label
        /// again.
        /// </summary>
        public bool CreateExcelTemplate(RequestDO request)
        {

            columnHeaders.Add(FileIOLabelConstants.InstSerialNumber);
            // For label constants, the constant's text becomes the header, while the mapped value
            // is the property name, which can differ from it.
            ExcelTitletoDDOColMap.Add(FileIOLabelConstants.InstSerialNumber, "SerialNumber"); //US1473266 - used to populate the serial number column

            columnHeaders.Add(FileIOLabelConstants.InstName);
            ExcelTitletoDDOColMap.Add(FileIOLabelConstants.InstName, "DeviceName");    

            columnHeaders.Add(FileIOLabelConstants.InstLocation);
            ExcelTitletoDDOColMap.Add(FileIOLabelConstants.InstLocation, "LocationName");

            columnHeaders.Add(FileIOLabelConstants.SimulatorID);
            ExcelTitletoDDOColMap.Add(FileIOLabelConstants.SimulatorID, "SimulatorID");

            columnHeaders.Add(FileIOLabelConstants.TestTime);
            ExcelTitletoDDOColMap.Add(FileIOLabelConstants.TestTime, "TestTime");


            columnHeaders.Add(FileIOLabelConstants.Result);
            ExcelTitletoDDOColMap.Add(FileIOLabelConstants.Result, "Result");

            columnHeaders.Add(FileIOLabelConstants.OpID);
            ExcelTitletoDDOColMap.Add(FileIOLabelConstants.OpID, "OperatorID");

            columnHeaders.Add(FileIOLabelConstants.OpName);
            ExcelTitletoDDOColMap.Add(FileIOLabelConstants.OpName, "OperatorName");

            columnHeaders.Add(FileIOLabelConstants.Comment);
            ExcelTitletoDDOColMap.Add(FileIOLabelConstants.Comment, "Comment");

            columnHeaders.Add(FileIOLabelConstants.Uses);
            ExcelTitletoDDOColMap.Add(FileIOLabelConstants.Uses, "Uses");

            columnHeaders.Add(FileIOLabelConstants.Simulator_Temperature);
            ExcelTitletoDDOColMap.Add(FileIOLabelConstants.Simulator_Temperature, "SimulatorTemp");

            columnHeaders.Add(FileIOLabelConstants.Pressure);
            ExcelTitletoDDOColMap.Add(FileIOLabelConstants.Pressure, "Pressure");

            columnHeaders.Add(FileIOLabelConstants.Battery_Voltage);
            ExcelTitletoDDOColMap.Add(FileIOLabelConstants.Battery_Voltage, "BatteryVoltage");

            columnHeaders.Add(FileIOLabelConstants.Software);
            ExcelTitletoDDOColMap.Add(FileIOLabelConstants.Software, "Software");

            columnHeaders.Add(FileIOLabelConstants.Probe_Delta);
            ExcelTitletoDDOColMap.Add(FileIOLabelConstants.Probe_Delta, "ProbeDelta");

            columnHeaders.Add(FileIOLabelConstants.Panel);
            ExcelTitletoDDOColMap.Add(FileIOLabelConstants.Panel, "PanelCode");

            // The POT and AMP columns use the same text for header and property: POT 0 to 6 and
            // AMP 0 to 2, each with P, N and Z suffixes.
            columnHeaders.Add("POT0P");
            ExcelTitletoDDOColMap.Add("POT0P", "POT0P");

            columnHeaders.Add("POT0N");
            ExcelTitletoDDOColMap.Add("POT0N", "POT0N");

            columnHeaders.Add("POT0Z");
            ExcelTitletoDDOColMap.Add("POT0Z", "POT0Z");

            columnHeaders.Add("POT1P");
            ExcelTitletoDDOColMap.Add("POT1P", "POT1P");


            columnHeaders.Add("POT1N");
            ExcelTitletoDDOColMap.Add("POT1N", "POT1N");


            columnHeaders.Add("POT1Z");
            ExcelTitletoDDOColMap.Add("POT1Z", "POT1Z");

            columnHeaders.Add("POT2P");
            ExcelTitletoDDOColMap.Add("POT2P", "POT2P");

            columnHeaders.Add("POT2N");
            ExcelTitletoDDOColMap.Add("POT2N", "POT2N");

            columnHeaders.Add("POT2Z");
            ExcelTitletoDDOColMap.Add("POT2Z", "POT2Z");

            columnHeaders.Add("POT3P");
            ExcelTitletoDDOColMap.Add("POT3P", "POT3P");

            columnHeaders.Add("POT3N");
            ExcelTitletoDDOColMap.Add("POT3N", "POT3N");

            columnHeaders.Add("POT3Z");
            ExcelTitletoDDOColMap.Add("POT3Z", "POT3Z");

            columnHeaders.Add("POT4P");
            ExcelTitletoDDOColMap.Add("POT4P", "POT4P");

            columnHeaders.Add("POT4N");
            ExcelTitletoDDOColMap.Add("POT4N", "POT4N");

            columnHeaders.Add("POT4Z");
            ExcelTitletoDDOColMap.Add("POT4Z", "POT4Z");

            columnHeaders.Add("POT5P");
            ExcelTitletoDDOColMap.Add("POT5P", "POT5P");

            columnHeaders.Add("POT5N");
            ExcelTitletoDDOColMap.Add("POT5N", "POT5N");

            columnHeaders.Add("POT5Z");
            ExcelTitletoDDOColMap.Add("POT5Z", "POT5Z");

            columnHeaders.Add("POT6P");
            ExcelTitletoDDOColMap.Add("POT6P", "POT6P");

            columnHeaders.Add("POT6N");
            ExcelTitletoDDOColMap.Add("POT6N", "POT6N");

            columnHeaders.Add("POT6Z");
            ExcelTitletoDDOColMap.Add("POT6Z", "POT6Z");

            columnHeaders.Add("AMP0P");
            ExcelTitletoDDOColMap.Add("AMP0P", "AMP0P");

            columnHeaders.Add("AMP0N");
            ExcelTitletoDDOColMap.Add("AMP0N", "AMP0N");

            columnHeaders.Add("AMP0Z");
            ExcelTitletoDDOColMap.Add("AMP0Z", "AMP0Z");

            columnHeaders.Add("AMP1P");
            ExcelTitletoDDOColMap.Add("AMP1P", "AMP1P");

            columnHeaders.Add("AMP1N");
            ExcelTitletoDDOColMap.Add("AMP1N", "AMP1N");

            columnHeaders.Add("AMP1Z");
            ExcelTitletoDDOColMap.Add("AMP1Z", "AMP1Z");

            columnHeaders.Add("AMP2P");
            ExcelTitletoDDOColMap.Add("AMP2P", "AMP2P");

            columnHeaders.Add("AMP2N");
            ExcelTitletoDDOColMap.Add("AMP2N", "AMP2N");

            columnHeaders.Add("AMP2Z");
            ExcelTitletoDDOColMap.Add("AMP2Z", "AMP2Z");

            // Header text and property name differ only in case here, so the header RHi maps to
            // property RHI. A case-sensitive reflection lookup by the header text alone would miss
            // it.
            string columnName = "RHi";
            columnHeaders.Add(columnName);
            ExcelTitletoDDOColMap.Add(columnName, "RHI");

            columnName = "RLo";
            columnHeaders.Add(columnName);
            ExcelTitletoDDOColMap.Add(columnName, "RLO");

            columnHeaders.Add(FileIOLabelConstants.PreferenceName);
            ExcelTitletoDDOColMap.Add(FileIOLabelConstants.PreferenceName, "PreferencesName");

            columnHeaders.Add(FileIOLabelConstants.PreferenceRevision);
            ExcelTitletoDDOColMap.Add(FileIOLabelConstants.PreferenceRevision, "PreferencesRevision");

            columnHeaders.Add(FileIOLabelConstants.InstQCDue);
            ExcelTitletoDDOColMap.Add(FileIOLabelConstants.InstQCDue, "InstrumentQCDue");

            // Last column of the layout, so it is the rightmost column in the output.
            columnHeaders.Add(FileIOLabelConstants.Test);
            ExcelTitletoDDOColMap.Add(FileIOLabelConstants.Test, "Test");
            return true;
        }


        /// <summary>
        /// Builds one search from the request parameters and returns its results as a BaseDO list.
        /// No paging or sorting is set here.
        /// </summary>
        public override List<BaseDO> LoadData(RequestDO request)
        {
            #region Get Param
            // Each parameter is found by name, and the first match wins. A missing parameter
            // leaves an empty string rather than failing.
            string strLocationPKID = string.Empty;
            CommandParameterDO locationParam = request.Parameters.Where(c => c.Name == DMConstants.LOCATIONID).FirstOrDefault();
            if (locationParam != null)
            {
                strLocationPKID = locationParam.Value;
            }

            string strLoginName = string.Empty;
            CommandParameterDO userParam = request.Parameters.Where(c => c.Name == DMConstants.USERID_CamelCase).FirstOrDefault();
            if (userParam != null)
            {
                strLoginName = userParam.Value;
            }

            string startDate = string.Empty;
            CommandParameterDO startDateParam = request.Parameters.Where(c => c.Name == DMConstants.STARTDATE).FirstOrDefault();
            if (startDateParam != null)
            {
                startDate = startDateParam.Value;
            }

            string endDate = string.Empty;
            CommandParameterDO endDateParam = request.Parameters.Where(c => c.Name == DMConstants.ENDDATE).FirstOrDefault();
            if (endDateParam != null)
            {
                endDate = endDateParam.Value;
            }
            #endregion

            // Every filter is added to FilterList as its own single-item list.
            DataAccessor da = new DataAccessor();
            DataRequest<EQCReportDDO> oTestRecordSearchInfo = new DataRequest<EQCReportDDO>();

            QCRecordFilterDef filterDef = new QCRecordFilterDef();
            FilterDO Paramfilter = filterDef.LocationPKID;
            // If the location parameter is absent, an empty string is sent as the location filter
            // value.
            Paramfilter.ItemValues = strLocationPKID.ToString();
            oTestRecordSearchInfo.FilterList.Add(new List<BaseDO> { Paramfilter });

            DateRangeFilterDO paramDateRange = filterDef.TestDateRange;

            // Both bounds are built with the time 00:00. For example, an end date for a given day
            // becomes midnight at the start of that day, not its end.
            paramDateRange.StartDate = DateUtilities.ConvertToDateTime(startDate, "00:00");
            paramDateRange.EndDate = DateUtilities.ConvertToDateTime(endDate, "00:00");
            oTestRecordSearchInfo.FilterList.Add(new List<BaseDO> { paramDateRange });

            // Looks up the device model named by DMConstants.ISTAT300. When no model has that
            // name, the device filter is skipped and results are not restricted by model.
            IQueryable<DeviceModelDO> deviceModeList = da.LoadQuery<DeviceModelDO>();       // US1233113 - Use online DType (defaulted to i-STAT 300)
            DeviceModelDO deviceModelDO = deviceModeList.Where(c => c.Name == DMConstants.ISTAT300).FirstOrDefault();
            if (deviceModelDO != null)
            {
                FilterDO filterDeviceModelPKID = filterDef.DeviceModelPKID;
                filterDeviceModelPKID.ItemValues = deviceModelDO.ID.ToString();
                oTestRecordSearchInfo.FilterList.Add(new List<BaseDO> { filterDeviceModelPKID });
            }

            List<DetailFunctionType> compFuncList = new List<DetailFunctionType>();
            compFuncList.Add(DetailFunctionType.READ);
            oTestRecordSearchInfo.RequestedFuncList = compFuncList;
            // The login sent with the search comes from request.LoginName, not from the user
            // parameter read above.
            oTestRecordSearchInfo.LoginName = request.LoginName;
            oTestRecordSearchInfo.IsReport = true;

            // Results are converted one by one to EQCReportDTO. Any property lookup on the
            // returned items therefore sees the DTO's properties, not the DDO's.
            List<EQCReportDDO> lstTestResultInfo = da.Search<EQCReportDDO>(oTestRecordSearchInfo);

            List<EQCReportDTO> lstEQCResultsDTO = new List<EQCReportDTO>();
            foreach (EQCReportDDO DDOinfo in lstTestResultInfo)
            {
                lstEQCResultsDTO.Add(EQCReportDDO2DTOConverter.DDO2DTO(DDOinfo));
            }

            // The items are copied into a new List<BaseDO> because List<T> is invariant, so a
            // List<EQCReportDTO> cannot be returned as List<BaseDO>.
            List<BaseDO> baseDOList = new List<BaseDO>();

            foreach (EQCReportDTO val in lstEQCResultsDTO)
            {
                baseDOList.Add(val);
            }
            return baseDOList;
        }


        /// <summary>
        /// The indexer throws KeyNotFoundException for any label that CreateExcelTemplate did not
        /// add, and for every label if it has not yet run.
        /// </summary>
        public override string MapExcelTemplateToDDOColumnName(string columnName)
        {
            string value = ExcelTitletoDDOColMap[columnName];
            return value;
        }
    }

}
