/*
 * Builds the rows of the device list report from a list of user filters. GetDevicesList reads
 * location and user from the filters and loads the user's saved device-list filter configuration.
 * It fills the matching combo filters with the user's values and searches with them plus a
 * location filter. DDOs2DTOs and DDO2DTO map each device found, and DDO2DTO also looks up the
 * device's location to build a path up to two levels above it. With no results, a single
 * header-only DTO is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.WebReports
{
	public class DevicesList
	{
		public static List<DeviceDTO> GetDevicesList(List<FilterDO> filters)
		{
			DataAccessor objAccessor = new DataAccessor();
			List<DeviceDDO> records = new List<DeviceDDO>();
			DataRequest<DeviceDDO> dataRequest = new DataRequest<DeviceDDO>();

			string userID = null;
			Int64? locationId = null;
			string location = null;
			List<string> list = null;

			// Keys are matched upper-cased, and a repeated key keeps its last value. A non-numeric
			// LocationID makes Convert.ToInt64 throw.
			foreach (FilterDO filter in filters)
			{
				 if (filter.Name.ToUpper() == "LocationID".ToUpper())
				{
					locationId = Convert.ToInt64(filter.ItemValues);
				}
				 else if (filter.Name.ToUpper() == "UserID".ToUpper())
				{
					userID = filter.ItemValues;
				}
			}

			// Entries 0 to 4 of this list are read below, so a non-empty list needs at least five
			// entries.
			list = CommonLogicMgr.GetOrganizationContactInfoList();
			location = CommonLogicMgr.BuildLocationHierarchy(locationId);
			IFilterMgr filterManager = new FilterMgr();
			DeviceRecordFilterConfigDO filterConfigDO = filterManager.LoadFilterConfig<DeviceRecordFilterConfigDO>(userID, FilterMgr.FilterFunctonType.DeviceList.ToString(), false);
			String ComboFilterLegend = "";
			//get default filters
			foreach (FilterDO filter in filterConfigDO.CombFilters)
			{
				// assign the value selected by user.
				foreach (FilterDO item in filters)
				{
					// Case-sensitive match against the user's filters. Each match adds the config
					// filter to the request and appends its text to the legend.
					if (filter.Name == item.Name)
					{
						// user has selected values
						filter.ItemValues = item.ItemValues;
						dataRequest.FilterList.Add(new List<BaseDO> { filter });
						ComboFilterLegend += FilterMgr.BuildFilterLegend(filter);
					}
				}
			}
			if (ComboFilterLegend != "")
			{
				ComboFilterLegend = FilterLabelConstant.FilterApplied_Label + " " + ComboFilterLegend;
			}

			DeviceFilterDef locationFilter = new DeviceFilterDef();
			FilterDO locationFilterDO = locationFilter.LocationPKID;
			// No date range and no IsReport flag are set for this report, unlike DataLog.
			locationFilterDO.ItemValues = locationId.ToString();
			dataRequest.FilterList.Add(new List<BaseDO> { locationFilterDO });
			dataRequest.LoginName = userID;
			records = objAccessor.Search<DeviceDDO>(dataRequest);
			List<DeviceDTO> dtoList = new List<DeviceDTO>();
			if (records != null && records.Count > 0)
			{
				dtoList = DDOs2DTOs(records, location, ComboFilterLegend, list, userID, records.Count);
			}
			else if (dtoList.Count == 0)
			{
				// Runs whenever the search returns null or nothing. The row holds only header
				// fields: contact details, creation time, location, filter legend and creator.
				DeviceDTO report = new DeviceDTO();
				if (list != null && list.Count > 0)
				{
					report.CompanyName = StringUtilities.FormatEmptyStringWithDash(list[0]);
					report.Address = StringUtilities.FormatEmptyStringWithDash(list[1]); ;
					report.Phone = StringUtilities.FormatEmptyStringWithDash(list[2]);
					report.Fax = StringUtilities.FormatEmptyStringWithDash(list[3]);
					report.WebAddress = StringUtilities.FormatEmptyStringWithDash(list[4]);
				}
				report.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
				report.Location = StringUtilities.FormatEmptyStringWithDash(location);
				report.ComboFilter = StringUtilities.FormatNullStringWithEmpty(ComboFilterLegend);
				report.CreatedBY = StringUtilities.FormatEmptyStringWithDash(userID);
				dtoList.Add(report);
			}
			return dtoList;
		}

		/// <summary>
		/// Every row gets the same TotalRecords, which is the count of all records found. Null
		/// records give an empty list.
		/// </summary>
		public static List<DeviceDTO> DDOs2DTOs(List<DeviceDDO> records, string LocationName, string ComboFilterLegend, List<string> InfoList, String userId, long TotalRecords)
		{
			List<DeviceDTO> dtoList = new List<DeviceDTO>();
			if (records != null)
			{
				foreach (DeviceDDO record in records)
				{
					DeviceDTO report = DDO2DTO(record, LocationName, ComboFilterLegend, InfoList, userId, TotalRecords);
					dtoList.Add(report);
				}
			}
			return dtoList;
		}

		/// <summary>
		/// A null record returns an empty DTO. Otherwise one location query against the data store
		/// runs for each record mapped.
		/// </summary>
		public static DeviceDTO DDO2DTO(DeviceDDO record, string LocationName, string ComboFilterLegend, List<string> InfoList, String userId, long TotalRecords)
		{
			DeviceDTO report = new DeviceDTO();
			if (record != null)
			{	
				report.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
				report.Location = StringUtilities.FormatEmptyStringWithDash(LocationName);
				report.ComboFilter = StringUtilities.FormatNullStringWithEmpty(ComboFilterLegend);
				report.DeviceName = StringUtilities.FormatEmptyStringWithDash(record.Name);
				report.DeviceModelName = StringUtilities.FormatEmptyStringWithDash(record.ModelName);
				report.DeviceSerialNo = StringUtilities.FormatEmptyStringWithDash(record.SerialID);
				report.TestCount = StringUtilities.FormatEmptyStringWithDash(record.TestCount.ToString());
				// Shows "-" when CreateTime is null, and the converted creation time otherwise.
				report.InServiceTime = StringUtilities.FormatEmptyStringWithDash(record.CreateTime != null ? DateUtilities.ConvertToDateTimeString(record.CreateTime) : "-");
				// Alert is not dash-formatted, unlike most fields, and Lockout is always the NA
				// label.
				report.Alert = LabelMgr.GetRuntimeLabel(record.alert);
				report.Lockout = CommonLabelConstants.NA;
				report.TotalRecords = StringUtilities.FormatEmptyStringWithDash(TotalRecords.ToString());
				report.CreatedBY = StringUtilities.FormatEmptyStringWithDash(userId);
				// OverwriteChanges makes Entity Framework refresh tracked LocationDO entities from
				// the store. The first location whose ID equals the record's LocationPKID is used,
				// or null if none matches.
				LocationDO locationTemp = DataAccessor.GetInstance().LoadQuery<LocationDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.ID == record.LocationPKID).FirstOrDefault();
				string location = string.Empty;
				// The path starts with the device's own location, then the parent and grandparent
				// display names are prepended. For example, with display names Lab, Ward and Site
				// it becomes Site/Ward/Lab. Levels above the grandparent are dropped, and a
				// missing LocationDO leaves just the device location.
				location = CommonLabelConstants.OutputLocationDisplay(record.DeviceLocation);
				if (locationTemp != null)
				{
					if (locationTemp.LocationParent != null)
					{	
						location = CommonLabelConstants.OutputLocationDisplay(locationTemp.LocationParent.Name) + "/" + location;
					}
					if (locationTemp.LocationParent != null && locationTemp.LocationParent.LocationParent != null)
					{	
						location = CommonLabelConstants.OutputLocationDisplay(locationTemp.LocationParent.LocationParent.Name) + "/" + location;
					}
				}
				report.DeviceLocation = StringUtilities.FormatEmptyStringWithDash(location);
			// InfoList needs at least five entries when it is non-empty.
			if (InfoList != null && InfoList.Count > 0)
				{
				  report.CompanyName=StringUtilities.FormatEmptyStringWithDash(InfoList[0]);
				  report.Address=StringUtilities.FormatEmptyStringWithDash(InfoList[1]);
				  report.Phone=StringUtilities.FormatEmptyStringWithDash(InfoList[2]);
				  report.Fax=StringUtilities.FormatEmptyStringWithDash(InfoList[3]);
				  report.WebAddress=StringUtilities.FormatEmptyStringWithDash(InfoList[4]);
				}
			}
			return report;
		}

	}
}
