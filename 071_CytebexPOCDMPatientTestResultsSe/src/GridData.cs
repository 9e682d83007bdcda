/*
 * Builds the patient test results grid for one request. It reads paging, user, location and date
 * values from fixed positions in request.Parameters and optional filters by name, turns them into
 * a DataRequest filter list, runs DataAccessor.Search and converts the TestRecordDDO rows into
 * PatientTestDTOs. An Alert value of "Flag_Record_All_Alert" hands the work to
 * _GetAlertedPatientTestsRecord, which builds its own fixed filter set. Any other request merges
 * the user's saved patient filter config with request overrides and a client-sent JSON filter set.
 * Both paths set msg through FilterMgr.FilterServerMsg when the search reports the count went over
 * the allowed limit, and leave it null otherwise.
 */
using Cytebex.POC.Common.ClientComm;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.PatientTestResultsManagement;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using Cytebex.POC.DM.TemplateService;
using System.Web.Script.Serialization;

namespace Cytebex.POC.DM.PatientTestResultsServerUIService
{
    public class GridData
    {
        /// <summary>
        /// Positional layout: Parameters[1] is the page, [2] the page size, [3] the user id for the
        /// filter config, [4] the location, and [5] and [6] the start and end date strings. Indices
        /// up to 6 are read unconditionally. Returns an empty list, not null, when the search finds
        /// nothing.
        /// </summary>
        public static List<PatientTestDTO> LoadGridData(RequestDO request, ResponseDO response, out string msg)
        {
            List<TestRecordDDO> testRecordDDOs = new List<TestRecordDDO>();
            var userId = request.Parameters[3].Value;
            DataRequest<TestRecordDDO> dr = new DataRequest<TestRecordDDO>();

            int page = 1;
            // When the text doesn't parse, TryParse stores 0 rather than keeping 1, and the page >
            // 0 check below then starts at row 0. A non-numeric page size likewise becomes 0 and
            // goes into dr.PageSize as is.
            int.TryParse(request.Parameters[1].Value, out page);

            int pageSize = 500;
            int.TryParse(request.Parameters[2].Value, out pageSize);

            var locationId = request.Parameters[4].Value;
            var StartDateStr = request.Parameters[5].Value;
            var EndDateStr = request.Parameters[6].Value;

            string filterDO = null;
            string FlagID = null;
            string AlertStatus = null;
            string TransferStatus = null;
            long DeviceModelPKID = 0;
            msg = null;

            string Alert = "";
            // The Alert parameter is read twice: here as a mode switch, and in the other branch as
            // a flag name to look up.
            var _alert = request.Parameters.Where(c => c.Name == "Alert").FirstOrDefault();
            if (_alert != null)
            {
                Alert = _alert.Value;
            }

            if (Alert == "Flag_Record_All_Alert")
            {
                // Convert.ToInt32 throws on non-numeric location text in this branch, while the
                // other branch passes locationId on as a string.
                int LocationPKID = Convert.ToInt32(locationId);

                var _defaultGlobalDateRange = FilterMgr.GetDefaultGlobalDateRange();
                // A missing date string falls back to the global default range; the other branch
                // has no such fallback and converts the strings as given.
                DateTime StartDate = StartDateStr != null ? DateUtilities.ConvertToDateTime(StartDateStr, "00:00") : _defaultGlobalDateRange.StartDate;
                DateTime EndDate = EndDateStr != null ? DateUtilities.ConvertToDateTime(EndDateStr, "00:00") : _defaultGlobalDateRange.EndDate;
                testRecordDDOs = _GetAlertedPatientTestsRecord(request.LoginName, LocationPKID, StartDate, EndDate, out msg);
            }
            else
            {
                var da = new DataAccessor();

                var param = request.Parameters.Where(c => c.Name == "FilterDO").FirstOrDefault();
                if (param != null)
                {
                    filterDO = param.Value;
                }
                var p_FlagID = request.Parameters.Where(c => c.Name == "Alert").FirstOrDefault();
                if (p_FlagID != null)
                {
                    var flagName = p_FlagID.Value;
                    // Resolves the flag by its Name; when no flag matches, FlagID stays null and
                    // the saved Alert filter keeps its stored value.
                    var fg = da.LoadQuery<FlagDO>(MergeOption.OverwriteChanges).Where(c => c.Name == flagName).FirstOrDefault();
                    if (fg != null)
                    {
                        FlagID = fg.ID.ToString();
                    }
                }

                var p_AlertStatus = request.Parameters.Where(c => c.Name == "AlertStatus").FirstOrDefault();
                if (p_AlertStatus != null)
                {
                    AlertStatus = p_AlertStatus.Value;
                }
                var p_TransferStatus = request.Parameters.Where(c => c.Name == "TransferStatus").FirstOrDefault();
                if (p_TransferStatus != null)
                {
                    TransferStatus = p_TransferStatus.Value;
                }
                var p_DeviceModelPKID = request.Parameters.Where(c => c.Name == "DeviceModelPKID").FirstOrDefault();
                if (p_DeviceModelPKID != null)
                {
                    // Only values above 0 override the saved filter below, so 0 and a missing
                    // parameter both leave it unchanged.
                    DeviceModelPKID = Convert.ToInt32(p_DeviceModelPKID.Value);
                }

                IFilterMgr mgr = new FilterMgr();
                // The user's saved patient filter config supplies the base CombFilters and the
                // date range filter; request values override single filters before they are added.
                var patientRecordFilterDef = mgr.LoadFilterConfig<PatientRecordFilterConfigDO>(userId, FilterMgr.FilterFunctonType.Patient.ToString());

                foreach (var filter in patientRecordFilterDef.CombFilters)
                {
                    if (filter.Name == "Alert")
                    {
                        if (FlagID != null)
                        {
                            var outOfRangFlag = AppCacheMgr.GetInstance().GetFlagIntIDByName(FlagDef.OUTOFRANGE);
                            // Out-of-range searches also cover the critical-range flag: if the two
                            // flag ids were 4 and 5, ItemValues becomes "4~5".
                            if (Convert.ToInt32(FlagID)==outOfRangFlag)
                            {
                                var outOfCriticalRangFlag = AppCacheMgr.GetInstance().GetFlagIntIDByName(FlagDef.OUTOFCRITICALRANGE);
                                filter.ItemValues = FlagID + "~" + outOfCriticalRangFlag;
                            }
                            else
                            {
                                filter.ItemValues = FlagID;
                            }
                        }
                    }
                    else if (filter.Name == "AlertStatus")
                    {

                        if (AlertStatus != null)
                        {
                            filter.ItemValues = AlertStatus;
                        }
                    }
                    else if (filter.Name == "TransferStatus")
                    {

                        if (TransferStatus != null)
                        {
                            filter.ItemValues = TransferStatus;
                        }
                    }
                    else if (filter.Name == "DeviceModelPKID" )
                    {

                        if (DeviceModelPKID > 0)
                        {
                            filter.ItemValues = DeviceModelPKID.ToString();
                        }
                    }
                    
                    // Filters with no value, saved or overridden, are left out of the query.
                    if (filter.ItemValues != null)
                    {
                        dr.FilterList.Add(new List<BaseDO> { filter });
                    }
                }

                PatientTestRecordFilterDef def = new PatientTestRecordFilterDef();

                // location
                FilterDO locationFilter = def.LocationPKID;
                // Location comes from a new PatientTestRecordFilterDef, not from the saved config,
                // and takes the raw Parameters[4] text.
                locationFilter.ItemValues = locationId;
                dr.FilterList.Add(new List<BaseDO> { locationFilter });

                // Date Range
                var dateRangeDef = patientRecordFilterDef.DateRangeFilter;
                // The saved date range is overwritten with the request dates at 00:00, so the
                // stored dates don't reach the query.
                dateRangeDef.StartDate = DateUtilities.ConvertToDateTime(StartDateStr, "00:00");
                dateRangeDef.EndDate = DateUtilities.ConvertToDateTime(EndDateStr, "00:00");
                dr.FilterList.Add(new List<BaseDO> { dateRangeDef });
                {
                    // Filters sent by the client as JSON are appended without the ItemValues null
                    // check, and nothing here removes a saved filter with the same Name.
                    if (filterDO != null)
                    {
                        JavaScriptSerializer json = new JavaScriptSerializer();
                        PatientRecordFilterConfigDO filterDeo = json.Deserialize<PatientRecordFilterConfigDO>(filterDO);
                        foreach (var filter in filterDeo.CombFilters)
                        {
                            if (filter.Name == "Alert")
                            {
                                var outOfRangFlag = AppCacheMgr.GetInstance().GetFlagIntIDByName(FlagDef.OUTOFRANGE);
                                // Same widening as above, but only when the client sent exactly
                                // the out-of-range id as text.
                                if (filter.ItemValues == outOfRangFlag.ToString())
                                {
                                    var outOfCriticalRangFlag = AppCacheMgr.GetInstance().GetFlagIntIDByName(FlagDef.OUTOFCRITICALRANGE);
                                    filter.ItemValues = filter.ItemValues + "~" + outOfCriticalRangFlag;
                                }
                            }
                            dr.FilterList.Add(new List<BaseDO> { filter });
                        }
                    }

                    dr.RequestedStartRowNum = 0;
                    if (page > 0)
                    {
                        // Pages are 1-based: page 3 with a size of 500 starts at row 1000.
                        dr.RequestedStartRowNum = (page - 1) * pageSize;
                    }
                    dr.PageSize = pageSize;
                    dr.LoginName = request.LoginName;

                    testRecordDDOs = da.Search<TestRecordDDO>(dr);
                    da.Dispose();
                    if (dr.OverLimit)
                    {
                        // dr is read after Search for OverLimit and the two counts that
                        // FilterServerMsg turns into the message.
                        msg = FilterMgr.FilterServerMsg(dr.AllowedCountLimit, dr.QueryCount);
                    }

                }
            }

            List<PatientTestDTO> patientTestDTOs = new List<PatientTestDTO>();
            if (testRecordDDOs != null && testRecordDDOs.Count > 0)
            {
                PatientTestConverter converter = new PatientTestConverter();
                patientTestDTOs = converter.DDOs2PatientTestDTOs(testRecordDDOs);

            }
            return patientTestDTOs;
        }

