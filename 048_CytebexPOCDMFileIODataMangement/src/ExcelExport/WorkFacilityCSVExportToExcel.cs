/*
 * Builds a six-column operator work-facility report and loads the rows for it. CreateExcelTemplate
 * fills both the header list and a dictionary from each header label to a report property name,
 * and MapExcelTemplateToDDOColumnName reads only that dictionary. That makes CreateExcelTemplate a
 * required first call. LoadData builds an optional facility filter and an optional operator filter
 * from the request parameters, runs a report search, then reformats the date, operator code and
 * home-facility fields on each row before returning them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Utilities;
using System.Web.Script.Serialization;

namespace Cytebex.POC.DM.FileIODataMangement.ExcelExport
{
    /// <summary>
    /// This class is used by the export operator command class
    /// This export columns, column titles and column metadata. 
    /// Furthermore, this populates the columns from the appropriate
    /// data (in this instance, operator's information)
    /// 
    /// This class is specifically used to create a excel template and export
    /// the operators information to the newly created excel template.
    /// </summary>
    public class WorkFacilityCSVExportToExcel : ExcelCSVPopulater
    {
        /// <summary>
        /// Only columnHeaders and the dictionary below are filled, so the title, required-flag and
        /// metadata getters return empty lists.
        /// </summary>
        private List<string> columnHeaders = new List<string>();
        private List<string> columnTitles = new List<string>();
        private List<int> columnIsRequired = new List<int>();
        private List<string> columnMetadata = new List<string>();

        /// <summary>
        /// The key is the header label exactly as added to columnHeaders, and the value is the
        /// WorkFacilityReportDDO property read for that column.
        /// </summary>
        private Dictionary<string, string> ExcelTitletoDDOColMap = new Dictionary<string, string>();

        public WorkFacilityCSVExportToExcel()
        {
        }

        public override List<string> GetColumnHeaders()
        {
            return this.columnHeaders;
        }

        public override List<string> GetColumnTitles()
        {
            return this.columnTitles;
        }

        public override List<int> GetColumnIsRequired()
        {
            return this.columnIsRequired;
        }

        public override List<string> GetColumnMetadata()
        {
            return this.columnMetadata;
        }

        /// <summary>
        /// Creates a operator excel template.  Sets up the columns and the excel column to DDO column map
        /// </summary>
        /// <param name="request"></param>
        public bool CreateExcelTemplate(RequestDO request)
        {
            /*
             1. OperatorID.  OperatorFullName, WorkFacility
             */
            columnHeaders.Add(FileIOLabelConstants.OperatorID);
            // Dictionary.Add throws ArgumentException on a duplicate key. A second
            // CreateExcelTemplate call therefore appends the first header again and then throws.
            ExcelTitletoDDOColMap.Add(FileIOLabelConstants.OperatorID, "OperatorID");

            columnHeaders.Add(FileIOLabelConstants.FullName);
            ExcelTitletoDDOColMap.Add(FileIOLabelConstants.FullName, "FullName");

            columnHeaders.Add(FileIOLabelConstants.DeviceModelName);
            // The DeviceModelName column is filled from DeviceModelDescription.
            ExcelTitletoDDOColMap.Add(FileIOLabelConstants.DeviceModelName, "DeviceModelDescription");

            columnHeaders.Add(FileIOLabelConstants.WorkFacility);
            ExcelTitletoDDOColMap.Add(FileIOLabelConstants.WorkFacility, "WorkFacility");

            columnHeaders.Add(FileIOLabelConstants.IsHomefacility);
            ExcelTitletoDDOColMap.Add(FileIOLabelConstants.IsHomefacility, "IsHomefacility");

            columnHeaders.Add(FileIOLabelConstants.UpdateDate);
            ExcelTitletoDDOColMap.Add(FileIOLabelConstants.UpdateDate, "UpdateDate");

            return true; //valid = true
        }

        /// <summary>
        /// Populate the operator information onto an excel template
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public override List<BaseDO> LoadData(RequestDO request)
        {
            // The login name comes from the userID parameter and stays empty if it is missing,
            // whereas the other exporters here use request.LoginName.
            string strLoginName = string.Empty;
            DataRequest<WorkFacilityReportDDO> dataRequest = new DataRequest<WorkFacilityReportDDO>();
            OperatorFilterDef opFilter = new OperatorFilterDef();

            DataAccessor da = new DataAccessor();

            var cmdParam = request.Parameters.Where(c => c.Name == "userID").FirstOrDefault();
            if (cmdParam != null)
            {
                strLoginName = cmdParam.Value;
            }

            var locationDO = request.Parameters.Where(c => c.Name == "LocationID").FirstOrDefault();
            if (locationDO != null)
            {

                // Convert.ToInt32 throws on a non-numeric or out-of-range LocationID. A result of
                // -1 adds no facility filter, so the search is not narrowed by location.
                long LocationPKID = LocationMgr.GetFacilityPKID(Convert.ToInt32(locationDO.Value));

                if (LocationPKID != -1)
                {

                    FilterDO locationPKIDFilter = opFilter.FacilityLocPKID;
                    locationPKIDFilter.ItemValues = LocationPKID.ToString();
                    dataRequest.FilterList.Add(new List<BaseDO>() { locationPKIDFilter });

                }

            }
            var fdo = request.Parameters.Where(c => c.Name == "FilterDO").FirstOrDefault();
            if (fdo != null)
            {
                // FilterDO holds JSON that is deserialized into a filter config, and only its
                // CombFilters list is read.
                var filters = new JavaScriptSerializer().Deserialize<OperatorRecordFilterConfigDO>(fdo.Value);

                foreach (var filter in filters.CombFilters)
                {
                    if (filter.Name == "OperatorID")
                    {
                        // An empty OperatorID value adds no operator filter.
                        if (filter.ItemValues.Length > 0)
                        {
                            // Finds the operator whose Code equals the filter text.
                            // OverwriteChanges makes the query return store values over any cached
                            // entity values.
                            OperatorDO op = da.LoadQuery<OperatorDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(x => x.Code == filter.ItemValues).FirstOrDefault();
                            if (op != null)
                            {
                                FilterDO operatorPKIDFilter = opFilter.OperatorPKID;
                                // The report is filtered by the operator's internal ID, not by the
                                // code the user typed.
                                operatorPKIDFilter.ItemValues = op.ID.ToString();
                                dataRequest.FilterList.Add(new List<BaseDO>() { operatorPKIDFilter });
                            }
                        }
                        // Stops at the first OperatorID entry whether or not it added a filter, so
                        // later OperatorID entries are ignored.
                        break;
                    }
                }
            }

            dataRequest.LoginName = strLoginName;
            // Marks the search as a report request.
            dataRequest.IsReport = true;

            List<WorkFacilityReportDDO> workFacilityReportDDO;
            workFacilityReportDDO = da.Search<WorkFacilityReportDDO>(dataRequest);

            List<BaseDO> data = new List<BaseDO>();

            foreach (WorkFacilityReportDDO ddo in workFacilityReportDDO)
            {
                // Fills the text column from the UpdateTime value using the shared date formatter.
                ddo.UpdateDate = DateUtilities.ConvertToDateString(ddo.UpdateTime);
                // Wraps the code in angle brackets, so an OperatorID of "A17" is exported as
                // "<A17>".
                ddo.OperatorID = string.Format("<{0}>", ddo.OperatorID);

                // Replaces the stored IsHomefacility value with its runtime label text.
                ddo.IsHomefacility = LabelMgr.GetRuntimeLabel(ddo.IsHomefacility);

                data.Add(ddo);
            }


            return data;
        }

        /// <summary>
        /// Return the mapped column name to the 
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public override string MapExcelTemplateToDDOColumnName(string columnName)
        {
            // The indexer throws KeyNotFoundException for any label not added by
            // CreateExcelTemplate, and that includes every label when the template was never
            // created.
            string mappedColumn = ExcelTitletoDDOColMap[columnName];

            return mappedColumn;

        }
    }
}
