/*
 * Routes data-log grid commands from a request to handlers that load test records, manage combo
 * filters and saved views, and store grid column layouts. Execute selects a handler by command
 * name, and each handler writes its result or error into the shared response object. The record
 * loaders build a DataRequest of filter groups, run DataAccessor.Search, and map the rows to
 * DataLogDTOs through _DDOs2DTOs. Most handlers run their work through DMExceptionMgr.Process and
 * then read the ExceptionStatusDO to choose between the data and a localized failure message.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.PatientTestResultsManagement;
using Cytebex.POC.DM.TemplateService;
using System;
using Cytebex.POC.DM.Utilities;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.ExceptionManagement;
using System.Web.Script.Serialization;
using Cytebex.POC.DM.CommonLogicMgmt;
using System.Data.Objects;

namespace Cytebex.POC.DM.PatientTestResultsServerUIService
{
    /// <summary>
    /// Holds no per-request state apart from the record manager, so one instance can serve many
    /// requests, but every handler expects request parameters at fixed positions.
    /// </summary>
    public class DataLogCmdExecuter : ICmdExecuter
    {
        #region Fields
        private readonly PatientTestRecordMgr _patientTestRecordMgr;
        #endregion
        #region Constructors
        public DataLogCmdExecuter()
        {
            _patientTestRecordMgr = new PatientTestRecordMgr();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Execute ignores the values the handlers return and relies on them filling in the
        /// response it passes in. Request type, GUID and command are copied first so that even an
        /// error reply can be matched to its request.
        /// </summary>
        public ResponseDO Execute(Cytebex.POC.DM.Framework.RequestDO request)
        {
            string controlType = "";
            string userID = "";
            string columnDef;

            ResponseDO response = new ResponseDO { RequestType = request.RequestType, RequestGuid = request.RequestGuid, Command = request.Command };
            try
            {
                switch (request.Command)
                {
                    case "InitialLoad":
                        _InitialLoadHandler(request, response);
                        break;
                    case "LoadComboFilterConfig":
                        _loadComboFilterConfigHandler(request, response);
                        break;
                    case "ApplyComboFilter":
                        _applyComboFilterHandler(request, response);
                        break;
                    case "SaveComboFilter":
                        _saveComboFilterHandler(request, response);
                        break;
                    case "ApplySavedComboFilter":
                        _applySavedComboFilterHandler(request, response);
                        break;
                    case "DeleteSavedComboFilter":
                        _deleteSavedComboFilterHandler(request, response);
                        break;
                    case "SaveControlConfig":
                        controlType = "DataLogControlConfig";
                        // For this command, position 1 holds the user key and position 2 holds the
                        // column definitions as JSON. The config is always stored under the
                        // "DataLogControlConfig" control type.
                        userID = request.Parameters[1].Value;
                        columnDef = request.Parameters[2].Value;
                        response.Data = _saveControlConfig(controlType, userID, columnDef);
                        break;
                    // An unknown command is not thrown. It comes back as an error response whose
                    // data is a plain string.
                    default:
                        response.Error = true;
                        response.Data = "Unsupported command";
                        break;
                }
            }
            catch (Exception exception)
            {
                // Any exception escaping a handler, including the one _saveControlConfig throws on
                // failure, becomes an error response carrying only the exception message.
                response.Error = true;
                response.Data = exception.Message;
            }

            return response;
        }
        #endregion
		#region InitialLoad Handler
        /// <summary>
        /// Fills one DataLogContentData with filter config, saved-view headers, column config, the
        /// first grid page and an over-limit message, so the page can render from a single round
        /// trip.
        /// </summary>
        private ResponseDO _InitialLoadHandler(RequestDO request, ResponseDO response)
        {
            DataLogContentData _dataLogContentData = new DataLogContentData();

            //Assign the default data into dataLogContentData
            ExceptionStatusDO exceptionObj = new ExceptionStatusDO();
            DMExceptionMgr.Process( delegate
            {
                // Position 3 is the key passed to both LoadFilterConfig and LoadViewHeaders here.
                // _LoadGridData reads the same position again as the view name for its date-range
                // defaults.
                string locationID = request.Parameters[3].Value;
                IFilterMgr filterMgr = new FilterMgr();
                _dataLogContentData.FilterConfigDO = filterMgr.LoadFilterConfig<DataLogRecordFilterConfigDO>(locationID, FilterMgr.FilterFunctonType.DataLog.ToString(), false);
                _dataLogContentData.FilterViewConfigDO = filterMgr.LoadViewHeaders(locationID, FilterMgr.FilterFunctonType.DataLog.ToString());

                string controlType = "DataLogControlConfig";
                // The column config is keyed by this same parameter, and _loadControlConfig
                // creates and saves defaults the first time.
                _dataLogContentData.ConfigData = _loadControlConfig(controlType, locationID);

                string locName;
                // The out value is the over-limit message from the search, not a location name. It
                // is null when the result fits the limit.
                _dataLogContentData.gridData=_LoadGridData(request, response, out locName);
                _dataLogContentData.Msg=locName;
            }, exceptionObj);

            //Export the results back into response
            if (exceptionObj.Success == true)
            {
                response.Data = _dataLogContentData;
            }
            else
            {
                // The failure text comes from a parameterized label that embeds the message
                // recorded by DMExceptionMgr.Process.
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, exceptionObj.Message);
            }

            return response;

        }
        #endregion InitialLoad Handler

        #region GridData Loader
        /// <summary>
        /// Builds a paged search holding a location filter, a date range and any posted combo
        /// filters, then converts the rows. msg is set only when the search reports it went over
        /// its row limit.
        /// </summary>
        private List<DataLogDTO> _LoadGridData(RequestDO request, ResponseDO response, out string msg)
        {
            // Expected positions are 1 page number, 2 page size, 3 view name, 4 location ID, 5
            // start date and 6 end date. The combo filter JSON is the one value looked up by name.
            string locationID = request.Parameters[4].Value;

            int pageNumber = 1;
            // TryParse overwrites the starting value with 0 when parsing fails, so a bad page
            // number ends up as 0, and a bad page size likewise ends up as 0.
            Int32.TryParse(request.Parameters[1].Value, out pageNumber);

            int pageSize = 500;
            int.TryParse(request.Parameters[2].Value, out pageSize);

            //translate startTime & endTime into Date Format
            string myviewName = request.Parameters[3].Value;
            string startTime = request.Parameters[5].Value;
            string endTime = request.Parameters[6].Value;

            string comboFilter = null;
            msg = null;
            var addedFilter = request.Parameters.Where(c => c.Name == "FilterDO").FirstOrDefault();
            if (addedFilter != null)
            {
                comboFilter = addedFilter.Value;
            }

            DataAccessor dataAccessor = new DataAccessor();

            DataRequest<DataLogTestRecordDDO> dataRequest = new DataRequest<DataLogTestRecordDDO>();

            DataLogRecordFilterDef defDo = new DataLogRecordFilterDef();
            var locationFilterDo = defDo.LocationPKID;
            locationFilterDo.ItemValues = locationID;
            // Each filter goes into its own inner list of FilterList. The location filter
            // definition gets the location ID as its item value.
            dataRequest.FilterList.Add(new List<BaseDO> {  locationFilterDo });

            // there is default global DateRangeDO
            IFilterMgr _filterMgr = new FilterMgr();
            // The date-range filter object is taken from the loaded filter config. Only its start
            // and end dates are replaced with the posted values, both at time 00:00.
            var defaultDO = _filterMgr.LoadFilterConfig<DataLogRecordFilterConfigDO>(myviewName, FilterMgr.FilterFunctonType.DataLog.ToString(), false);
            var dRange = defaultDO.DateRangeFilter;
            dRange.StartDate = DateUtilities.ConvertToDateTime(startTime, "00:00");
            dRange.EndDate = DateUtilities.ConvertToDateTime(endTime, "00:00");
            dataRequest.FilterList.Add(new List<BaseDO> { dRange });
            

            if (comboFilter != null)
            {
                //Deserialize it into dataloglistconfigfilterdo
                JavaScriptSerializer jsSerializer = new JavaScriptSerializer();
                // The JSON must deserialize to a DataLogRecordFilterConfigDO. Only its CombFilters
                // are used here, and each becomes a separate filter group.
                var combfilters = jsSerializer.Deserialize<DataLogRecordFilterConfigDO>(comboFilter);

                //Assign it to the file dataRequest.FilterList
                foreach (var combFilter in combfilters.CombFilters)
                {
                    dataRequest.FilterList.Add(new List<BaseDO> { combFilter });
                }
            }

            dataRequest.RequestedStartRowNum = 0; // first page
            if (pageNumber > 0)
            {
                // The start row is zero-based. For example, page 3 with size 500 gives (3 - 1) *
                // 500 = 1000. A page number of 0 or less keeps the start row at 0.
                dataRequest.RequestedStartRowNum = (pageNumber - 1) * pageSize + 0;
            }
            dataRequest.PageSize = pageSize;
            dataRequest.LoginName = request.LoginName;

            List<DataLogTestRecordDDO> ddos = dataAccessor.Search<DataLogTestRecordDDO>(dataRequest);
            // The accessor sets OverLimit, AllowedCountLimit and QueryCount during Search. The
            // message built from them is returned next to the rows that were returned.
            if (dataRequest.OverLimit)
            {
                msg = Cytebex.POC.DM.CommonLogicMgmt.FilterMgr.FilterServerMsg(dataRequest.AllowedCountLimit, dataRequest.QueryCount);
            }

            List<DataLogDTO> _DataLogRecordDtoList = _DDOs2DTOs(ddos);

            return _DataLogRecordDtoList;
        }
        /// <summary>
        /// A null record list gives an empty list rather than null, so callers can always serialize
        /// the result.
        /// </summary>
        private List<DataLogDTO> _DDOs2DTOs(List<DataLogTestRecordDDO> records)
        {
            List<DataLogDTO> list = new List<DataLogDTO>();

            if (records != null)
            {
                DataLogDTO dto;
                foreach (DataLogTestRecordDDO record in records)
                {
                    dto = _DDO2DTO(record);
                    list.Add(dto);
                }
            }
            return list;
        }

        /// <summary>
        /// A null record gives a DTO with default values. Otherwise every text field is replaced
        /// with a dash when it is null or empty, so the grid never shows blank cells.
        /// </summary>
        private DataLogDTO _DDO2DTO(DataLogTestRecordDDO record)
        {
            DataLogDTO dto = new DataLogDTO();

            if (record != null)
            {
                // The record ID is cast to int, so an ID beyond the int range would not keep its
                // value.
                dto.TestRecordID = (int)record.ID;
                dto.Failed = record.Failed;
                dto.TestType = TestCommonUtils.DashNullOrEmpty(record.TestTypeLabel);
                // TestType keeps the raw label key, while TestTypeLabel holds its runtime
                // translation for display.
                dto.TestTypeLabel = TestCommonUtils.DashNullOrEmpty(LabelMgr.GetRuntimeLabel(record.TestTypeLabel));
                dto.PatientID = TestCommonUtils.DashNullOrEmpty(record.PatientID);
                dto.OperatorName = TestCommonUtils.DashNullOrEmpty(record.OperatorName);
                dto.OperatorID = TestCommonUtils.DashNullOrEmpty(record.OperatorID);
                // The operator ID is HTML-encoded after the dash substitution, so the encoded
                // value is what the grid receives.
                dto.OperatorID = HTMLTagEncoder.Encode(dto.OperatorID);
                dto.DeviceSerialNo = TestCommonUtils.DashNullOrEmpty(record.SerialID);
                dto.DeviceModelName = TestCommonUtils.DashNullOrEmpty(record.DeviceModelDescription);
                dto.CartridgeLotNo = TestCommonUtils.DashNullOrEmpty(record.CartridgeLotNum);
				// Only cartridge types flagged as localizable go through LabelMgr. The others are
				// shown exactly as stored.
				if (record.CartridgeTypeNameLocalizeable == true)// no need to translate if it's not localizeable
                {
                    dto.CartridgeName = TestCommonUtils.DashNullOrEmpty(LabelMgr.GetRuntimeLabel(record.CartridgeTypeName));
                }
                else
                {
                    dto.CartridgeName = TestCommonUtils.DashNullOrEmpty(record.CartridgeTypeName);
                }
                // The location passes through OutputLocationDisplay before the dash check, and the
                // test time becomes a display string through DateUtilities.
                dto.TestLocation = TestCommonUtils.DashNullOrEmpty(CommonLabelConstants.OutputLocationDisplay(record.Location));
                dto.TestTime = DateUtilities.ConvertToDateTimeString(record.TestTime);
            }
            return dto;
        }

        #endregion GridData Loader

        #region Combo Filter Handlers
        /// <summary>
        /// Returns the filter config and the saved-view headers for the key at position 1, the same
        /// pair the initial load puts into its content data.
        /// </summary>
        private object _loadComboFilterConfigHandler(RequestDO request, ResponseDO response)
        {
            DataLogRecordFilterViewConfigDO config = new DataLogRecordFilterViewConfigDO();
            ExceptionStatusDO exceptionObj = new ExceptionStatusDO();
            DMExceptionMgr.Process(delegate
            {
                string locationID = request.Parameters[1].Value;
                IFilterMgr filterMgr = new FilterMgr();
                config.FilterConfigDO = filterMgr.LoadFilterConfig<DataLogRecordFilterConfigDO>(locationID, FilterMgr.FilterFunctonType.DataLog.ToString(), false);
                config.FilterViewConfigDO = filterMgr.LoadViewHeaders(locationID, FilterMgr.FilterFunctonType.DataLog.ToString());
            }, exceptionObj);

            if (exceptionObj.Success)
            {
                response.Data = config;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, exceptionObj.Message);
            }

            return response;
        }

        /// <summary>
        /// Runs a search with a filter config posted as JSON and echoes that config back with the
        /// rows and any over-limit message.
        /// </summary>
        private object _applyComboFilterHandler(RequestDO request, ResponseDO response)
        {
            DataLogRecordDTOandFilterConfigDTO returnDO = new DataLogRecordDTOandFilterConfigDTO();
            ExceptionStatusDO exceptionObj = new ExceptionStatusDO();
            DMExceptionMgr.Process(delegate
            {
                string userId = request.Parameters[1].Value;
                string locID = request.Parameters[3].Value;
                // Position 1 is the user login, position 2 is the filter config JSON and position
                // 3 is the location ID.
                string filterConfigDO = request.Parameters[2].Value;

                JavaScriptSerializer jsSerializer = new JavaScriptSerializer();
                DataLogRecordFilterConfigDO filterConfig = jsSerializer.Deserialize<DataLogRecordFilterConfigDO>(filterConfigDO);
                returnDO.filterConfigDO = filterConfig;
                // Passing returnDO.Msg as the out argument writes the over-limit message straight
                // into the returned object.
                returnDO.testRecordDTOList = _getFilteredResults(filterConfig, userId, locID, out returnDO.Msg);
            }, exceptionObj);

            if (exceptionObj.Success)
            {
                response.Data = returnDO;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, exceptionObj.Message);
            }
            return response;
        }

        /// <summary>
        /// Unlike _LoadGridData, this sets no start row or page size, so paging is left to the
        /// DataRequest defaults.
        /// </summary>
        private List<DataLogDTO> _getFilteredResults(DataLogRecordFilterConfigDO config, string userId, string location, out string msg)
        {
            DataAccessor _dataAccessor = new DataAccessor();
            DataRequest<DataLogTestRecordDDO> dataRequest = new DataRequest<DataLogTestRecordDDO>();

            foreach (var combFilter in config.CombFilters)
            {
                dataRequest.FilterList.Add(new List<BaseDO> { combFilter });
            }

            if (config.DateRangeFilter != null)
            {
                // The date range is added only when at least one bound differs from
                // DateTime.MinValue. A range with both bounds unset therefore adds no date filter.
                if (config.DateRangeFilter.StartDate != DateTime.MinValue || config.DateRangeFilter.EndDate != DateTime.MinValue)
                {
                    dataRequest.FilterList.Add(new List<BaseDO> { config.DateRangeFilter });
                }
            }

            // for the specific location
            DataLogRecordFilterDef defDo = new DataLogRecordFilterDef();
            var locationFilterDo = defDo.LocationPKID;
            locationFilterDo.ItemValues = location;
            // The location filter is always added after the combo and date filters, so results
            // stay limited to the given location.
            dataRequest.FilterList.Add(new List<BaseDO> { locationFilterDo });

            dataRequest.LoginName = userId;

            List<DataLogTestRecordDDO> ddos = _dataAccessor.Search<DataLogTestRecordDDO>(dataRequest);

            msg = "";
            if (dataRequest.OverLimit)
            {
                msg = FilterMgr.FilterServerMsg(dataRequest.AllowedCountLimit, dataRequest.QueryCount);
            }

            List<DataLogDTO> _DataLogRecordDtoList = new List<DataLogDTO>();
            // A null or empty search result gives an empty list, never null.
            if (ddos != null && ddos.Count > 0)
            {
                _DataLogRecordDtoList = _DDOs2DTOs(ddos);
            }

            return _DataLogRecordDtoList;
        }

        /// <summary>
        /// Saves the posted combo filter as a named view for the user and replies with the user's
        /// refreshed view headers, so the new view appears at once.
        /// </summary>
        private object _saveComboFilterHandler(RequestDO request, ResponseDO response)
        {
            DataLogRecordFilterConfigDO config = new DataLogRecordFilterConfigDO();

            ExceptionStatusDO exceptionObj = new ExceptionStatusDO();
            DMExceptionMgr.Process(delegate
            {
                string userId = request.Parameters[1].Value;
                string comboFilter = request.Parameters[2].Value;
                string viewName = request.Parameters[4].Value;
                // Convert.ToBoolean accepts only "True" or "False" in any case, or null as false.
                // Any other text throws and ends up as the failure label.
                bool display = Convert.ToBoolean(request.Parameters[5].Value);

                JavaScriptSerializer jsSerializer = new JavaScriptSerializer();
                config = jsSerializer.Deserialize<DataLogRecordFilterConfigDO>(comboFilter);
                IFilterMgr _filterMgr = new FilterMgr();
                // The display flag from position 5 is passed to SaveMyView together with the view
                // name from position 4 and the user from position 1.
                _filterMgr.SaveMyView<DataLogRecordFilterConfigDO>(viewName, userId, FilterMgr.FilterFunctonType.DataLog.ToString(), config, display);
                MyViewHeader[] remainFilterList = _filterMgr.LoadViewHeaders(userId, FilterMgr.FilterFunctonType.DataLog.ToString());
                response.Data = remainFilterList;
            }, exceptionObj);

            if (!exceptionObj.Success)
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, exceptionObj.Message);
            }
            return response;
        }

        /// <summary>
        /// Loads a saved view by user and name, runs its displayed filters, and returns the stored
        /// config together with the rows.
        /// </summary>
        private object _applySavedComboFilterHandler(RequestDO request, ResponseDO response)
        {
            DataLogRecordDTOandFilterConfigDTO returnDO = new DataLogRecordDTOandFilterConfigDTO();
            ExceptionStatusDO exceptionObj = new ExceptionStatusDO();
            DMExceptionMgr.Process(delegate
            {
                string userId = request.Parameters[1].Value;
                string viewName = request.Parameters[2].Value;
                IFilterMgr filterMgr = new FilterMgr();
                DataAccessor dataAccessor = new DataAccessor();
                DataRequest<DataLogTestRecordDDO> dataRequest = new DataRequest<DataLogTestRecordDDO>();

                MyViewHeader viewHeader = new MyViewHeader();

                viewHeader.Name = viewName;
                viewHeader.Type = FilterMgr.FilterFunctonType.DataLog.ToString();
                viewHeader.UserID = userId;

                // The view is found through a header made only of name, DataLog type and user ID.
                var filterConfig = filterMgr.LoadMyViewConfigDO<DataLogRecordFilterConfigDO>(viewHeader);
                // ToList creates a new list but keeps the same filter objects, so changes
                // LoadFilterOutboundData makes to them are visible in the loop below.
                filterMgr.LoadFilterOutboundData(filterConfig.CombFilters.ToList());

                foreach (var filter in filterConfig.CombFilters)
                {
                    // Filters whose Display flag is false stay in the returned config but do not
                    // restrict the search.
                    if (filter.Display == true)
                    {
                        dataRequest.FilterList.Add(new List<BaseDO> { filter });
                    }
                }

                if (filterConfig.GlobalLocation != null)
                {
                    // The saved global location value must be a numeric ID, because
                    // Convert.ToInt64 throws on any other text.
                    long locID= Convert.ToInt64(filterConfig.GlobalLocation.ItemValues);
                    // OverwriteChanges reloads the location from the store, and the current
                    // sequence number is copied into the saved filter before it is used. If no
                    // location has that ID, the stored number is kept.
                    var foundLocation = dataAccessor.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.ID == locID).FirstOrDefault();

                    if (foundLocation != null) 
                        filterConfig.GlobalLocation.SequenceNum = foundLocation.SequenceNum;
                    

                    dataRequest.FilterList.Add(new List<BaseDO> { filterConfig.GlobalLocation });
                }

                if (filterConfig.DateRangeFilter != null && filterConfig.DateRangeFilter.Display)
                {
                    var startDateTime = filterConfig.DateRangeFilter.StartDate;
                    // Year 1 is the year of DateTime.MinValue, so this test treats both bounds as
                    // unset the same way _getFilteredResults does. The date range must also be
                    // marked for display.
                    if (startDateTime.Year != 1 || filterConfig.DateRangeFilter.EndDate.Year != 1)
                    { dataRequest.FilterList.Add(new List<BaseDO> { filterConfig.DateRangeFilter }); }
                }

                dataRequest.LoginName = userId;

                List<DataLogTestRecordDDO> ddos = dataAccessor.Search<DataLogTestRecordDDO>(dataRequest);

                string msg = "";
                if (dataRequest.OverLimit)
                {
                    msg = FilterMgr.FilterServerMsg(dataRequest.AllowedCountLimit, dataRequest.QueryCount);
                }

                List<DataLogDTO> _DataLogRecordDtoList = new List<DataLogDTO>();
                if (ddos != null && ddos.Count > 0)
                {
                    _DataLogRecordDtoList = _DDOs2DTOs(ddos);
                }
                returnDO.filterConfigDO = filterConfig;
                returnDO.testRecordDTOList = _DataLogRecordDtoList;
                returnDO.Msg = msg;
            }, exceptionObj);

            if (exceptionObj.Success)
            {
                response.Data = returnDO;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, exceptionObj.Message);
            }
            return response;
        }

        /// <summary>
        /// Deletes a saved view by name for the user. The reply data is a message key, not the
        /// remaining view list.
        /// </summary>
        private object _deleteSavedComboFilterHandler(RequestDO request, ResponseDO response)
        {
            ExceptionStatusDO exceptionObj = new ExceptionStatusDO();
            DMExceptionMgr.Process(delegate
            {
                string userID = request.Parameters[1].Value;
                string viewName = request.Parameters[2].Value;
                IFilterMgr _filterMgr = new FilterMgr();
                DataAccessor _dataAccessor = new DataAccessor();
                DataRequest<DataLogTestRecordDDO> dataRequest = new DataRequest<DataLogTestRecordDDO>();

                string type = FilterMgr.FilterFunctonType.DataLog.ToString();
                // The view is matched by name, user ID and the DataLog type together.
                _filterMgr.DeleteMyView(viewName, userID, type);
                MyViewHeader[] remainFilterList = _filterMgr.LoadViewHeaders(userID, FilterMgr.FilterFunctonType.DataLog.ToString());
                response.Data = remainFilterList;
            }, exceptionObj);

            if (exceptionObj.Success)
            {
                // On success the header list stored in response.Data inside the delegate is
                // replaced, so the caller receives only this message key.
                response.Data = "Msg_DeleteViewSuccess";
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, exceptionObj.Message);
            }

            return response;
        }

        #endregion  Combo Filter Handlers

        #region ControlWidth Configure
        /// <summary>
        /// Returns the user's stored control config. When none exists, it builds the default, saves
        /// it so later loads find it, and returns it.
        /// </summary>
        private UIControlDO _loadControlConfig(string controlType, string userID)
        {
            var exceptionObj = new ExceptionStatusDO();

            return DMExceptionMgr.Process(delegate
            {
                IUIConfigMgr controlMgr = (IUIConfigMgr)CommonObjectFactory.CreateObject(ObjectNames.UIConfigMgr);

                UIControlDO returnDO = controlMgr.LoadControlConfig<UIControlDO>(controlType, userID);
                // The exception status is not read here, so the caller receives whatever Process
                // returns if the load fails.
                if (returnDO == null)
                {
                    returnDO = DataLogColControlDef.CreateDefaultControlDO(null);
                    controlMgr.SaveControlConfig(controlType, userID, returnDO);
                }
                return returnDO;
            }, exceptionObj);

        }

        /// <summary>
        /// Rebuilds the column config from defaults with the posted widths, saves it and returns
        /// it. A failure is raised as an exception rather than written into a response.
        /// </summary>
        private UIControlDO _saveControlConfig(string controlType, string userID, string columnDO)
        {
            var exceptionObj = new ExceptionStatusDO();

            UIControlDO savedDO = DMExceptionMgr.Process(delegate
            {
                IUIConfigMgr controlMgr = (IUIConfigMgr)CommonObjectFactory.CreateObject(ObjectNames.UIConfigMgr);

                // Starting from defaults each time means only the column list changes, and it is
                // derived from the posted columns.
                UIControlDO returnDO = DataLogColControlDef.CreateDefaultControlDO(null);

                JavaScriptSerializer ser = new JavaScriptSerializer();
                // The posted JSON must be an array of column objects. Badly formed JSON throws
                // inside Process and is reported through the status object.
                GridControlDO.ColumnDO[] columnList = ser.Deserialize<GridControlDO.ColumnDO[]>(columnDO);

                // ResetColumnWidth works from both the default config and the posted columns, and
                // its result replaces the column list before the config is saved.
                returnDO.gridControlDO.ColumnList = controlMgr.ResetColumnWidth(returnDO, columnList);
                controlMgr.SaveControlConfig(controlType, userID, returnDO);
                return returnDO;
            }, exceptionObj);

            // The failure is thrown as a localized message, and the catch in Execute turns it into
            // an error response.
            if (!exceptionObj.Success)
            {
                throw new Exception(LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, exceptionObj.Message));
            }
            return savedDO;
        }

        #endregion
    }
}
