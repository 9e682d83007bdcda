/*
 * Serves the device-event log's combined-filter requests. Process picks one of five handlers from
 * the request command. Each handler reads values from request.Parameters and puts its result in
 * response.Data. Filters sent from the client arrive as JSON and are deserialized into a
 * DeviceEventsRecordFilterConfigDO. Saved filters are stored and loaded through IFilterMgr under
 * the DeviceEventsRecordLog type. Either way, the filters become entries in a DataRequest
 * FilterList, which DataAccessor.Search runs before the rows are converted to DTOs. Save and
 * delete return the refreshed list of saved-view headers.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.CannedComments;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.DM.PatientTestResultsManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.UserManagement;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Objects;
using System.Linq;
using System.Web.Script.Serialization;

namespace Cytebex.POC.DM.DeviceServerUIService
{
    public class DeviceEventsComboFilterHandler : BaseHandler
    {
        /// <summary>
        /// Runs the chosen handler inside DMExceptionMgr.Process, which records failures in
        /// exceptionStatusDO. An unrecognised command hits the default branch and returns the
        /// response from CreateResponseDO unchanged.
        /// </summary>
        public override ResponseDO Process(RequestDO request)
        {
            var response = CreateResponseDO(request);
            var exceptionStatusDO = new ExceptionStatusDO();

            DMExceptionMgr.Process(
                   delegate()
                   {
                       switch (request.Command)
                       {
                           case "LoadComboFilterConfig":
                               response = LoadComboFilterConfigHandler(request, response);
                               break;
                           case "ApplyComboFilter":
                               response = ApplyComboFilterHandler(request, response);
                               break;
                           case "SaveComboFilter":
                               response = SaveComboFilterHandler(request, response);
                               break;
                           case "ApplySavedComboFilter":
                               response = ApplySavedComboFilterHandler(request, response);
                               break;
                           case "DeleteSavedComboFilter":
                               response = DeleteSavedComboFilterHandler(request, response);
                               break;
                           default:
                               break;
                       }
                   }, exceptionStatusDO, null);
            // On failure, Data is replaced by a parameterized failure label carrying the exception
            // message, so any partial result a handler set is discarded.
            if (!exceptionStatusDO.Success)
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, exceptionStatusDO.Message);
            }
            return response;
        }

        public ResponseDO LoadComboFilterConfigHandler(RequestDO request, ResponseDO response)
        {
            var deviceEventsRecordFilterViewConfigDO = new DeviceEventsRecordFilterViewConfigDO();
            // This name match is case-insensitive through ToUpper, while the other handlers
            // compare names exactly. If no UserID parameter exists, FirstOrDefault yields null,
            // .Value throws, and Process reports the failure.
            var userID = request.Parameters.Where(c => c.Name.ToUpper() == "UserID".ToUpper()).FirstOrDefault().Value;
            IFilterMgr filterMgr = new FilterMgr();

            // Both the user's filter configuration and their saved-view headers are returned in
            // one object, so the client gets everything it needs to build the filter panel in a
            // single call.
            deviceEventsRecordFilterViewConfigDO.FilterConfigDO = filterMgr.LoadFilterConfig<DeviceEventsRecordFilterConfigDO>(userID, FilterMgr.FilterFunctonType.DeviceEventsRecordLog.ToString());
            deviceEventsRecordFilterViewConfigDO.FilterViewConfigDO = filterMgr.LoadViewHeaders(userID, (FilterMgr.FilterFunctonType.DeviceEventsRecordLog.ToString()));
            response.Data = deviceEventsRecordFilterViewConfigDO;
            return response;
        }

        public ResponseDO ApplyComboFilterHandler(RequestDO request, ResponseDO response)
        {
            var deviceEventsRecordDTOandFilterConfigDTO = new DeviceEventsRecordDTOandFilterConfigDTO();
            var userID = request.Parameters.Where(c => c.Name == "UserID").FirstOrDefault().Value;
            var filterDO = request.Parameters.Where(c => c.Name == "FilterDO").FirstOrDefault().Value;
            // LocationID is passed to GetFilteredResults, which always adds it as a location
            // filter, even if the JSON filter holds none.
            var configuredLocation = request.Parameters.Where(c => c.Name == "LocationID").FirstOrDefault().Value;
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            // filterDO holds a JSON string whose shape must match
            // DeviceEventsRecordFilterConfigDO. The deserialized object is also echoed back in the
            // response.
            DeviceEventsRecordFilterConfigDO filterConfig = serializer.Deserialize<DeviceEventsRecordFilterConfigDO>(filterDO);
            
            deviceEventsRecordDTOandFilterConfigDTO.filterConfigDO = filterConfig;
            deviceEventsRecordDTOandFilterConfigDTO.testRecordDTOList = GetFilteredResults(filterConfig, userID, configuredLocation);
            response.Data = deviceEventsRecordDTOandFilterConfigDTO;
            return response;
        }

        public ResponseDO SaveComboFilterHandler(RequestDO request, ResponseDO response)
        {
            var comboFilterConfig = new DeviceEventsRecordFilterConfigDO();
            var userID = request.Parameters.Where(c => c.Name == "UserID").FirstOrDefault().Value;
            var filterDO = request.Parameters.Where(c => c.Name == "FilterDO").FirstOrDefault().Value;
            // The description and share flag are read by position (indexes 4 and 5), not by name,
            // so the client must send parameters in a fixed order. Convert.ToBoolean accepts
            // "true" or "false" in any case and throws on other text.
            var description = request.Parameters[4].Value;
            var isShare = Convert.ToBoolean(request.Parameters[5].Value);
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            comboFilterConfig = serializer.Deserialize<DeviceEventsRecordFilterConfigDO>(filterDO);
            IFilterMgr filterMgr = new FilterMgr();
            filterMgr.SaveMyView<DeviceEventsRecordFilterConfigDO>(description, userID, FilterMgr.FilterFunctonType.DeviceEventsRecordLog.ToString(), comboFilterConfig, isShare);
            // Headers are reloaded after saving, so the response already lists the new view.
            var myViewHeaders = filterMgr.LoadViewHeaders(userID, (FilterMgr.FilterFunctonType.DeviceEventsRecordLog.ToString()));
            response.Data = myViewHeaders;
            return response;
        }

        public ResponseDO ApplySavedComboFilterHandler(RequestDO request, ResponseDO response)
        {
            var deviceEventsRecordDTOandFilterConfigDTO = new DeviceEventsRecordDTOandFilterConfigDTO();
            var userID = request.Parameters.Where(c => c.Name == "UserID").FirstOrDefault().Value;
            // The saved view's name is taken from position 2 of the parameter list.
            var savedFilterName = request.Parameters[2].Value;
            IFilterMgr filterMgr = new FilterMgr();
            DataAccessor dataAccessor = new DataAccessor();
            DataRequest<DeviceEventsDDO> dataRequest = new DataRequest<DeviceEventsDDO>();
            // The saved view is looked up by name, filter type and user together.
            MyViewHeader mvh = new MyViewHeader();
            mvh.Name = savedFilterName;
            mvh.Type = FilterMgr.FilterFunctonType.DeviceEventsRecordLog.ToString();
            mvh.UserID = userID;

            DeviceEventsRecordFilterConfigDO filterConfig = filterMgr.LoadMyViewConfigDO<DeviceEventsRecordFilterConfigDO>(mvh);
            filterMgr.LoadFilterOutboundData(filterConfig.CombFilters.ToList());
            // Only combo filters with Display set are applied. Each one goes into FilterList as
            // its own single-item list.
            foreach (var filterDO in filterConfig.CombFilters)
            {
                if (filterDO.Display)
                {
                    dataRequest.FilterList.Add(new List<BaseDO> { filterDO });
                }
            }
            if (filterConfig.GlobalLocation != null)
            {
                // ItemValues must be numeric text, or Convert.ToInt64 throws. The location's
                // SequenceNum is copied onto the filter only when the row is found, but the filter
                // is added either way.
                long locID = Convert.ToInt64(filterConfig.GlobalLocation.ItemValues);
                LocationDO locationDO = dataAccessor.LoadQuery<LocationDO>().Where(c => c.ID == locID).FirstOrDefault();
                if (locationDO != null)
                {
                    filterConfig.GlobalLocation.SequenceNum = locationDO.SequenceNum;
                }
                dataRequest.FilterList.Add(new List<BaseDO> { filterConfig.GlobalLocation });
            }
            if (filterConfig.DateRangeFilter != null && filterConfig.DateRangeFilter.Display)
            {
                var startDate = filterConfig.DateRangeFilter.StartDate;
                // Year 1 is the default DateTime, meaning the date is unset. The filter is added
                // when at least one end is set. For example, an unset start with a set end still
                // adds it.
                if (startDate.Year != 1 || filterConfig.DateRangeFilter.EndDate.Year != 1)
                {
                    dataRequest.FilterList.Add(new List<BaseDO> { filterConfig.DateRangeFilter });

                }
            }
            // LoginName carries the user into the search alongside the filters.
            dataRequest.LoginName = userID;
            var searchResult = dataAccessor.Search<DeviceEventsDDO>(dataRequest);
            var deviceEventsRecordDTOList = DeviceEventsDTOConverter.DDOs2DTOs(searchResult);
            deviceEventsRecordDTOandFilterConfigDTO.filterConfigDO = filterConfig;
            deviceEventsRecordDTOandFilterConfigDTO.testRecordDTOList = deviceEventsRecordDTOList;
            response.Data = deviceEventsRecordDTOandFilterConfigDTO;
            dataAccessor.Dispose();
            return response;
        }

        public ResponseDO DeleteSavedComboFilterHandler(RequestDO request, ResponseDO response)
        {
            var userID = request.Parameters.Where(c => c.Name == "UserID").FirstOrDefault().Value;
            var description = request.Parameters[2].Value;
            IFilterMgr filterMgr = new FilterMgr();
            var type = FilterMgr.FilterFunctonType.DeviceEventsRecordLog.ToString();
            // The view is deleted by description, user and type. The headers are then reloaded so
            // the client sees the shortened list.
            filterMgr.DeleteMyView(description, userID, type);
            var myViewHeaders = filterMgr.LoadViewHeaders(userID, (FilterMgr.FilterFunctonType.DeviceEventsRecordLog.ToString()));
            response.Data = myViewHeaders;
            return response;
        }

        /// <summary>
        /// Builds and runs the search for an unsaved filter. Unlike ApplySavedComboFilterHandler,
        /// it always adds the request's location and ignores the Display flags. It adds every combo
        /// filter and any date range with either end set.
        /// </summary>
        private List<DeviceEventsDTO> GetFilteredResults(TemplateService.DeviceEventsRecordFilterConfigDO config, string userId,string location)
        {
            DataAccessor dataAccessor = new DataAccessor();
            DataRequest<DeviceEventsDDO> dataRequest = new DataRequest<DeviceEventsDDO>();
            DeviceEventsFilterDef filterSetup = new DeviceEventsFilterDef();

            // A fresh DeviceEventsFilterDef supplies the location filter, whose ItemValues is
            // overwritten with the location string taken from the request.
            var locationFilter = filterSetup.LocationPKID;
            locationFilter.ItemValues = location;
            dataRequest.FilterList.Add(new List<BaseDO> { locationFilter });
            if(config.DateRangeFilter != null)
            {             
                // Comparing with DateTime.MinValue is the same unset test as the year-1 check in
                // the saved-filter path.
                if (config.DateRangeFilter.StartDate != DateTime.MinValue || config.DateRangeFilter.EndDate != DateTime.MinValue)
                {
                    dataRequest.FilterList.Add(new List<BaseDO> { config.DateRangeFilter });
                }
            }
            // Every combo filter is added whatever its Display value. A null CombFilters would
            // throw here.
            foreach (var filterDo in config.CombFilters)
            {
                dataRequest.FilterList.Add(new List<BaseDO> { filterDo });
            }
            dataRequest.LoginName = userId;
            var searchResult = dataAccessor.Search<DeviceEventsDDO>(dataRequest);
            // The found rows are converted to DTOs before the accessor is disposed, and the list
            // is returned to be paired with the submitted configuration.
            var deviceEventsRecordDTOList = DeviceEventsDTOConverter.DDOs2DTOs(searchResult);
            dataAccessor.Dispose();
            return deviceEventsRecordDTOList;
        }
    }
}
