/*
 * Builds the column layout for a device export and loads the device rows that fill it.
 * CreateExcelTemplate must run first, because the header and metadata lists start empty and only
 * that method fills them. LoadData reads a LocationID parameter, searches for device records
 * filtered to that location, and returns them as base objects. MapExcelTemplateToDDOColumnName
 * then turns each header label into the property name read from those rows.
 */
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.DM.FileIODataMangement.ExcelExport
{
    /// <summary>
    /// This class is used by the export device and downloader command class
    /// This export columns, column titles and column metadata. 
    /// Furthermore, this populates the columns from the appropriate
    /// data (in this instance, devices' information)
    /// 
    /// This class is specifically used to create a inservice device report and export
    /// the devices information to the newly created excel template.
    /// </summary>
    public class DevicesCSVExportToExcel : ExcelCSVPopulater
    {
        /// <summary>
        /// Filled only by CreateExcelTemplate, and the order of entries is the column order. It
        /// starts empty, so the getters return nothing useful before that call.
        /// </summary>
        private List<string> columnHeaders = new List<string>();
        /// <summary>
        /// Neither titles nor required flags are ever added here, so GetColumnTitles and
        /// GetColumnIsRequired always return empty lists.
        /// </summary>
        private List<string> columnTitles = new List<string>();
        private List<int> columnIsRequired = new List<int>();
        private List<string> columnMetadata = new List<string>();

        public DevicesCSVExportToExcel()
        {
        }

        public override List<string> GetColumnHeaders()
        {
            // Returns the field's own list object, so anything a caller adds to it changes this
            // exporter's template.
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
        /// Creates the device excel template to populate devices data
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public bool CreateExcelTemplate(RequestDO request)
        {
            // Each call appends again, so calling CreateExcelTemplate twice gives every header
            // twice.
            this.columnHeaders.Add(FileIOLabelConstants.DeviceModel_Name);
            this.columnHeaders.Add(FileIOLabelConstants.Name);
            this.columnHeaders.Add(FileIOLabelConstants.SerialID);
            this.columnHeaders.Add(FileIOLabelConstants.IPAddress);
            this.columnHeaders.Add(FileIOLabelConstants.Location_Name);
            //Devices (DeviceDO)
            this.columnMetadata.Add("DeviceDO");
            // No check can fail here, so the result is always true.
            return true; //valid = true
        }

        /// <summary>
        /// Populate the device information of the excel template
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public override List<BaseDO> LoadData(RequestDO request)
        {
            // Stays empty when the request has no LocationID parameter, and the location filter
            // then carries an empty string.
            string locationPKID = string.Empty;
            var locationDO = request.Parameters.Where(c => c.Name == "LocationID").FirstOrDefault();
            if (locationDO != null)
            {
                locationPKID = locationDO.Value;
            }
            string facilityName = string.Empty;
            var fdo = request.Parameters.Where(c => c.Name == "userID").FirstOrDefault();
            if(fdo != null)
            {
                string s = fdo.Value;
            }
            string departmentName = string.Empty;
            var dfdo = request.Parameters.Where(c => c.Name == "StartDate").FirstOrDefault();
            if (dfdo != null)
            {
                var a = dfdo.Value;
            }
           
            string startDate = string.Empty;
            var sfdo = request.Parameters.Where(c => c.Name == "EndDate").FirstOrDefault();
            if (sfdo != null)
            {
                var b = sfdo.Value;
            }
            string endDate = string.Empty;
            var filterOjb = request.Parameters.Where(c => c.Name == "FilterDO").FirstOrDefault();
            if (filterOjb != null)
            {
                var c = filterOjb.Value;
            }
          
            DataAccessor da = new DataAccessor();

            DataRequest<DeviceAndDownloaderDDO> dataRequest = new DataRequest<DeviceAndDownloaderDDO>();

            DeviceFilterDef deviceFilter = new DeviceFilterDef();

            // Takes the location filter object from a new DeviceFilterDef, sets its value, and
            // adds it to FilterList as its own single-item group.
            FilterDO locationPKIDFilter = deviceFilter.LocationPKID;
            locationPKIDFilter.ItemValues = locationPKID.ToString();
            dataRequest.FilterList.Add(new List<BaseDO>() { locationPKIDFilter });
            // The search runs under the request's login name.
            dataRequest.LoginName = request.LoginName;
            List<DeviceAndDownloaderDDO> dataDO = da.Search<DeviceAndDownloaderDDO>(dataRequest);
            List<BaseDO> data = new List<BaseDO>();
            // The loop variable casts each search result to DeviceDDO, so any element that is not
            // a DeviceDDO throws InvalidCastException here.
            foreach (DeviceDDO dto in dataDO)
            {
                // Only the exact text "Unassigned" is swapped for the label constant; any other
                // location passes through unchanged.
                dto.DeviceLocation = dto.DeviceLocation == "Unassigned" ? CommonLabelConstants.Unassigned : dto.DeviceLocation;
                data.Add(dto);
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
            // Any label that matches none of the five headers is returned unchanged, and the Name
            // and SerialID headers come back with the same property names.
            string mappedColumn = columnName;
            if (columnName == FileIOLabelConstants.DeviceModel_Name)
            {
                mappedColumn = "ModelName";
            }
            else if (columnName == FileIOLabelConstants.Location_Name)
            {
                mappedColumn = "DeviceLocation";
            }
            else if (columnName == FileIOLabelConstants.IPAddress)
            {
                // The IPAddress column is filled from the ComputerName property, not from a
                // property named for the address.
                mappedColumn = "ComputerName";
            }
            else if (columnName == FileIOLabelConstants.Name)
            {
                mappedColumn = "Name";
            }
            else if (columnName == FileIOLabelConstants.SerialID)
            {
                mappedColumn = "SerialID";
            }

            return mappedColumn;
        }
    }
}
