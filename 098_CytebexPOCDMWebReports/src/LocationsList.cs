/*
 * Builds the rows for a locations report. The handler passes the report filters to
 * GetLocationsList, which reads the location and user filters and loads that user's flat location
 * view under the chosen location. It keeps active leaf locations sorted by facility and then
 * department, and maps each one through DDO2DTO into a row. Every row also carries the same
 * contact info, hierarchy text, creation time, user and row total. When no location qualifies, one
 * row with only those shared fields is returned.
 */
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.DM.WebReports
{
    // Handler for DevExpress Custom Data Source
    public class LocationReportDSHandler : IReportDSHandler
    {
        /// <summary>
        /// Hands the filter list to GetLocationsList and returns the row list as the report's data
        /// source object.
        /// </summary>
        public object GetDataSource(List<FilterDO> filters)
        {
            return LocationsList.GetLocationsList(filters);
        }
    }

    // list and DTO
    public class LocationsList
    {
        public static List<LocationsDTO> GetLocationsList(List<FilterDO> filters)
     
        {     
            string userId = null;
            long? LocationID = null;
            long lGlobalParentPKID = 0;
            string GlobalLocationName = null;
            List<String> InfoList = null;

            foreach (FilterDO criteria in filters)
            {
                // Filter names are compared case-insensitively by upper-casing both sides.
                // Unrecognized names are ignored, and a repeated name overwrites the earlier
                // value.
                if (criteria.Name.ToUpper() == "LocationID".ToUpper())
                {
                    LocationID = Convert.ToInt64(criteria.ItemValues);
                }
                else if (criteria.Name.ToUpper() == "UserID".ToUpper())
                {
                    userId = criteria.ItemValues;
                }
            }
            InfoList = CommonLogicMgr.GetOrganizationContactInfoList();
            // Contact info and hierarchy text are fetched once per report and copied into every
            // row. BuildLocationHierarchy receives LocationID even when no location filter was
            // given.
            GlobalLocationName = CommonLogicMgr.BuildLocationHierarchy(LocationID);
            if (LocationID != null)
            {
                // With no LocationID filter, the parent key stays 0, and LoadLocationFlatView is
                // called with 0.
                lGlobalParentPKID = (long)LocationID;
            }


            List<LocationsDTO> recordlist = new List<LocationsDTO>();

            LocationMgr context = new LocationMgr();
            {
                var locFlatView = context.LoadLocationFlatView(userId, lGlobalParentPKID, false);
                // Only active rows without children are kept. The size of this list becomes
                // TotalRecords on every row; with 3 qualifying locations, each row gets "3".
                var recordsCount = locFlatView.Where(c => ((c.Active) && (!c.HasChild))).OrderBy(c => c.FacilityName).ThenBy(c => c.DeptName).ToList();
                List<LocationsDTO> dtolist = new List<LocationsDTO>();

                if (recordsCount != null && recordsCount.Count()>0)
                { 
                    foreach (LocationFlatDTO record in recordsCount)
                    {
                        dtolist.Add(DDO2DTO(record, GlobalLocationName, InfoList, userId, recordsCount.Count()));
                    }
                }
                else if (dtolist.Count==0)
                {
                    LocationsDTO output= new LocationsDTO();
                    // The guard checks only that the list is non-empty, yet indexes 0 through 4
                    // are read, so at least five entries are expected.
                    if (InfoList!=null && InfoList.Count > 0)
                    {
                        output.CompanyName = StringUtilities.FormatEmptyStringWithDash(InfoList[0]);
                        output.Address = StringUtilities.FormatEmptyStringWithDash(InfoList[1]);
                        output.Phone = StringUtilities.FormatEmptyStringWithDash(InfoList[2]);
                        output.Fax = StringUtilities.FormatEmptyStringWithDash(InfoList[3]);
                        output.WebAddress = StringUtilities.FormatEmptyStringWithDash(InfoList[4]);
                    }
                    output.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
                    output.Location = StringUtilities.FormatEmptyStringWithDash(GlobalLocationName);
                    output.CreatedBY = StringUtilities.FormatEmptyStringWithDash(userId);

                    dtolist.Add(output);
                }
                
                return dtolist;
            }
        }

        /// <summary>
        /// Maps one flat location record plus the shared values into a row. The facility name
        /// passes through OutputLocationDisplay before formatting. A null record returns a DTO with
        /// no fields set.
        /// </summary>
        public static LocationsDTO DDO2DTO(LocationFlatDTO record, string LocationName, List<String> InfoList, string userId, long TotalRecords)
        {
            LocationsDTO retVal = new LocationsDTO();
            if (record != null)
            {
                if (InfoList != null && InfoList.Count>0)
                {
                    retVal.CompanyName = StringUtilities.FormatEmptyStringWithDash(InfoList[0]);
                    retVal.Address = StringUtilities.FormatEmptyStringWithDash(InfoList[1]);
                    retVal.Phone = StringUtilities.FormatEmptyStringWithDash(InfoList[2]);
                    retVal.Fax = StringUtilities.FormatEmptyStringWithDash(InfoList[3]);
                    retVal.WebAddress = StringUtilities.FormatEmptyStringWithDash(InfoList[4]);
                }
                // Each row takes DateTime.Now on its own, so rows built a moment apart can show
                // different creation times.
                retVal.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
                retVal.Location = StringUtilities.FormatEmptyStringWithDash(LocationName);
                retVal.Facility = StringUtilities.FormatEmptyStringWithDash(CommonLabelConstants.OutputLocationDisplay(record.FacilityName));
                retVal.Department = StringUtilities.FormatEmptyStringWithDash(record.DeptName);
                retVal.Ward = StringUtilities.FormatEmptyStringWithDash(record.AreaName);
                retVal.TotalRecords = StringUtilities.FormatEmptyStringWithDash(TotalRecords.ToString());
                retVal.CreatedBY = StringUtilities.FormatEmptyStringWithDash(userId);
            }
            return retVal;
        }
    }
}
