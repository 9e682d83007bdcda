using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;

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
    public class OperatorsCSVExportToExcel : ExcelUnicodeTabDelimitedPopulater
    {
        /// <summary>
        /// The four lists are filled only by CreateExcelTemplate, so the getters return empty lists
        /// until it has run, and a second call appends a duplicate set of columns.
        /// </summary>
        private List<string> columnHeaders = new List<string>();
        private List<string> columnTitles = new List<string>();
        private List<int> columnIsRequired = new List<int>();
        private List<string> columnMetadata = new List<string>();

        public OperatorsCSVExportToExcel()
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
        /// Creates a operator excel template.  Sets up the columns, column titles, isdataRequired, and metadata for operator information
        /// </summary>
        /// <param name="request"></param>
        public bool CreateExcelTemplate(RequestDO request)
        {
            //OperatorFirstName	OperatorLastName	OperatorMiddleName	Code	Email	WorkPhone	Manager	Location
            this.columnHeaders.Add("FirstName");
            // Headers, titles and required flags are matched by position, so an entry added here
            // needs its partner at the same index in the other two lists.
            this.columnHeaders.Add("LastName");
            this.columnHeaders.Add("MiddleName");
            this.columnHeaders.Add("Code");
            this.columnHeaders.Add("Email");
            this.columnHeaders.Add("WorkPhone");
            this.columnHeaders.Add("Manager");
            this.columnHeaders.Add("Location_Name");
            this.columnTitles.Add("Operator First Name");
            this.columnTitles.Add("Operator Last Name");
            this.columnTitles.Add("Operator Middle Name");
            this.columnTitles.Add("Code");
            this.columnTitles.Add("Email");
            this.columnTitles.Add("Work Phone");
            this.columnTitles.Add("Manager ID");
            this.columnTitles.Add("Home Location");
            // Required flags: 1 means the column must be filled, 0 means it is optional, one flag
            // per header in the same order.
            this.columnIsRequired.Add(1); //yes
            this.columnIsRequired.Add(1); //yes
            this.columnIsRequired.Add(0); //no
            this.columnIsRequired.Add(1); //yes
            this.columnIsRequired.Add(0); //no
            this.columnIsRequired.Add(0); //no
            this.columnIsRequired.Add(0); //no
            this.columnIsRequired.Add(1); //yes
            //Operator (OperatorDO)
            this.columnMetadata.Add("OperatorDO");
            //Operator (ExcelOperatorLoader)
            this.columnMetadata.Add("ExcelOperatorLoader");
            return true; //valid = true
        }

        /// <summary>
        /// Populate the operator information onto an excel template
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public override List<BaseDO> LoadData(RequestDO request)
        {
            // FirstOrDefault gives null when a parameter is absent, so .Value throws here;
            // LocationID must be present, userID, StartDate and EndDate may be absent.
            string locationPKID = request.Parameters.Where(c => c.Name == "LocationID").FirstOrDefault().Value;
            string strLoginName = request.Parameters.Where(c => c.Name == "userID").FirstOrDefault()?.Value;
            string startDate = request.Parameters.Where(c => c.Name == "StartDate").FirstOrDefault()?.Value;
            string endDate = request.Parameters.Where(c => c.Name == "EndDate").FirstOrDefault()?.Value;
            var filterDO = request.Parameters.Where(c => c.Name == "FilterDO").FirstOrDefault();
            // FilterDO is the only optional parameter and becomes an empty string when missing.
            var activeOnly = filterDO == null ? string.Empty : filterDO.Value;
            DataAccessor da = new DataAccessor();

            DataRequest<OperatorCertificationDDO> dataRequest = new DataRequest<OperatorCertificationDDO>();

            OperatorFilterDef opFilter = new OperatorFilterDef();

            // Only the location filter reaches the search; the login name comes from
            // request.LoginName, not from the userID parameter.
            FilterDO locationPKIDFilter = opFilter.LocationPKID;
            locationPKIDFilter.ItemValues = locationPKID.ToString();
            dataRequest.FilterList.Add(new List<BaseDO>() { locationPKIDFilter });
            dataRequest.LoginName = request.LoginName;
            List<OperatorCertificationDDO> ops = da.Search<OperatorCertificationDDO>(dataRequest);
            List<BaseDO> data = new List<BaseDO>();

            foreach (OperatorCertificationDDO op in ops)
                data.Add(op);

            return data;
        }

        /// <summary>
        /// Return the mapped column name to the 
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public override string MapExcelTemplateToDDOColumnName(string columnName)
        {
            string mappedColumn = columnName;

            // Template headers that differ from the record's property names are renamed here; any
            // other header is returned unchanged as the property name.
            if (columnName == "Code")
                mappedColumn = "OperatorID";
            else if (columnName == "Manager")
                mappedColumn = "ManagerID";
            else if (columnName == "Location_Name")
                mappedColumn = "Location";
            return mappedColumn;

        }
    }
}
