/*
 * Builds the rows for the audit trail report from a list of name/value filters. GetAudiTrail reads
 * the filters into local values and gets the organization contact lines from CommonLogicMgr. It
 * then runs one data search for audit records in the date range, with optional user and function
 * type filters, and sorts the results newest first. DDOtoDTO turns each record into a row that
 * also repeats the report header fields: company, dates, filter legend, total count and requesting
 * user. When no records match, one row holding only the header is returned instead, so the result
 * list always has at least one row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.WebReports
{    
    /// <summary>
    /// This class holds the logic to retrieve the audit trail data and send to Audit trail report data source creation
    /// </summary>
    public class AuditTrails
    {
        /// <summary>
        /// Get List of Audit Trails based on the filters passed
        /// </summary>
        /// <param name="filters"></param>
        /// <returns></returns>
        public static List<AuditTrailDTO> GetAudiTrail(List<FilterDO> filters)
        {
            // Filter values default to null, and both dates default to the current time when the
            // matching filter is absent.
            String UserID = null;
            DateTime FromDate = DateTime.Now;
            DateTime ToDate = DateTime.Now;
            String FunctionType = null;
            String UserName = null;

            // Names match case-insensitively by upper-casing both sides. If a name appears twice,
            // the later filter wins, and unknown names are ignored.
            foreach (FilterDO filter in filters)
            {
                if (filter.Name.ToUpper() == "LocationID".ToUpper())
                {
                    var locId = filter.ItemValues;
                }
                else if (filter.Name.ToUpper() == "StartDate".ToUpper())
                {
                    // The start and end dates are both converted with the same "00:00" argument.
                    FromDate = DateUtilities.ConvertToDateTime(filter.ItemValues, "00:00");
                }
                else if (filter.Name.ToUpper() == "EndDate".ToUpper())
                {
                    ToDate = DateUtilities.ConvertToDateTime(filter.ItemValues, "00:00");
                }
                else if (filter.Name.ToUpper() == "UserID".ToUpper())
                {
                    UserID = filter.ItemValues;
                }
                else if (filter.Name.ToUpper() == "FunctionType".ToUpper())
                {
                    FunctionType = filter.ItemValues;
                }
                else if (filter.Name.ToUpper() == "User".ToUpper())
                {
                    UserName = filter.ItemValues;
                }
            }
            // The returned list always has five entries, in the order company name, address,
            // phone, fax and web address; the index reads below rely on this order.
            List<string> OrganizationContactInfoList = CommonLogicMgr.GetOrganizationContactInfoList();

            string ComboFilter = "";
            // The legend is built only for a non-empty function type other than "All" in any
            // letter case. For example, "all" leaves ComboFilter empty, while "Login" gives the
            // applied-filter label, the function-type label and the runtime label of "Login" in
            // quotes.
            if (FunctionType !="" && FunctionType != null && FunctionType.ToUpper() != "All".ToUpper())
            {
                ComboFilter = FilterLabelConstant.FilterApplied_Label  + FilterLabelConstant.FunctionType_Label  + "=\"" + LabelMgr.GetRuntimeLabel(FunctionType) + "\"";
            }
            
            DataAccessor dataAccessor = new DataAccessor();
            DataRequest<AuditTrailDDO> request = new DataRequest<AuditTrailDDO>();
            AuditTrailFilterDef def = new AuditTrailFilterDef();
            // The date range filter goes straight into FilterList, while the user and function
            // type filters below go through AddFilterValues.
            var dr = def.CreateTimeDateRange;
            dr.StartDate = FromDate;
            dr.EndDate = ToDate;
            request.FilterList.Add(new List<BaseDO>() { dr });
            // The UserID filter is passed as the request's login name rather than as a search
            // filter, and it is also printed as the report's creator.
            request.LoginName = UserID;
            request.IsReport = true;
            if (!String.IsNullOrEmpty(UserName))
            {
                // A fresh filter definition supplies each filter object, so the user and function
                // type filters are separate instances.
                def = new AuditTrailFilterDef();
                var f = def.User;                
                f.ItemValues = UserName;

                request.AddFilterValues(new List<BaseDO>() { f});
            }

            // Unlike the legend check above, this adds the function type filter for any non-empty
            // value, including "All".
            if (!String.IsNullOrEmpty(FunctionType))
            {
                def = new AuditTrailFilterDef();
                var f = def.FunctionType;
                f.ItemValues = FunctionType;
                request.AddFilterValues(new List<BaseDO>() { f });
            }

            // Records are ordered by CreateTime descending, newest first, before they are
            // converted.
            var list = dataAccessor.Search<AuditTrailDDO>(request).OrderByDescending(c => c.CreateTime).ToList();

            
            List<AuditTrailDTO> data = new List<AuditTrailDTO>();

            if(list != null && list.Count >0)
            {
                foreach (AuditTrailDDO record in list)
                {
                    // Every row gets the same header values and the full record count, so the
                    // report can read the header fields from any row.
                    data.Add(DDOtoDTO(record,FromDate,ToDate,OrganizationContactInfoList,UserID,list.Count, ComboFilter));
                }
            }
            else if(data.Count == 0)
            {
                // With no matching records, a single row is returned that carries only header
                // fields (contact info, creation time, dates, legend and creator), so the report
                // still renders its header.
                AuditTrailDTO dto = new AuditTrailDTO();
                if (OrganizationContactInfoList != null && OrganizationContactInfoList.Count > 0)
                {
                    dto.CompanyName = StringUtilities.FormatEmptyStringWithDash(OrganizationContactInfoList[0]);
                    dto.Address = StringUtilities.FormatEmptyStringWithDash(OrganizationContactInfoList[1]);
                    dto.Phone = StringUtilities.FormatEmptyStringWithDash(OrganizationContactInfoList[2]);
                    dto.Fax = StringUtilities.FormatEmptyStringWithDash(OrganizationContactInfoList[3]);
                    dto.WebAddress = StringUtilities.FormatEmptyStringWithDash(OrganizationContactInfoList[4]);
                }
                dto.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
                dto.StartDate = StringUtilities.FormatEmptyStringWithDash(DateUtilities.ConvertToDateString(FromDate));
                dto.EndDate = StringUtilities.FormatEmptyStringWithDash(DateUtilities.ConvertToDateString(ToDate));
                dto.ComboFilter = StringUtilities.FormatNullStringWithEmpty(ComboFilter);
                dto.CreatedBY = StringUtilities.FormatEmptyStringWithDash(UserID);
                data.Add(dto);
            }
            return data;
        }

        /// <summary>
        /// Converts the DD object to DTO
        /// </summary>
        /// <param name="record">AuditTrailDDO object</param>
        /// 
        /// <returns>AuditTrailDTO object</returns>
        /// 
        private static AuditTrailDTO DDOtoDTO(AuditTrailDDO record, DateTime StartDate, DateTime EndDate, List<string> InfoList,string userId, long TotalRecords, string ComboFilterLegend)
        {
            AuditTrailDTO dto = new AuditTrailDTO();
            // Header fields are filled the same way as in the empty-result row of GetAudiTrail;
            // keep both in step when adding a header field.
            dto.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
            dto.StartDate = StringUtilities.FormatEmptyStringWithDash(DateUtilities.ConvertToDateString(StartDate));
            dto.EndDate = StringUtilities.FormatEmptyStringWithDash(DateUtilities.ConvertToDateString(EndDate));
            dto.ComboFilter = StringUtilities.FormatNullStringWithEmpty(ComboFilterLegend);
            // A missing create time shows as "-". Function type and event name are shown through
            // runtime label lookups, and each text field becomes a dash when empty.
            dto.CreateTime = record.CreateTime != null ? DateUtilities.ConvertToDateTimeString(record.CreateTime) : "-" ;
            dto.FuntionType =  StringUtilities.FormatEmptyStringWithDash(LabelMgr.GetRuntimeLabel(record.FunctionType));
            dto.UserID = StringUtilities.FormatEmptyStringWithDash(CommonLabelConstants.OutputUserNameDisplay(record.UserLogin));
            dto.EventType = StringUtilities.FormatEmptyStringWithDash(LabelMgr.GetRuntimeLabel(record.EventName));
            // Detail text is reformatted by SetDetails, which handles the '~' and '&' separated
            // format.
            dto.Detail = CommonLogicMgr.SetDetails(record.Detail);
            dto.TotalRecords = StringUtilities.FormatEmptyStringWithDash(TotalRecords.ToString());
            dto.CreatedBY = StringUtilities.FormatEmptyStringWithDash(userId);

            if (InfoList != null && InfoList.Count > 0)
            {
                // These indexes follow the order built by GetOrganizationContactInfoList: 0 name,
                // 1 address, 2 phone, 3 fax, 4 web address.
                dto.CompanyName = StringUtilities.FormatEmptyStringWithDash(InfoList[0]);
                dto.Address = StringUtilities.FormatEmptyStringWithDash(InfoList[1]);
                dto.Phone = StringUtilities.FormatEmptyStringWithDash(InfoList[2]);
                dto.Fax = StringUtilities.FormatEmptyStringWithDash(InfoList[3]);
                dto.WebAddress = StringUtilities.FormatEmptyStringWithDash(InfoList[4]);
            }

            return dto;

        }

    }    
}
