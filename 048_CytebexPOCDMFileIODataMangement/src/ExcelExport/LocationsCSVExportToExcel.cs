using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.DM.FileIODataMangement.ExcelExport
{
    /// <summary>
    /// This class is used by the export location command class
    /// This export columns, column titles and column metadata. 
    /// Furthermore, this populates the columns from the appropriate
    /// data (in this instance, locations' information)
    /// 
    /// This class is specifically used to create a inservice location report and export
    /// the locations information to the newly created excel template.
    /// </summary>
    public class LocationsCSVExportToExcel : ExcelCSVPopulater
    {
        /// <summary>
        /// These lists are empty until CreateExcelTemplate runs, and each call appends to them
        /// again.
        /// </summary>
        private List<string> columnHeaders = new List<string>();
        private List<string> columnTitles = new List<string>();
        private List<int> columnIsRequired = new List<int>();
        private List<string> columnMetadata = new List<string>();

        public LocationsCSVExportToExcel()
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
        /// Creates the location excel template to populate locaations deivce data
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public bool CreateExcelTemplate(RequestDO request)
        {
            // Only headers and metadata are set, so the titles and required-flag lists stay empty
            // for this export.
            this.columnHeaders.Add(FileIOLabelConstants.Facility);
            this.columnHeaders.Add(FileIOLabelConstants.Department);
            this.columnHeaders.Add(FileIOLabelConstants.Location);
            //Locations (LocationDO)
            this.columnMetadata.Add("LocationDO");
            return true; //valid = true
        }

        /// <summary>
        /// Populate the location information of the excel template
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public override List<BaseDO> LoadData(RequestDO request)
        {
            DataAccessor da = new DataAccessor();
            LocationMgr locMgr = new LocationMgr();
            List<LocationFlatDTO> locationData = null;
            long locationPKID = 0;
            // Parameters are read by position: index 2 must hold the location key and index 3 the
            // login name, and fewer than four parameters throws. A non-numeric value at index 2
            // throws in Convert.ToInt64.
            locationPKID = Convert.ToInt64(request.Parameters[2].Value);
            string strLoginName = request.Parameters[3].Value;
            // Only active locations without children are exported, ordered by facility name and
            // then department name.
            locationData = (from c in locMgr.LoadLocationFlatView(strLoginName, locationPKID, true) where c.Active == true && c.HasChild == false orderby c.FacilityName, c.DeptName select c).ToList();

            List<BaseDO> data = new List<BaseDO>();

            foreach (LocationFlatDTO dto in locationData)
                data.Add(dto);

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
            // The three location headers map to the flat view's FacilityName, DeptName and
            // AreaName; any other header passes through unchanged.
            if (columnName == FileIOLabelConstants.Facility)
            {
                mappedColumn = "FacilityName";
            }
            else if (columnName == FileIOLabelConstants.Department)
            {
                mappedColumn = "DeptName";
            }
            else if (columnName == FileIOLabelConstants.Location)
            {
                mappedColumn = "AreaName";
            }
            return mappedColumn;
        }
    }
}
