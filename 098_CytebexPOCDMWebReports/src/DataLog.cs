/*
 * Builds the rows of the data log report from a list of user filters. GetDataLogList reads
 * location, date range and user from the filters and loads the user's saved filter configuration.
 * It copies matching user values into that configuration and sends all the filters to
 * DataAccessor.Search. DDOs2DTOs and DDO2DTO turn each record found into a DataLogDTO that carries
 * the same header fields. When nothing is found, a single DTO holding only header fields is
 * returned, so callers get at least one row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.WebReports
{
	public class DataLog
	{
		/// <summary>
		/// Returns one DTO per matching record, or one header-only DTO when the search yields null
		/// or no records. The filters are read twice: once for the fixed keys and once to match the
		/// configured combo filters.
		/// </summary>
		public static List<DataLogDTO> GetDataLogList(List<FilterDO> filters)
		{
			DataAccessor objAccessor = new DataAccessor();
			List<DataLogTestRecordDDO> records = new List<DataLogTestRecordDDO>();
			DataRequest<DataLogTestRecordDDO> dataRequest = new DataRequest<DataLogTestRecordDDO>();

			string userID = null;
			Int64? locationId = null;
			string location = null;

			// Both dates default to the current time when the filters carry no StartDate or
			// EndDate entry.
			DateTime startDate = DateTime.Now;
			DateTime endDate = DateTime.Now;

			List<string> list = null;

			foreach (FilterDO filter in filters)
			{
				// Names are compared upper-cased, so "locationid" also matches. If a name appears
				// twice, the later value wins.
				if (filter.Name.ToUpper() == "LocationID".ToUpper())
				{
					// A non-numeric value throws here, while a null string converts to 0.
					locationId = Convert.ToInt64(filter.ItemValues);
				}
				else if (filter.Name.ToUpper() == "StartDate".ToUpper())
				{
					startDate = DateUtilities.ConvertToDateTime(filter.ItemValues, "00:00");
				}
				else if (filter.Name.ToUpper() == "EndDate".ToUpper())
				{
					endDate = DateUtilities.ConvertToDateTime(filter.ItemValues, "00:00");
				}
				else if (filter.Name.ToUpper() == "UserID".ToUpper())
				{
					userID = filter.ItemValues;
				}
			}

			// Entries 0 to 4 of this list are read below as company, address, phone, fax and web
			// address, so a non-empty list must hold at least five entries.
			list = CommonLogicMgr.GetOrganizationContactInfoList();
			location = CommonLogicMgr.BuildLocationHierarchy(locationId);
			IFilterMgr filterManager = new FilterMgr();
			// The user's saved configuration supplies both the combo filters and the date range
			// filter object that is filled in below.
			DataLogRecordFilterConfigDO filterConfigDO = filterManager.LoadFilterConfig<DataLogRecordFilterConfigDO>(userID, FilterMgr.FilterFunctonType.DataLogRecord.ToString(), false);
			String ComboFilterLegend = "";
			//get default filters
			foreach (FilterDO filter in filterConfigDO.CombFilters)
			{
				// assign the value selected by user.
				foreach (FilterDO item in filters)
				{
					// This match is case-sensitive, unlike the parsing above. Each match adds its
					// own request entry and legend text, so a name given twice adds the config
					// filter twice, holding the later value.
					if (filter.Name == item.Name)
					{
						// user has selected values
						filter.ItemValues = item.ItemValues;
						dataRequest.FilterList.Add(new List<BaseDO> { filter });
						ComboFilterLegend += FilterMgr.BuildFilterLegend(filter);
					}
				}
			}
			// The prefix label is added only when at least one combo filter matched, so an empty
			// legend stays empty.
			if (ComboFilterLegend != "")
			{
				ComboFilterLegend = FilterLabelConstant.FilterApplied_Label + " " + ComboFilterLegend;
			}

			DataLogRecordFilterDef locationFilter = new DataLogRecordFilterDef();
			FilterDO locationFilterDO = locationFilter.LocationPKID;
			// When no LocationID filter was given, locationId is null and ToString still succeeds,
			// returning the nullable's no-value text instead of throwing.
			locationFilterDO.ItemValues = locationId.ToString();
			dataRequest.FilterList.Add(new List<BaseDO> { locationFilterDO });
			DateRangeFilterDO dateRangeFilter = filterConfigDO.DateRangeFilter;
			dateRangeFilter.StartDate = startDate;
			dateRangeFilter.EndDate = endDate;
			dataRequest.FilterList.Add(new List<BaseDO> { dateRangeFilter });
			dataRequest.LoginName = userID;
			// Marks the search as a report request; DevicesList does not set this flag.
			dataRequest.IsReport = true;
			records = objAccessor.Search<DataLogTestRecordDDO>(dataRequest);
			List<DataLogDTO> dtoList = new List<DataLogDTO>();
			if (records != null && records.Count > 0)
			{
				dtoList = DDOs2DTOs(records, startDate, endDate, location, ComboFilterLegend, list, records.Count,userID);
			}
			else if (dtoList.Count == 0)
			{
				// Reached whenever the search returns null or no records, since dtoList is still
				// empty here. The row carries only header fields: contact details, date range,
				// creation time, location, filter legend and creator.
				DataLogDTO report = new DataLogDTO();
				if (list != null && list.Count > 0)
				{
					report.CompanyName = StringUtilities.FormatEmptyStringWithDash(list[0]);
					report.Address = StringUtilities.FormatEmptyStringWithDash(list[1]); ;
					report.Phone = StringUtilities.FormatEmptyStringWithDash(list[2]);
					report.Fax = StringUtilities.FormatEmptyStringWithDash(list[3]);
					report.WebAddress = StringUtilities.FormatEmptyStringWithDash(list[4]);
				}		
				report.StartDate = StringUtilities.FormatEmptyStringWithDash(DateUtilities.ConvertToDateString(startDate));
				report.EndDate = StringUtilities.FormatEmptyStringWithDash(DateUtilities.ConvertToDateString(endDate));
				report.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
				report.GlobalLocation = StringUtilities.FormatEmptyStringWithDash(location);
				report.ComboFilter = StringUtilities.FormatNullStringWithEmpty(ComboFilterLegend);
				report.CreatedBY = StringUtilities.FormatEmptyStringWithDash(userID);
				dtoList.Add(report);
			}
			return dtoList;
		}

		/// <summary>
		/// Maps each record with the same header values. TotaRecords is the count of all records
		/// found and is repeated on every row. A null list gives an empty list.
		/// </summary>
		public static List<DataLogDTO> DDOs2DTOs(List<DataLogTestRecordDDO> records, DateTime? StartDate, DateTime? EndDate, string LocationName, string ComboFilterLegend, List<string> InfoList, long TotaRecords, String userId)
		{
			List<DataLogDTO> dtoList = new List<DataLogDTO>();
			if (records != null)
			{
				foreach (DataLogTestRecordDDO record in records)
				{
					DataLogDTO report = DDO2DTO(record, StartDate, EndDate, LocationName, ComboFilterLegend, InfoList, TotaRecords,userId);
					dtoList.Add(report);
				}
			}
			return dtoList;
		}

		/// <summary>
		/// A null record yields a DTO with every field unset. ReportCreatedTime reads DateTime.Now
		/// on each call, so rows from one report can carry slightly different times.
		/// </summary>
		public static DataLogDTO DDO2DTO(DataLogTestRecordDDO record, DateTime? StartDate, DateTime? EndDate, string LocationName, string ComboFilterLegend, List<string> InfoList, long TotaRecords, String userId)
		{
			DataLogDTO report = new DataLogDTO();
			if (record != null)
			{
				report.StartDate = StringUtilities.FormatEmptyStringWithDash(DateUtilities.ConvertToDateString(StartDate));
				report.EndDate = StringUtilities.FormatEmptyStringWithDash(DateUtilities.ConvertToDateString(EndDate));
				report.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
				report.GlobalLocation = StringUtilities.FormatEmptyStringWithDash(LocationName);
				report.ComboFilter = StringUtilities.FormatNullStringWithEmpty(ComboFilterLegend);
				report.TestType = StringUtilities.FormatEmptyStringWithDash(LabelMgr.GetRuntimeLabel(record.TestTypeLabel));
				report.PatientID = StringUtilities.FormatEmptyStringWithDash(record.PatientID);
				report.Operator = StringUtilities.FormatEmptyStringWithDash(record.OperatorName);
				report.DeviceModel = StringUtilities.FormatEmptyStringWithDash(record.DeviceModelDescription);
				// The cartridge name goes through LabelMgr only when CartridgeTypeNameLocalizeable
				// is true; false or null shows the stored name as it is.
				report.Cartridge = (record.CartridgeTypeNameLocalizeable.GetValueOrDefault() && record.CartridgeTypeNameLocalizeable.HasValue) ? StringUtilities.FormatEmptyStringWithDash(LabelMgr.GetRuntimeLabel(record.CartridgeTypeName)) : StringUtilities.FormatEmptyStringWithDash(record.CartridgeTypeName);
				report.Location = StringUtilities.FormatEmptyStringWithDash(CommonLabelConstants.OutputLocationDisplay(record.Location));
				report.TestTime = StringUtilities.FormatEmptyStringWithDash(DateUtilities.ConvertToDateTimeString(record.TestTime));
				report.TotalRecords = StringUtilities.FormatEmptyStringWithDash(TotaRecords.ToString());
				report.CreatedBY = StringUtilities.FormatEmptyStringWithDash(userId);
				// InfoList has the same five-entry requirement as the contact list in
				// GetDataLogList.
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