        /// <summary>
        /// Fixed query for alerted records at one location: location, test date range, the Alert
        /// filter with the literal all-alert value and the AlertStatus filter set to "2". The
        /// userId argument receives the caller's LoginName and is used only as dr.LoginName. No
        /// paging values are set on dr here.
        /// </summary>
        private static List<TestRecordDDO> _GetAlertedPatientTestsRecord(string userId, int LocationPKID, DateTime StartDate, DateTime EndDate, out string msg)
        {
            msg = null;
            var da = new DataAccessor();
            DataRequest<TestRecordDDO> dr = new DataRequest<TestRecordDDO>();

            PatientTestRecordFilterDef def = new PatientTestRecordFilterDef();

            // location
            FilterDO locationFilter = def.LocationPKID;
            locationFilter.ItemValues = LocationPKID.ToString();
            dr.FilterList.Add(new List<BaseDO> { locationFilter });


            // Uses the definition's TestDateRange rather than the user's saved DateRangeFilter;
            // the dates arrive already as DateTime values.
            var dateRangeDef = def.TestDateRange;
            dateRangeDef.StartDate = DateUtilities.ConvertToDateTime(StartDate);
            dateRangeDef.EndDate = DateUtilities.ConvertToDateTime(EndDate);
            dr.FilterList.Add(new List<BaseDO> { dateRangeDef });

            FilterDO Alert = def.Alert;
            Alert.ItemValues ="Flag_Record_All_Alert";
            dr.FilterList.Add(new List<BaseDO> { Alert });

            FilterDO AlertFilter = def.AlertStatus;
            AlertFilter.ItemValues = "2";  
            dr.FilterList.Add(new List<BaseDO> { AlertFilter });

            dr.LoginName = userId;

            List<TestRecordDDO> testRecordDDOs = da.Search<TestRecordDDO>(dr);
            
            da.Dispose();
            if (dr.OverLimit)
            {
                msg =FilterMgr.FilterServerMsg(dr.AllowedCountLimit,dr.QueryCount);
            }
            return testRecordDDOs;
        }

        
    }
}
