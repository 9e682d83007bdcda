/*
 * Builds the row lists for operator and certification reports: an operator roster, a certification
 * list, a current competency status summary and a certification history. Each public Get method
 * follows the same path: it reads LocationID and UserID from the incoming filters, loads the
 * organization contact list and the location hierarchy text, copies matching filter values onto a
 * filter definition to build both a DataRequest and a legend string, runs the search, and maps
 * each record to a report DTO that repeats the header fields. The roster and certification methods
 * return one placeholder row when nothing is found. The current status method groups tracker rows
 * with GroupCmpTrackerDDOs and computes counts and credit averages by expiration window.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.InventoryManagement;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.DM.OCMManagement;
using Cytebex.POC.DM.SystemConfigManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.WebReports;
using Cytebex.POC.Framework;
using DevExpress.DataAccess.ObjectBinding;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Cytebex.POC.DM.WebReports
{
    /// <summary>
    /// Holds no fields; every method is static, so each call builds its own accessor, request and
    /// filter definition objects and nothing is carried between calls.
    /// </summary>
    public class OperatorList
    {
        /// <summary>
        /// Returns one OperatorReportDTO per operator record found for the location and filters, or
        /// a single header-only row when the search finds nothing.
        /// </summary>
        public static List<OperatorReportDTO> GetOperatorListInfoData(List<FilterDO> filters)
        {
            DataAccessor accessor = new DataAccessor();
            List<OperatorCertificationDDO> records = new List<OperatorCertificationDDO>();
            DataRequest<OperatorCertificationDDO> request = new DataRequest<OperatorCertificationDDO>();
            string userId = null;
            long? locationId = null;
            string globallocation = null;

            List<string> lstorgInfo = null;


            // Only LocationID and UserID are read here, compared without regard to case; every
            // other filter is handled by the combo filter loop further down. If a name appears
            // twice, the later value wins.
            foreach (FilterDO filter in filters)
            {
                if (filter.Name.ToUpper() == "LocationID".ToUpper())
                {
                    // Convert.ToInt64 returns 0 for a null string and throws FormatException for
                    // non-numeric text. If no LocationID filter is present, locationId stays null
                    // and is passed as null to BuildLocationHierarchy.
                    locationId = Convert.ToInt64(filter.ItemValues);
                }
                else if (filter.Name.ToUpper() == "UserID".ToUpper())
                {
                    userId = filter.ItemValues;
                }
            }
            // The contact list is read by position below: index 0 company, 1 address, 2 phone, 3
            // fax, 4 web address, so any non-empty list is expected to hold at least five entries.
            lstorgInfo = CommonLogicMgr.GetOrganizationContactInfoList();
            globallocation = CommonLogicMgr.BuildLocationHierarchy(locationId);

            FilterMgr filterMgr = new FilterMgr();
            // Loads the LocationOperators filter configuration for this user; its CombFilters
            // decide which incoming filters are applied to the search and shown in the legend.
            OperatorRecordFilterConfigDO filterconfig = filterMgr.LoadFilterConfig<OperatorRecordFilterConfigDO>(userId, FilterMgr.FilterFunctonType.LocationOperators.ToString(), false);
            string commbofilterlegend = "";
            foreach (FilterDO rfilter in filterconfig.CombFilters)
            {
                foreach (FilterDO resultfilter in filters)
                {
                    // Matching by name here is exact and case-sensitive, unlike the LocationID and
                    // UserID checks above. A configured filter with no matching incoming filter
                    // adds nothing to the request or the legend.
                    if (rfilter.Name == resultfilter.Name)
                    {
                        // for compability issues with old filters, make sure does not add filter has status all value
                        if (!(resultfilter.Name == "OperatorStatus" && resultfilter.ItemValues == "Status All"))
                        {

                            // The incoming value is copied onto the configured filter object,
                            // which carries the rest of the filter definition the data layer
                            // needs, and that object is added to the request as its own
                            // single-item group.
                            rfilter.ItemValues = resultfilter.ItemValues;
                            request.FilterList.Add(new List<BaseDO> { (BaseDO)rfilter });

                            // Legend pieces are concatenated in the order of the configured
                            // filters, not the order of the incoming ones.
                            commbofilterlegend += FilterMgr.BuildFilterLegend(rfilter);
                        }
                    }

                }
            }
            // The applied-filters label is prefixed only when at least one filter matched; e.g.
            // two matches give label, a space, then the two legend pieces. With no match the
            // legend stays empty and rows show an empty ComboFilter.
            if (commbofilterlegend != "")
            {
                commbofilterlegend = FilterLabelConstant.FilterApplied_Label + " " + commbofilterlegend;
            }

            OperatorFilterDef opfilter = new OperatorFilterDef();
            FilterDO locationFilter = opfilter.LocationPKID;
            // A null locationId becomes an empty string here, because ToString on an empty
            // nullable returns "". The location filter is added after the combo filters in this
            // method.
            locationFilter.ItemValues = locationId.ToString();
            request.FilterList.Add(new List<BaseDO> { (BaseDO)locationFilter });
            // The login name travels with the request into the search, alongside the filter
            // groups.
            request.LoginName = userId;
            records = accessor.Search<OperatorCertificationDDO>(request);
            List<OperatorReportDTO> lst = new List<OperatorReportDTO>();

            // Count() on a List uses its Count property; the null check guards a search that
            // returns null.
            if (records != null && records.Count() > 0)
            {
                foreach (OperatorCertificationDDO record in records)
                {
                    // Every row carries the same header values, and TotalRecords is the full
                    // record count, e.g. 12 records give "12" on each of the 12 rows.
                    OperatorReportDTO recordtDTO = DDOs2DTOs(record, globallocation, commbofilterlegend, lstorgInfo, userId, records.Count);
                    lst.Add(recordtDTO);
                }
            }
            else
            {
                if (lst.Count == 0)
                {
                    // With no records the report still needs one row for its header block, so this
                    // row has the company, location, legend, creator and creation time but no
                    // operator fields.
                    OperatorReportDTO recordtDTO = new OperatorReportDTO();
                    if (lstorgInfo != null && lstorgInfo.Count > 0)
                    {
                        recordtDTO.CompanyName = StringUtilities.FormatEmptyStringWithDash(lstorgInfo[0]);
                        recordtDTO.Address = StringUtilities.FormatEmptyStringWithDash(lstorgInfo[1]);
                        recordtDTO.Phone = StringUtilities.FormatEmptyStringWithDash(lstorgInfo[2]);
                        recordtDTO.Fax = StringUtilities.FormatEmptyStringWithDash(lstorgInfo[3]);
                        recordtDTO.WebAddress = StringUtilities.FormatEmptyStringWithDash(lstorgInfo[4]);
                    }
                    // Uses local time at the moment of building, so rows built in the same call
                    // can differ by the time spent building them.
                    recordtDTO.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
                    recordtDTO.Location = StringUtilities.FormatEmptyStringWithDash(globallocation);
                    recordtDTO.ComboFilter = StringUtilities.FormatNullStringWithEmpty(commbofilterlegend);
                    recordtDTO.CreatedBY = StringUtilities.FormatEmptyStringWithDash(userId);
                    lst.Add(recordtDTO);
                }
            }
            return lst;
        }



        /// <summary>
        /// Returns one OperatorCertificationDTO per certificate found for the location and filters,
        /// or a single header-only row when none are found.
        /// </summary>
        public static List<OperatorCertificationDTO> GetOperatorCertification(List<FilterDO> filters)
        {
            DataAccessor accessor = new DataAccessor();
            List<CertificateDDO> records = new List<CertificateDDO>();
            DataRequest<CertificateDDO> request = new DataRequest<CertificateDDO>();
            string userId = null;
            long? locationId = null;
            string globallocation = null;
            List<string> lstorgInfo = null;


            foreach (FilterDO filter in filters)
            {
                if (filter.Name.ToUpper() == "LocationID".ToUpper())
                {
                    locationId = Convert.ToInt64(filter.ItemValues);
                }
                else if (filter.Name.ToUpper() == "UserID".ToUpper())
                {
                    userId = filter.ItemValues;
                }
            }
            lstorgInfo = CommonLogicMgr.GetOrganizationContactInfoList();
            globallocation = CommonLogicMgr.BuildLocationHierarchy(locationId);
            // A fresh CertificationFilterDef supplies both the location filter and the
            // ReportComboFilters list; values written onto its filters below are used only for
            // this request.
            CertificationFilterDef filterDef = new CertificationFilterDef();
            FilterDO locationFilter = filterDef.LocationPKID;
            locationFilter.ItemValues = locationId.ToString();
            // Unlike the operator roster, the location filter is added first and the combo filters
            // after it.
            request.FilterList.Add(new List<BaseDO> { (BaseDO)locationFilter });

            string commbofilterlegend = "";
            foreach (FilterDO rfilter in filterDef.ReportComboFilters)
            {
                foreach (FilterDO resultfilter in filters)
                {
                    // Every incoming filter whose name exactly matches a ReportComboFilters entry
                    // is applied; there is no special case for a Status All value here.
                    if (rfilter.Name == resultfilter.Name)
                    {
                        rfilter.ItemValues = resultfilter.ItemValues;
                        request.FilterList.Add(new List<BaseDO> { (BaseDO)rfilter });

                        commbofilterlegend += FilterMgr.BuildFilterLegend(rfilter);
                    }


                }
            }
            if (commbofilterlegend != "")
            {
                commbofilterlegend = FilterLabelConstant.FilterApplied_Label + " " + commbofilterlegend;
            }

            request.LoginName = userId;
            // records is enumerated directly below, so the search is expected to return a list
            // rather than null.
            records = accessor.Search<CertificateDDO>(request);
            List<OperatorCertificationDTO> lst = new List<OperatorCertificationDTO>();
            foreach (CertificateDDO record in records)
            {
                lst.Add(DDOCertificate2DTO(record, globallocation, commbofilterlegend, lstorgInfo, userId, records.Count));
            }
            // An empty search gives one header-only row so the report still renders its company,
            // location and filter legend.
            if (lst.Count == 0)
            {
                OperatorCertificationDTO recordtDTO = new OperatorCertificationDTO();
                if (lstorgInfo != null && lstorgInfo.Count > 0)
                {
                    recordtDTO.CompanyName = StringUtilities.FormatEmptyStringWithDash(lstorgInfo[0]);
                    recordtDTO.Address = StringUtilities.FormatEmptyStringWithDash(lstorgInfo[1]);
                    recordtDTO.Phone = StringUtilities.FormatEmptyStringWithDash(lstorgInfo[2]);
                    recordtDTO.Fax = StringUtilities.FormatEmptyStringWithDash(lstorgInfo[3]);
                    recordtDTO.WebAddress = StringUtilities.FormatEmptyStringWithDash(lstorgInfo[4]);
                }
                recordtDTO.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
                recordtDTO.Location = StringUtilities.FormatEmptyStringWithDash(globallocation);
                recordtDTO.ComboFilter = StringUtilities.FormatNullStringWithEmpty(commbofilterlegend);
                recordtDTO.CreatedBY = StringUtilities.FormatEmptyStringWithDash(userId);
                lst.Add(recordtDTO);
            }
            return lst;
        }

        /// <summary>
        /// Maps one certificate record to a report row, adding header fields, formatted dates and
        /// labels, and Ward and Facility taken from the record's location and that location's
        /// parent.
        /// </summary>
        public static OperatorCertificationDTO DDOCertificate2DTO(CertificateDDO record, string LocationName, string ComboFilterLegend, List<string> InfoList, string userId, long TotalRecords)
        {

            OperatorCertificationDTO dto = new OperatorCertificationDTO();
            // The five contact fields are filled only when the list has entries; otherwise they
            // stay at their defaults rather than being set to a dash.
            if (InfoList != null && InfoList.Count > 0)
            {
                dto.CompanyName = StringUtilities.FormatEmptyStringWithDash(InfoList[0]);
                dto.Address = StringUtilities.FormatEmptyStringWithDash(InfoList[1]);
                dto.Phone = StringUtilities.FormatEmptyStringWithDash(InfoList[2]);
                dto.Fax = StringUtilities.FormatEmptyStringWithDash(InfoList[3]);
                dto.WebAddress = StringUtilities.FormatEmptyStringWithDash(InfoList[4]);
            }
            dto.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
            dto.Location = StringUtilities.FormatEmptyStringWithDash(LocationName);
            dto.ComboFilter = StringUtilities.FormatNullStringWithEmpty(ComboFilterLegend);
            // The name pieces are joined by FormatNameUIDisplay and an empty result becomes a
            // dash, like most text fields on this row.
            dto.OperatorName = StringUtilities.FormatEmptyStringWithDash(StringUtilities.FormatNameUIDisplay(record.FirstName, record.MiddleName, record.LastName));
            dto.OperatorLastName = StringUtilities.FormatEmptyStringWithDash(record.LastName);
            dto.OperatorID = StringUtilities.FormatEmptyStringWithDash(record.OperatorID);
            dto.HomeLocation = CommonLabelConstants.OutputLocationDisplay(record.HomeLocation);
            // A missing date is turned into an empty string first so that
            // FormatEmptyStringWithDash shows a dash; e.g. a null ExpirationDate shows as the
            // dash, a set one as its date string.
            dto.OriginalCertificationDate = StringUtilities.FormatEmptyStringWithDash(record.OriginalCertDate.HasValue ? DateUtilities.ConvertToDateString(record.OriginalCertDate) : "");
            dto.CertificationDate = StringUtilities.FormatEmptyStringWithDash(record.StartDate.HasValue ? DateUtilities.ConvertToDateString(record.StartDate) : "");
            dto.ExpirationDate = StringUtilities.FormatEmptyStringWithDash(record.ExpirationDate.HasValue ? DateUtilities.ConvertToDateString(record.ExpirationDate) : "");
            // The status code is turned into display text with GetRuntimeLabel before dash
            // formatting.
            dto.CertificationStatus = StringUtilities.FormatEmptyStringWithDash(LabelMgr.GetRuntimeLabel(record.Status));

            dto.DeviceModel = StringUtilities.FormatEmptyStringWithDash(record.DeviceModelName);
            // TotalRecords is the count of the whole result set, not of this record, and is
            // repeated on every row.
            dto.TotalRecords = StringUtilities.FormatEmptyStringWithDash(TotalRecords.ToString());
            dto.CreatedBY = StringUtilities.FormatEmptyStringWithDash(userId);

            // The literal "Unassigned" home location skips the location lookup and uses the
            // display form of that value for both Ward and Facility.
            if (record.HomeLocation == "Unassigned")
            {
                dto.Ward = StringUtilities.FormatEmptyStringWithDash(CommonLabelConstants.OutputLocationDisplay(record.HomeLocation));
                dto.Facility = StringUtilities.FormatEmptyStringWithDash(CommonLabelConstants.OutputLocationDisplay(record.HomeLocation));
            }
            else
            {
                // Runs one location query per record, matching on LocationPKID; the first match or
                // null is used.
                LocationDO locationDO = DataAccessor.GetInstance().LoadQuery<LocationDO>().Where(c => c.ID == record.LocationPKID).FirstOrDefault();
                // When no location matches, Ward and Facility are left unset; when the location
                // has no parent, only Ward is set.
                if (locationDO != null)
                {
                    dto.Ward = StringUtilities.FormatEmptyStringWithDash(locationDO.Name);
                    if (locationDO.LocationParent != null)
                    {
                        dto.Facility = StringUtilities.FormatEmptyStringWithDash(locationDO.LocationParent.Name);
                    }
                }

            }

            return dto;
        }

        /// <summary>
        /// Convert Operator Location DDOs to DTOs
        /// </summary>
        /// <param name="record">OperatorCertificationDDO</param>
        /// <returns>OperatorReportDTO</returns>
        public static OperatorReportDTO DDOs2DTOs(OperatorCertificationDDO record, string LocationName, string ComboFilterLegend, List<string> InfoList, string userId, long TotalRecords)
        {
            // A null record yields an empty DTO, without header fields, rather than an exception.
            OperatorReportDTO recordReportDTO = new OperatorReportDTO();
            if (record != null)
            {
                if (InfoList != null && InfoList.Count > 0)
                {
                    recordReportDTO.CompanyName = StringUtilities.FormatEmptyStringWithDash(InfoList[0]);
                    recordReportDTO.Address = StringUtilities.FormatEmptyStringWithDash(InfoList[1]);
                    recordReportDTO.Phone = StringUtilities.FormatEmptyStringWithDash(InfoList[2]);
                    recordReportDTO.Fax = StringUtilities.FormatEmptyStringWithDash(InfoList[3]);
                    recordReportDTO.WebAddress = StringUtilities.FormatEmptyStringWithDash(InfoList[4]);
                }
                recordReportDTO.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
                recordReportDTO.Location = StringUtilities.FormatEmptyStringWithDash(LocationName);
                recordReportDTO.ComboFilter = StringUtilities.FormatNullStringWithEmpty(ComboFilterLegend);
                recordReportDTO.OperatorName = StringUtilities.FormatEmptyStringWithDash(StringUtilities.FormatNameUIDisplay(record.FirstName, record.MiddleName, record.LastName));
                recordReportDTO.OperatorID = StringUtilities.FormatEmptyStringWithDash(record.OperatorID);
                // The record's Location is passed through OutputLocationDisplay before dash
                // formatting.
                recordReportDTO.OperatorLocation = StringUtilities.FormatEmptyStringWithDash(CommonLabelConstants.OutputLocationDisplay(record.Location));
                recordReportDTO.TotalRecords = StringUtilities.FormatEmptyStringWithDash(TotalRecords.ToString());
                recordReportDTO.CreatedBY = StringUtilities.FormatEmptyStringWithDash(userId);
                recordReportDTO.DeviceModel = StringUtilities.FormatEmptyStringWithDash(record.DeviceModelLabel);
                // Only "Y" in either case maps to the Yes label; any other value, including an
                // empty string, maps to No.
                if (record.Active.ToUpper() == "Y")
                {
                    recordReportDTO.Active = CommonLabelConstants.Yes;
                }
                else
                {
                    recordReportDTO.Active = CommonLabelConstants.No;
                }


            }

            return recordReportDTO;
        }
        /// <summary>
        /// Builds one summary DTO for the OCM current status report: operator counts and average
        /// credits by certification state and expiration window, plus one content entry per grouped
        /// tracker with its credited and not-credited items.
        /// </summary>
        public static List<OCMCurrentStatusDTO> GetOCMCurrentStatusData(List<FilterDO> filters)
        {
            string userId = null;
            long? locationId = null;
            string globallocation = null;
            List<string> lstorgInfo = null;
            DataRequest<OCMOprCmpTrackerDDO> request = new DataRequest<OCMOprCmpTrackerDDO>();
            foreach (FilterDO filter in filters)
            {
                if (filter.Name.ToUpper() == "LocationID".ToUpper())
                {
                    locationId = Convert.ToInt64(filter.ItemValues);
                }
                else if (filter.Name.ToUpper() == "UserID".ToUpper())
                {
                    userId = filter.ItemValues;
                }
            }
            lstorgInfo = CommonLogicMgr.GetOrganizationContactInfoList();
            globallocation = CommonLogicMgr.BuildLocationHierarchy(locationId);
            // Uses the certification filter definition, so the location and combo filters are
            // built the same way as for the certification report.
            CertificationFilterDef filterDef = new CertificationFilterDef();
            FilterDO locationFilter = filterDef.LocationPKID;
            locationFilter.ItemValues = locationId.ToString();
            request.FilterList.Add(new List<BaseDO> { (BaseDO)locationFilter });

            string commbofilterlegend = "";
            foreach (FilterDO rfilter in filterDef.ReportComboFilters)
            {
                foreach (FilterDO resultfilter in filters)
                {
                    if (rfilter.Name == resultfilter.Name)
                    {
                        rfilter.ItemValues = resultfilter.ItemValues;
                        request.FilterList.Add(new List<BaseDO> { (BaseDO)rfilter });

                        commbofilterlegend += FilterMgr.BuildFilterLegend(rfilter);
                    }
                    // The DeviceModelPKID value is parsed on every pass through this loop where it
                    // appears, so a non-numeric value throws FormatException here.
                    if (resultfilter.Name == "DeviceModelPKID")
                    {
                        long.Parse(resultfilter.ItemValues);
                    }
                }
            }
            if (commbofilterlegend != "")
            {
                commbofilterlegend = FilterLabelConstant.FilterApplied_Label + " " + commbofilterlegend;
            }
            // TrackerMgr receives the finished request, so the login name and all filters must be
            // set before it is constructed.
            request.LoginName = userId;
            TrackerMgr trackerMgr = new TrackerMgr(request);
            var trackers = trackerMgr.SelectedUnGroupedTrackers;

            // Credits are updated on the ungrouped tracker rows before they are grouped into one
            // entry per operator, device model and profile.
            trackerMgr.UpdateTrackersCredits(trackers);
            var oprTrackers = GroupCmpTrackerDDOs(trackers);
            var totalOperators = oprTrackers.Count;
            // Expired means an expiration date earlier than the current moment; a tracker with no
            // expiration date compares false and is counted neither here nor in any window below.
            var totalExpiredOperators = oprTrackers.Count(n => n.CertExpirationDate < DateTimeOffset.Now);
            // Average throws on an empty sequence, so each average is guarded by its count and
            // falls back to 0.
            double avgExpiredOprCredits = totalExpiredOperators == 0 ? 0 : oprTrackers.Where(n => n.CertExpirationDate < DateTime.Now).Average(k => k.NumOfCredits);
            // Certified is matched by exact status text, so a differently cased status is not
            // counted.
            var totalCertifiedOperators = oprTrackers.Count(n => n.CertStatus == "Certified");
            double avgCertifiedCredits = totalCertifiedOperators == 0 ? 0 : oprTrackers.Where(n => n.CertStatus == "Certified").Average(k => k.NumOfCredits);

            // The windows do not overlap: 30 covers [now, now+30 days), 60 covers [now+30, now+60)
            // and 90 covers [now+60, now+90). E.g. a certificate expiring in 45 days counts only
            // in the 60-day window, and one expiring in 100 days counts in none.
            DateTimeOffset day30 = DateTimeOffset.Now.AddDays(30);
            DateTimeOffset day60 = DateTimeOffset.Now.AddDays(60);
            DateTimeOffset day90 = DateTimeOffset.Now.AddDays(90);
            DateTimeOffset now = DateTimeOffset.Now;

            int totalOpersExpiringIn30Days = oprTrackers.Where(n => n.CertExpirationDate < day30 && n.CertExpirationDate >= now).ToList().Count();
            double avgOprsCredits30Days = (totalOpersExpiringIn30Days == 0 ? 0 : oprTrackers.Where(n => n.CertExpirationDate < day30 && n.CertExpirationDate >= now).Average(k => k.NumOfCredits));

            int totalOpersExpiringIn60Days = oprTrackers.Where(n => n.CertExpirationDate < day60 && n.CertExpirationDate >= day30).ToList().Count();
            double avgOprsCredits60Days = (totalOpersExpiringIn60Days == 0 ? 0 : oprTrackers.Where(n => n.CertExpirationDate < day60 && n.CertExpirationDate >= day30).Average(k => k.NumOfCredits));

            int totalOpersExpiringIn90Days = oprTrackers.Where(n => n.CertExpirationDate < day90 && n.CertExpirationDate >= day60).ToList().Count();
            double avgOprsCredits90Days = (totalOpersExpiringIn90Days == 0 ? 0 : oprTrackers.Where(n => n.CertExpirationDate < day90 && n.CertExpirationDate >= day60).Average(k => k.NumOfCredits));

            // New operators are trackers with no certification, which GroupCmpTrackerDDOs turns
            // from a null CertificationPKID into 0.
            int newOperators = oprTrackers.Where(n => n.CertificationPKID == 0).ToList().Count();

            List<OCMCurrentStatusDTO> lst = new List<OCMCurrentStatusDTO>();

            OCMCurrentStatusDTO recordReportDTO = new OCMCurrentStatusDTO();
            if (lstorgInfo != null && lstorgInfo.Count > 0)
            {
                recordReportDTO.CompanyName = StringUtilities.FormatEmptyStringWithDash(lstorgInfo[0]);
                recordReportDTO.Address = StringUtilities.FormatEmptyStringWithDash(lstorgInfo[1]);
                recordReportDTO.Phone = StringUtilities.FormatEmptyStringWithDash(lstorgInfo[2]);
                recordReportDTO.Fax = StringUtilities.FormatEmptyStringWithDash(lstorgInfo[3]);
                recordReportDTO.WebAddress = StringUtilities.FormatEmptyStringWithDash(lstorgInfo[4]);
            }
            recordReportDTO.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
            recordReportDTO.ComboFilter = StringUtilities.FormatNullStringWithEmpty(commbofilterlegend);
            recordReportDTO.CreatedBY = StringUtilities.FormatEmptyStringWithDash(userId);
            // GlobalLocation is assigned without the dash formatting used on the other header
            // fields.
            recordReportDTO.GlobalLocation = globallocation;
            // Counts are stored as text, and the averages below are formatted as text, because the
            // DTO fields are strings.
            recordReportDTO.TotalOperators = totalOperators.ToString();
            recordReportDTO.TotalOperatorsExpiringIn30Days = totalOpersExpiringIn30Days.ToString();
            recordReportDTO.TotalOperatorsExpiringIn60Days = totalOpersExpiringIn60Days.ToString();
            recordReportDTO.TotalOperatorsExpiringIn90Days = totalOpersExpiringIn90Days.ToString();
            recordReportDTO.TotalCertifiedOperators = totalCertifiedOperators.ToString();
            recordReportDTO.TotalExpiredOperators = totalExpiredOperators.ToString();
            recordReportDTO.TotalNewOperators = newOperators.ToString();
            recordReportDTO.AvgCompetencyCompleteCertifiedOpr = String.Format("{0 : 0}", avgCertifiedCredits);
            recordReportDTO.AvgCompetencyCompleteExpiredOpr = String.Format("{0 : 0}", avgExpiredOprCredits);
            recordReportDTO.AvgCompetencyCompleteExpiringIn30Days = String.Format("{0 : 0}", avgOprsCredits30Days);
            recordReportDTO.AvgCompetencyCompleteExpiringIn60Days = String.Format("{0 : 0}", avgOprsCredits60Days);
            recordReportDTO.AvgCompetencyCompleteExpiringIn90Days = String.Format("{0 : 0}", avgOprsCredits90Days);
            recordReportDTO.AvgCompetencyCompleteNewOpr = String.Format("{0 : 0}", newOperators == 0 ? 0 : oprTrackers.Where(n => n.CertificationPKID == 0).Average(k => k.NumOfCredits));
            recordReportDTO.OCMCurrentStatusContents = new List<OCMCurrentStatusContentDTO>();

            // Trackers without a device model contribute 0 to this list.
            IList<long> deviceModelIds = oprTrackers.Select(n => n.DeviceModelId ?? 0).Distinct().ToList();
            IList<long> operatorIds = oprTrackers.Select(n => n.OperatorPKID).Distinct().ToList();
            // Events are fetched once, for the distinct device models and operators and for the
            // span from the earliest tracking start to the latest tracking end, and then shared by
            // every per-tracker status lookup below.
            var oprEvents = trackerMgr.GetOprEventsInTimeRange(deviceModelIds, operatorIds, oprTrackers.Min(n => n.TrackingStartDate), oprTrackers.Max(n => n.TrackingEndDate));
            foreach (var oprTracker in oprTrackers)
            {
                // The status is looked up by the grouped tracker's ID, which GroupCmpTrackerDDOs
                // takes from the smallest tracker ID in each group.
                var oprTrackerStatus = trackerMgr.GetOprCompetencyStatusById(oprTracker.ID.ToString(), oprEvents);
                var certStatusContent = new OCMCurrentStatusContentDTO();
                // The content entry is added to the list before its fields are set; because it is
                // the same object, later assignments still appear in the report.
                recordReportDTO.OCMCurrentStatusContents.Add(certStatusContent);
                certStatusContent.CertificationPhase = oprTracker.CertPhase;
                certStatusContent.CertificationStatus = oprTracker.CertStatus;
                certStatusContent.CompetencyComplete = oprTracker.CompetencyComplete;
                certStatusContent.CompetencyProfile = oprTracker.CompetencyProfileName;
                certStatusContent.HomeDepartment = CommonLabelConstants.OutputLocationDisplay(oprTracker.LocationName);
                certStatusContent.OperatorID = oprTracker.OperatorID;
                certStatusContent.OperatorName = oprTracker.OperatorName;
                // Uses the DateTime part of the offset; a missing date shows as a dash.
                certStatusContent.ExpirationDate = oprTracker.CertExpirationDate.HasValue ? DateUtilities.ConvertToDateString(oprTracker.CertExpirationDate.Value.DateTime) : "-";

                certStatusContent.OCMCurrentStatusContentItems = new List<OCMStatusContentItemsDTO>();
                // When no status is found the entry keeps an empty item list.
                if (oprTrackerStatus != null)
                {
                    // Credited items are listed newest first, then not-credited items in criteria
                    // order, so credited work always precedes outstanding criteria in each entry.
                    oprTrackerStatus.CreditElements = oprTrackerStatus.CreditElements.OrderByDescending(n => n.CreditedTime).ToList();
                    foreach (var memDto in oprTrackerStatus.CreditElements)
                    {
                        var itemsDTO = new OCMStatusContentItemsDTO();
                        itemsDTO.CriteriaName = memDto.CriteriaInfo;
                        itemsDTO.Description = memDto.Description;
                        itemsDTO.Source = memDto.Source.DisplayName;
                        itemsDTO.Time = memDto.CreditedTimeStr;
                        itemsDTO.Status = memDto.Status;
                        itemsDTO.SuperUser = memDto.SuperUser;
                        itemsDTO.CommentFromSource = memDto.Comment;
                        certStatusContent.OCMCurrentStatusContentItems.Add(itemsDTO);
                    }
                    oprTrackerStatus.NotCreditElements = oprTrackerStatus.NotCreditElements.OrderBy(n => n.CriteriaInfo).ToList();
                    foreach (var memDto in oprTrackerStatus.NotCreditElements)
                    {
                        var itemsDTO = new OCMStatusContentItemsDTO();
                        itemsDTO.CriteriaName = memDto.CriteriaInfo;
                        itemsDTO.Description = memDto.Description;
                        itemsDTO.Source = memDto.Source.DisplayName;
                        itemsDTO.Time = memDto.CreditedTimeStr;
                        itemsDTO.Status = memDto.Status;
                        itemsDTO.SuperUser = memDto.SuperUser;
                        itemsDTO.CommentFromSource = memDto.Comment;
                        certStatusContent.OCMCurrentStatusContentItems.Add(itemsDTO);
                    }
                }
            }
            // Final order is by home department display text, then operator ID, replacing the
            // grouping order.
            recordReportDTO.OCMCurrentStatusContents = recordReportDTO.OCMCurrentStatusContents.OrderBy(n => n.HomeDepartment).ThenBy(k => k.OperatorID).ToList();
            lst.Add(recordReportDTO);
            // Closes the tracker manager's database handle once all status lookups are done.
            trackerMgr.CloseDb();
            return lst;
        }

        /// <summary>
        /// Builds one summary DTO for the OCM history report, with one content entry per
        /// certification history record and its profile history items attached.
        /// </summary>
        public static List<OCMHistoryStatusDTO> GetOCMHistoryStatusData(List<FilterDO> filters)
        {
            string userId = null;
            long? locationId = null;
            string globallocation = null;
            List<string> lstorgInfo = null;
            DataRequest<OCMOprCertificationHstryDDO> request = new DataRequest<OCMOprCertificationHstryDDO>();
            // A second request is used for profile history; it carries only the history ID filter
            // built below, not the location, combo filters or login name.
            DataRequest<OCMCertificationProfileHstryDDO> profileRequest = new DataRequest<OCMCertificationProfileHstryDDO>();
            foreach (FilterDO filter in filters)
            {
                if (filter.Name.ToUpper() == "LocationID".ToUpper())
                {
                    locationId = Convert.ToInt64(filter.ItemValues);
                }
                else if (filter.Name.ToUpper() == "UserID".ToUpper())
                {
                    userId = filter.ItemValues;
                }
            }
            lstorgInfo = CommonLogicMgr.GetOrganizationContactInfoList();
            globallocation = CommonLogicMgr.BuildLocationHierarchy(locationId);
            CertificationFilterDef filterDef = new CertificationFilterDef();
            FilterDO locationFilter = filterDef.LocationPKID;
            locationFilter.ItemValues = locationId.ToString();
            request.FilterList.Add(new List<BaseDO> { (BaseDO)locationFilter });

            string commbofilterlegend = "";
            foreach (FilterDO rfilter in filterDef.ReportComboFilters)
            {
                foreach (FilterDO resultfilter in filters)
                {
                    if (rfilter.Name == resultfilter.Name)
                    {
                        rfilter.ItemValues = resultfilter.ItemValues;
                        request.FilterList.Add(new List<BaseDO> { (BaseDO)rfilter });

                        commbofilterlegend += FilterMgr.BuildFilterLegend(rfilter);
                    }
                }
            }
            if (commbofilterlegend != "")
            {
                commbofilterlegend = FilterLabelConstant.FilterApplied_Label + " " + commbofilterlegend;
            }
            request.LoginName = userId;

            List<OCMHistoryStatusDTO> lst = new List<OCMHistoryStatusDTO>();

            OCMHistoryStatusDTO recordReportDTO = new OCMHistoryStatusDTO();
            if (lstorgInfo != null && lstorgInfo.Count > 0)
            {
                recordReportDTO.CompanyName = StringUtilities.FormatEmptyStringWithDash(lstorgInfo[0]);
                recordReportDTO.Address = StringUtilities.FormatEmptyStringWithDash(lstorgInfo[1]);
                recordReportDTO.Phone = StringUtilities.FormatEmptyStringWithDash(lstorgInfo[2]);
                recordReportDTO.Fax = StringUtilities.FormatEmptyStringWithDash(lstorgInfo[3]);
                recordReportDTO.WebAddress = StringUtilities.FormatEmptyStringWithDash(lstorgInfo[4]);
            }
            recordReportDTO.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
            recordReportDTO.ComboFilter = StringUtilities.FormatNullStringWithEmpty(commbofilterlegend);
            recordReportDTO.CreatedBY = StringUtilities.FormatEmptyStringWithDash(userId);
            recordReportDTO.GlobalLocation = globallocation;
            // The header DTO is added before searching, so an early return still yields one row
            // with header fields and an empty content list.
            lst.Add(recordReportDTO);

            recordReportDTO.OCMHistoryStatusContents = new List<OCMHistoryStatusContentDTO>();

            DataAccessor accessor = new DataAccessor();
            // The finally block disposes the accessor on every exit, including the early return
            // when no history records are found.
            try
            {
                var records = accessor.Search<OCMOprCertificationHstryDDO>(request);      // search for proper records
                if (records.Count() <= 0)
                    return lst;
               // Make a filter based on the selected record's search for cert history profile.
               var ids = records.Select(n => n.ID).ToList();
               // History IDs are joined with a tilde into one filter value; e.g. IDs 5 and 9 give
               // "5~9".
               var joinedIds = string.Join("~", ids.ToList());
               var certHstryFilter = new FilterDO();
               certHstryFilter.Name = "CertificationHstryPKID";
               certHstryFilter.Description = "CertificationHstryPKID";
               certHstryFilter.DataType = FilterDataType.Text;
               certHstryFilter.UIControlType = FilterUIControlType.Label;
               certHstryFilter.LoadOutboudData = false;
               certHstryFilter.ItemValues = joinedIds;
               // The ID filter goes in as its own single-item group, like the other filters in
               // this file.
               profileRequest.FilterList.Add(new List<BaseDO> { certHstryFilter });

               // now search for profiles
               var profileRecords = accessor.Search<OCMCertificationProfileHstryDDO>(profileRequest);
               // Each history record becomes one content entry; profile items are matched to it in
               // memory by CertificationHstryPKID from the single profile search.
               foreach (var item in records)
               {
                  var recordReportContentDTO = new OCMHistoryStatusContentDTO();
                  recordReportDTO.OCMHistoryStatusContents.Add(recordReportContentDTO);
                  recordReportContentDTO.CertificationPhase = LabelMgr.GetRuntimeLabel(item.CertPhase);
                  recordReportContentDTO.CertifiedDate = DateUtilities.ConvertToDateString(item.CertifiedDate);
                  recordReportContentDTO.CertifiedBy = item.CertifyBy;
                  recordReportContentDTO.OperatorID = item.OperatorID;
                  recordReportContentDTO.HomeDepartment = CommonLabelConstants.OutputLocationDisplay(item.HomeLocationName);
                  recordReportContentDTO.OperatorName = item.OperatorName;
                  recordReportContentDTO.CompetencyProfile = item.ProfileName;
                  recordReportContentDTO.CertifyComment = item.Comment;
                  recordReportContentDTO.ExpirationDate = DateUtilities.ConvertToDateString(item.CertExpirationDate);
                  var itemsDTO = profileRecords.Where(n => n.CertificationHstryPKID == item.ID);
                  // Items are ordered by the formatted time text descending, then by criteria
                  // name, so the order follows the text form of the time rather than the time
                  // value.
                  recordReportContentDTO.OCMHistoryStatusContentItems = itemsDTO.Select(n => new OCMStatusContentItemsDTO
                  {
                     CriteriaName = n.CriteriaDetails,
                     Description = n.Description,
                     CommentFromSource = n.Comment,
                     Source = n.Source,
                     Status = LabelMgr.GetRuntimeLabel(n.Status),
                     SuperUser = n.SuperUser,
                     Time = DateUtilities.ConvertToDateTimeString(n.EventTime)
                  }).OrderByDescending(n => n.Time).ThenBy(n => n.CriteriaName).ToList();
               }
            }
            finally
            {
                ((IDisposable)accessor).Dispose();
            }
            // Final order is by home department display text, then operator ID.
            recordReportDTO.OCMHistoryStatusContents = recordReportDTO.OCMHistoryStatusContents.OrderBy(n => n.HomeDepartment).ThenBy(k => k.OperatorID).ToList();
            return lst;
        }
        /// <summary>
        /// Collapses raw tracker rows into one CompetencyTrackerDDO per distinct combination of
        /// operator, location, device model, profile, certification and tracking period, summing
        /// Credit and HasCriteria across the rows of each group.
        /// </summary>
        public static List<CompetencyTrackerDDO> GroupCmpTrackerDDOs(IList<OCMOprCmpTrackerDDO> records)
        {
            // Rows that differ in any key field, including expiration date or tracking dates, land
            // in separate groups. E.g. three rows for the same operator, model, profile and
            // certification with Credit 1, 0 and 1 give one item whose credit sum is 2.
            var query = from re in records
                        group re by new
                        {
                            // CertStatus is the name given to the row Status in the group key.
                            re.OperatorPKID,
                            re.OperatorName,
                            re.OperatorID,
                            re.FirstName,
                            re.LastName,
                            re.LocationPKID,
                            re.LocationName,
                            re.DeviceModelPKID,
                            re.DMDescription,
                            re.DeviceModelName,
                            re.ProfilePKID,
                            re.ProfileName,
                            re.CertExpirationDate,
                            re.CertPhase,
                            CertStatus = re.Status,
                            re.CertificationPKID,
                            re.TrackingStartDate,
                            re.TrackingEndDate
                        } into gs
                        orderby gs.Key.OperatorID, gs.Key.DeviceModelName, gs.Key.ProfileName
                        select new CompetencyTrackerDDO(
                            gs.Min(re => re.TrackerID), // Use min tracker ID member for any backend process need.
                            gs.Key.OperatorPKID,
                            gs.Key.OperatorID,
                            gs.Key.OperatorName,
                            gs.Key.LocationPKID,
                            gs.Key.LocationName,
                            gs.Key.ProfilePKID ?? 0,
                            gs.Key.ProfileName,
                            gs.Key.DeviceModelPKID,
                            gs.Key.DeviceModelName,
                            gs.Key.DMDescription,
                            gs.Sum(re => re.Credit),
                            gs.Sum(re => re.HasCriteria),
                            gs.Key.CertificationPKID ?? 0,
                            gs.Key.CertPhase,
                            gs.Key.CertStatus,
                            gs.Key.CertExpirationDate,
                            gs.Key.TrackingStartDate,
                            gs.Key.TrackingEndDate
                        );
            // Groups are ordered by operator ID, then device model name, then profile name; a null
            // ProfilePKID or CertificationPKID becomes 0.
            return query.ToList<CompetencyTrackerDDO>();
        }
    }
}
