/*
 * Builds the certificate export for the Excel and CSV populater base class. CreateExcelTemplate
 * appends fourteen column headers and one metadata entry to the field lists, which the four
 * getters then hand back. LoadData fetches certificate export rows for one location, reformats
 * them and returns them as base objects. MapExcelTemplateToDDOColumnName turns header text back
 * into row property names. The lists start empty, so the getters return nothing until
 * CreateExcelTemplate has run, and calling it twice appends every header again; titles and
 * required flags are never filled here.
 */
namespace Cytebex.POC.DM.FileIODataMangement.ExcelExport
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;


    using Cytebex.POC.Common.DataProvider;
    using Cytebex.POC.DM.Framework;
    using Cytebex.POC.DM.Utilities;
    using Cytebex.POC.Framework;
    using Cytebex.POC.DM.TemplateService;
    public class CertificatesCSVExportToExcel : ExcelCSVPopulater
    {
        /// <summary>
        /// Header order sets column order, and each entry must be text that
        /// MapExcelTemplateToDDOColumnName can resolve to a row property.
        /// </summary>
        private List<string> columnHeaders = new List<string>();

        private List<string> columnTitles = new List<string>();

        private List<int> columnIsRequired = new List<int>();

        private List<string> columnMetadata = new List<string>();

        public override List<string> GetColumnHeaders() { return this.columnHeaders; }

        public override List<string> GetColumnTitles() { return this.columnTitles; }

        public override List<int> GetColumnIsRequired() { return this.columnIsRequired; }

        public override List<string> GetColumnMetadata() { return this.columnMetadata; }

        /// <summary>
        /// Ignores request, only appends to the field lists, and always returns true.
        /// </summary>
        public bool CreateExcelTemplate(RequestDO request)
        {
            this.columnHeaders.Add(FileIOLabelConstants.FirstName);
            this.columnHeaders.Add(FileIOLabelConstants.MiddleName);
            this.columnHeaders.Add(FileIOLabelConstants.LastName);
            this.columnHeaders.Add(FileIOLabelConstants.HomeDepartment);
            this.columnHeaders.Add(FileIOLabelConstants.OperatorID);
            this.columnHeaders.Add(FileIOLabelConstants.MgrOperatorID);
            this.columnHeaders.Add(FileIOLabelConstants.Email);
            this.columnHeaders.Add(FileIOLabelConstants.IsManager + " (" + FileIOLabelConstants.TrueFalseExpTitle + ")");
            this.columnHeaders.Add(FileIOLabelConstants.WorkPhone);
            this.columnHeaders.Add(FileIOLabelConstants.DeviceModel);
            this.columnHeaders.Add(FileIOLabelConstants.InitialCertDateFormatted);
            this.columnHeaders.Add(FileIOLabelConstants.StartDateFormatted);
            this.columnHeaders.Add(FileIOLabelConstants.ExpirationDateFormatted);
            this.columnHeaders.Add(FileIOLabelConstants.Active + " (" + FileIOLabelConstants.TrueFalseExpTitle + ")");
            // Only one metadata entry is added, whatever the number of columns.
            this.columnMetadata.Add("CertificationDO"); 
            return true;
        }

        /// <summary>
        /// This method loads the certificate export DDO list 
        /// </summary>
        /// <param name="request"></param>
        /// <returns>List of base DOs</returns>
        public override List<BaseDO> LoadData(RequestDO request)
        {
            // FirstOrDefault returns null when a parameter is missing, so reading Value then
            // throws; LocationID must be present, userID, StartDate and EndDate may be missing.
            object locationPKID = request.Parameters.Where(c => c.Name == "LocationID").FirstOrDefault().Value;
            object userID = request.Parameters.Where(c => c.Name == "userID").FirstOrDefault()?.Value;
            object startDate = request.Parameters.Where(c => c.Name == "StartDate").FirstOrDefault()?.Value;
            object endDate = request.Parameters.Where(c => c.Name == "EndDate").FirstOrDefault()?.Value;
            object downloadFilterObj = request.Parameters.Where(c => c.Name == "FilterDO").FirstOrDefault();
            if (downloadFilterObj != null)
            {
                CommandParameterDO commandParameterDO = downloadFilterObj as CommandParameterDO;
                object downloadFilter = commandParameterDO.Value;
            }

            DataAccessor dataAccessor = new DataAccessor();
            DataRequest<CertificateExportDDO> dataRequestLocationHierarchies = new DataRequest<CertificateExportDDO>();
            CertificationFilterDef certificationFilterDef = new CertificationFilterDef();

            // The location filter comes from a new filter definition, and its ItemValues is the
            // location parameter's ToString text.
            FilterDO LocationFilterDO = certificationFilterDef.LocationPKID;
            LocationFilterDO.ItemValues = locationPKID.ToString();

            // FilterList gets one inner list holding only the location filter, so the search is
            // narrowed by location alone.
            dataRequestLocationHierarchies.FilterList.Add(new List<BaseDO> { LocationFilterDO });
            dataRequestLocationHierarchies.LoginName = request.LoginName;
            List<CertificateExportDDO> newCertificatesGetByNamesResultList = dataAccessor.Search<CertificateExportDDO>(dataRequestLocationHierarchies);
           

            List<BaseDO> BaseDOListToReturn = new List<BaseDO>();
            // Rows come out in ascending MgrOperatorID order; OrderBy is stable, so rows with the
            // same manager keep the order the search returned them in.
            foreach (CertificateExportDDO cert in newCertificatesGetByNamesResultList.OrderBy(x => x.MgrOperatorID))
            { 
                cert.InitialCertDateFormated = DateUtilities.ConvertToDateString(cert.OriginalCertDate);
                // A "-" from the date conversion is swapped for an empty string so the cell stays
                // blank; the same rule applies to the start and expiration dates below.
                if (cert.InitialCertDateFormated == "-")
                {
                    cert.InitialCertDateFormated = string.Empty;
                }
                cert.StartDateFormated = DateUtilities.ConvertToDateString(cert.StartDate);
                if (cert.StartDateFormated == "-")
                {
                    cert.StartDateFormated = string.Empty;
                }
                cert.ExpirationDateFormated = DateUtilities.ConvertToDateString(cert.ExpirationDate);
                if (cert.ExpirationDateFormated == "-")
                {
                    cert.ExpirationDateFormated = string.Empty;
                }

                // "Y" in either case becomes "1" and any other value becomes "0"; a null Active
                // throws at ToUpper.
                if (cert.Active.ToUpper() == "Y")
                    cert.Active = "1";
                else
                    cert.Active = "0";

                // Only the exact text "Unassigned" is replaced by the shared label constant; other
                // locations pass through unchanged.
                cert.HomeLocation = cert.HomeLocation == "Unassigned" ? CommonLabelConstants.Unassigned : cert.HomeLocation;

                // Wraps the ID in angle brackets, for example 1234 becomes "<1234>".
                cert.OperatorID = "<" + cert.OperatorID + ">";

                // The manager ID is only wrapped when it is non-empty, so an empty value stays
                // blank instead of becoming "<>"; a null value throws here.
                if (cert.MgrOperatorID.Length > 0)
                    cert.MgrOperatorID = "<" + cert.MgrOperatorID + ">";

                BaseDOListToReturn.Add(cert);
            }

            return BaseDOListToReturn;
        }

        /// <summary>
        /// Starts from the input, so a header that matches nothing comes back unchanged. The first
        /// checks are independent ifs, so a later match wins. The final group is an else-if chain,
        /// so only its first match applies.
        /// </summary>
        public override string MapExcelTemplateToDDOColumnName(string columnName)
        {
            string ddoColumnName = columnName;

            if (columnName == FileIOLabelConstants.FirstName)
                ddoColumnName = "FirstName";

            if (columnName == FileIOLabelConstants.MiddleName)
                ddoColumnName = "MiddleName";

            if (columnName == FileIOLabelConstants.LastName)
                ddoColumnName = "LastName";

            if (columnName == FileIOLabelConstants.OperatorID)
                ddoColumnName = "OperatorID";

            if (columnName == FileIOLabelConstants.Email)
                ddoColumnName = "Email";

            if (columnName.Contains(FileIOLabelConstants.IsManager))
                ddoColumnName = "IsManager";

            if (columnName == FileIOLabelConstants.WorkPhone)
                ddoColumnName = "WorkPhone";

            if (columnName == FileIOLabelConstants.MgrOperatorID)
                ddoColumnName = "MgrOperatorID";

            if (columnName == FileIOLabelConstants.HomeDepartment)
                ddoColumnName = "HomeLocation";


            // InitialCertDate maps to the raw OriginalCertDate, while its formatted header maps to
            // the formatted string property set in LoadData.
            if (columnName == FileIOLabelConstants.DeviceModel)
                ddoColumnName = "DeviceModelName";
            else if (columnName == FileIOLabelConstants.InitialCertDate)
                ddoColumnName = "OriginalCertDate";
            else if (columnName == FileIOLabelConstants.InitialCertDateFormatted)
                ddoColumnName = "InitialCertDateFormated";
            else if (columnName == FileIOLabelConstants.StartDateFormatted)
                ddoColumnName = "StartDateFormated";
            else if (columnName == FileIOLabelConstants.ExpirationDateFormatted)
                ddoColumnName = "ExpirationDateFormated";
            else if (columnName.Contains(FileIOLabelConstants.Active))
                ddoColumnName = "Active";

            return ddoColumnName;
        }


    }
}
