/*
 * Supplies operator competency criteria to the CSV writer in ExcelCSVPopulater.
 * CreateExcelTemplate fills the header and metadata lists that the base class reads through the
 * Get overrides, so it has to run before ExcelPopulate; otherwise the header and metadata lines
 * come out empty. LoadData searches the criteria export rows for one location and returns them
 * sorted by OperatorID, with each ID wrapped in angle brackets. MapExcelTemplateToDDOColumnName
 * points the DeviceModel and SubCategory columns at their description properties.
 */
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using POCDM = Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Common.DataProvider;


namespace Cytebex.POC.DM.FileIODataMangement.ExcelExport
{
    public class CompetencyCSVExportToExcel : ExcelCSVPopulater
    {
        /// <summary>
        /// These lists start empty. Within this class only headers and metadata are ever filled, by
        /// CreateExcelTemplate; titles and required flags stay empty.
        /// </summary>
        List<string> columnHeaders = new List<string>();
        List<string> columnTitles = new List<string>();
        List<int> columnIsRequired = new List<int>();
        List<string> columnMetadata = new List<string>();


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
        /// Each call appends, so calling it twice lists the 11 headers twice. It always returns
        /// true.
        /// </summary>
        public bool CreateExcelTemplate(RequestDO request)
        {
            columnHeaders.Add("OperatorID");
            columnHeaders.Add("FirstName");
            columnHeaders.Add("LastName");
            columnHeaders.Add("DeviceModel");
            columnHeaders.Add("SubCategory");
            columnHeaders.Add("EventCode");
            columnHeaders.Add("EventDate");
            columnHeaders.Add("Revision");
            columnHeaders.Add("Status");
            columnHeaders.Add("Comment");
            columnHeaders.Add("CreatorID");

            // This single value becomes the first line of the CSV. Because it is not
            // "MeterConfigurationProfileReport", ExcelPopulate takes the LoadData path.
            columnMetadata.Add("Operator Competency Criteria");

            return true;
        }

        public override List<BaseDO> LoadData(RequestDO request)
        {
            // LocationID must be present, or FirstOrDefault returns null and reading Value throws;
            // userID, StartDate and EndDate, which the search does not use, may be missing.
            var facilityId = request.Parameters.Where(c => c.Name == "LocationID").FirstOrDefault().Value;
            var loginName = request.Parameters.Where(c => c.Name == "userID").FirstOrDefault()?.Value; ///loginName
            var startDate = request.Parameters.Where(c => c.Name == "StartDate").FirstOrDefault()?.Value; //StartDate
            var endDate = request.Parameters.Where(c => c.Name == "EndDate").FirstOrDefault()?.Value; //EndDate
            var filterDO = request.Parameters.Where(c => c.Name == "FilterDO").FirstOrDefault();
            var text = filterDO != null ? filterDO.Value : "";


            DataAccessor accessor = new DataAccessor();
            DataRequest<OCMOprCmpCriteriaExportDDO> locationDataRequest = new DataRequest<OCMOprCmpCriteriaExportDDO>();
            CertificationFilterDef filterDef = new CertificationFilterDef();
            // Location is the only filter applied to the search; the location value is placed in
            // the filter's ItemValues.
            FilterDO facilityIdFilter = filterDef.LocationPKID;                    
            facilityIdFilter.ItemValues = facilityId.ToString();
            locationDataRequest.FilterList.Add(new List<BaseDO> { facilityIdFilter }); 
            locationDataRequest.LoginName = request.LoginName;
            List<OCMOprCmpCriteriaExportDDO> resultObjTstList = accessor.Search<OCMOprCmpCriteriaExportDDO>(locationDataRequest);
            List<BaseDO> retObjTstList = new List<BaseDO>();

            // Rows are sorted on the raw OperatorID and then changed in place, so "1234" is
            // exported as "<1234>".
            foreach (var obj in resultObjTstList.OrderBy(x => x.OperatorID))
            {
                obj.OperatorID = string.Format("<{0}>", obj.OperatorID);
                retObjTstList.Add(obj);
            }

            return retObjTstList;
        }

        /// <summary>
        /// Names other than the two listed come back unchanged. GetColumnValue applies this mapping
        /// before it looks up the property.
        /// </summary>
        public override string MapExcelTemplateToDDOColumnName(string columnName)
        {
            string newColumnName = columnName;
            if (columnName == "DeviceModel")
            {
                newColumnName = "DeviceModelDescription";
            }
            if (columnName == "SubCategory")
            {
                newColumnName = "SubCategoryDescription";
            }
            return newColumnName;
        }

    }
}
