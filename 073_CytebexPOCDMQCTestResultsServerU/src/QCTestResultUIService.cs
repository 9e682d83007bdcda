/*
 * Serves QC test result screen commands through a set of ICmdExecuter handlers that all follow one
 * pattern. Execute builds a ResponseDO that echoes the request's type, GUID and command, then
 * passes it to a private method. That method runs its work inside DMExceptionMgr.Process with a
 * fresh ExceptionStatusDO. A failed status turns into Error = true with the status message in
 * Data. Most handlers read request.Parameters by position, and index 0 is never read here; the
 * results come back through response.Data and, for filter searches, response.DetailItem.
 * Acknowledgement, canned comments, grid column layout and saved or ad hoc record filters are
 * handled by separate classes that share no state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.QCTestResultsManagement;
using System.Web.Script.Serialization;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Utilities;
using System.Data.Objects;
using Cytebex.POC.DM.TestResultsManagement;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.TestResultsServerUIService;
using Cytebex.POC.DM.CannedComments;
using Cytebex.POC.DM.AppCacheMgmt;


namespace Cytebex.POC.DM.QCTestResultsServerUIService
{
    /// <summary>
    /// Status fields for one test record, attached to an ActionResponseData through its LISStatus
    /// field and tied to the record by TestRecordID.
    /// </summary>
    class LISStatusData
    {
        public int TestRecordID { get; set; }
        public string SentToLIS { get; set; }
        public string Alert { get; set; }
        public string Msg { get; set; }
    }
    /// <summary>
    /// One entry in the list that AcknowledgeHandler puts in response.Data; the acknowledge path
    /// fills TestRecordDTO with the reloaded record after acknowledgement.
    /// </summary>
    class ActionResponseData
    {
        public LISStatusData LISStatus;
        public QCTestDetailDTO TestRecordDTO { get; set; }
    }
    /// <summary>
    /// OnDemandHandler
    /// Command: Acknowledge
    /// </summary>
    public class AcknowledgeHandler : ICmdExecuter
    {
        #region Public Methods
        /// <summary>
        /// Acknowledge has a single command, so there is no dispatch; any command routed to this
        /// handler is treated as an acknowledgement.
        /// </summary>
        public ResponseDO Execute(RequestDO request)
        {
            ResponseDO response = new ResponseDO()
            {
                RequestType = request.RequestType,
                RequestGuid = request.RequestGuid,
                Command = request.Command
            };

            ExceptionStatusDO esDO = _AcknowledgeHandler(request, response);

            // On failure the message replaces whatever Data the handler managed to set, so the
            // client gets either the result list or an error text, never both.
            if (!esDO.Success)
            {
                response.Error = true;
                response.Data = esDO.Message;
            }

            return response;
        }
        #endregion


        #region Private Methods

        /// <summary>
        /// Parameters[1] holds '~'-separated record IDs, [2] the user ID and [3] the application
        /// ID. For example, "12~abc~0~15" acknowledges 12 and 15; "abc" fails to parse and 0 fails
        /// the &gt; 0 check, so both are skipped silently. If a manager call throws, the loop stops
        /// at that record and Data is left unassigned.
        /// </summary>
        private ExceptionStatusDO _AcknowledgeHandler(RequestDO request, ResponseDO response)
        {
            ExceptionStatusDO esDO = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                QCTestRecordMgr QCRecordMgr = new QCTestRecordMgr();
                List<ActionResponseData> responses = new List<ActionResponseData>();
                // An empty value splits into one empty element, which fails to parse, so the
                // response is an empty list rather than an error.
                string[] clickedBatchTestRecordIDs = request.Parameters[1].Value.Split('~');

                if (clickedBatchTestRecordIDs != null)
                {
                    string userID = request.Parameters[2].Value;
                    string applicationID = request.Parameters[3].Value;
                    foreach (string batchTestRecordID in clickedBatchTestRecordIDs)
                    {
                        int QCTestRecordID = 0;
                        bool result = Int32.TryParse(batchTestRecordID, out QCTestRecordID);
                        if (result && QCTestRecordID > 0)
                        {
                            ActionResponseData data = new ActionResponseData();
                            // Marking comes before loading so the returned DTO already shows the
                            // acknowledged state.
                            QCRecordMgr.MarkQCTestAcknowledged(QCTestRecordID, userID, applicationID);
                            QCTestRecordDDO resultData = QCRecordMgr.LoadQCRecordDetail(QCTestRecordID);
                            QCTestConverter converter = new QCTestConverter();
                            data.TestRecordDTO = converter.DDO2QCTestDetailDTO(resultData);
                            responses.Add(data);
                        }
                    }
                }
                // Assigned even when no ID was valid, so the client always receives a list on
                // success.
                response.Data = responses;

            }, esDO);
            return esDO;
        }


        #endregion
    }

    /// <summary>
    /// OnDemand Handler for the canned comment
    /// </summary>
    public class CommentsHandler : ICmdExecuter
    {
        #region ICmdExecuter Members
        public ResponseDO Execute(RequestDO request)
        {
            ResponseDO response = new ResponseDO()
            {
                RequestType = request.RequestType,
                RequestGuid = request.RequestGuid,
                Command = request.Command
            };

            ExceptionStatusDO esDO = null;
            // Any command outside these three leaves esDO null, which the check below reports as
            // an unsupported command.
            switch (request.Command)
            {
                case "LoadCommentsList":
                    esDO = _LoadCommentsHandler(request, response);
                    break;
                case "LoadCannedCommentsList":
                    esDO = _LoadCannedCommentsHandler(request, response);
                    break;
                case "UpdateInsertCannedComment":
                    esDO = _UpdateInsertCannedCommentHandler(request, response);
                    break;
            }

            if (esDO == null)
            {
                response.Error = true;
                response.Data = CommonLabelConstants.Unsupportedcommand;
            }
            else if (!esDO.Success)
            {
                response.Error = true;
                response.Data = esDO.Message;
            }

            return response;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// The canned comment handler writes its result into the response itself; nothing is
        /// assigned to Data here.
        /// </summary>
        private ExceptionStatusDO _UpdateInsertCannedCommentHandler(RequestDO request, ResponseDO response)
        {
            ExceptionStatusDO esDO = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                ICannedCommentHandler cmtHandler = new QCTestResultCannedCommentHandler();
                cmtHandler.UpdateInsertCannedCommentHandler(request, response);
            }, esDO);
            return esDO;
        }

        private ExceptionStatusDO _LoadCannedCommentsHandler(RequestDO request, ResponseDO response)
        {
            ExceptionStatusDO esDO = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                ICannedCommentHandler cmtHandler = new QCTestResultCannedCommentHandler();
                // Unlike the update path, the load returns its list and this method places it in
                // Data.
                response.Data = cmtHandler.LoadCannedCommentsHandler(request, response);
            }, esDO);
            return esDO;
        }

        /// <summary>
        /// Reads parameters by name ("ID", "Format") instead of by position. If "ID" is missing or
        /// empty, nothing runs and Data stays null while the status still reports success. A
        /// non-numeric ID leaves ID at 0. A Format value that bool.TryParse accepts as true
        /// ("true", "True") selects LoadComments(ID); anything else, including a missing Format,
        /// selects LoadCommentsHandler.
        /// </summary>
        private ExceptionStatusDO _LoadCommentsHandler(RequestDO request, ResponseDO response)
        {
            ExceptionStatusDO esDO = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                CommandParameterDO idParm = request.Parameters.Where(c => c.Name == "ID").
                FirstOrDefault();

                if (idParm != null && !string.IsNullOrEmpty(idParm.Value))
                {
                    long ID = 0;
                    long.TryParse(idParm.Value, out ID);
                    bool format = false;
                    // The idParm variable is reused for the Format lookup; ID has already been
                    // parsed, so the earlier value is not needed.
                    idParm = request.Parameters.Where(c => c.Name == "Format").
                    FirstOrDefault();
                    if (idParm != null && !string.IsNullOrEmpty(idParm.Value))
                    {
                        bool.TryParse(idParm.Value, out format);
                    }
                    BaseCannedCommentHandler cmtHandler = new QCTestResultCannedCommentHandler();
                    if (format)
                    {
                        response.Data = cmtHandler.LoadComments(ID);
                    }
                    else
                    {
                        response.Data = cmtHandler.LoadCommentsHandler(request, response);
                    }
                }
            }, esDO);
            return esDO;
        }
        #endregion
    }

    /// <summary>
    /// OnDemandHandler
    /// </summary>
    public class ColumnConfigHandler : ICmdExecuter
    {
        #region Public Methods
        /// <summary>
        /// Every command sent to this handler saves the column layout; there is no load command
        /// here.
        /// </summary>
        public ResponseDO Execute(RequestDO request)
        {
            ResponseDO response = new ResponseDO()
            {
                RequestType = request.RequestType,
                RequestGuid = request.RequestGuid,
                Command = request.Command
            };

            ExceptionStatusDO esDO = _saveControlConfigHandler(request, response);

            if (!esDO.Success)
            {
                response.Error = true;
                response.Data = esDO.Message;
            }

            return response;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Returns the user's stored configuration for controlType. When none is stored, it builds
        /// the default QC column definition and saves it, so later loads find a stored copy. The
        /// status object stays local, so the caller only receives the returned value.
        /// </summary>
        public static UIControlDO LoadControlConfig(string controlType, string userID)
        {
            ExceptionStatusDO esDO = new ExceptionStatusDO();
            return DMExceptionMgr.Process(() =>
            {
                IUIConfigMgr mgr = CommonObjectFactory.CreateObject(ObjectNames.UIConfigMgr) as IUIConfigMgr;
                UIControlDO uiControlDO = mgr.LoadControlConfig<UIControlDO>(controlType, userID);

                if (uiControlDO == null)
                {
                    uiControlDO = QCColControlDef.CreateDefaultControlDO();
                    mgr.SaveControlConfig(controlType, userID, uiControlDO);
                }
                return uiControlDO;
            }, esDO);
        }
        /// <summary>
        /// Parameters[1] is the user ID and [2] a JSON array of grid columns. The control type is
        /// fixed, so this handler only writes the QC test result grid configuration.
        /// </summary>
        private ExceptionStatusDO _saveControlConfigHandler(RequestDO request, ResponseDO response)
        {
            ExceptionStatusDO esDO = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                string controlType = "QCTestResultControlConfig";
                string userID = request.Parameters[1].Value;
                string columnData = request.Parameters[2].Value;
                IUIConfigMgr mgr = CommonObjectFactory.CreateObject(ObjectNames.UIConfigMgr) as IUIConfigMgr;
                // Starts from the default control, not the stored one, so only the column list
                // comes from the client; every other setting is reset to the default on each save.
                UIControlDO uiControlDO = QCColControlDef.CreateDefaultControlDO();
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                GridControlDO.ColumnDO[] columnConfigs = serializer.Deserialize<GridControlDO.ColumnDO[]>(columnData);
                // The default control's column list is replaced by what ResetColumnWidth derives
                // from the default control and the client's column entries.
                uiControlDO.gridControlDO.ColumnList = mgr.ResetColumnWidth(uiControlDO, columnConfigs);
                mgr.SaveControlConfig(controlType, userID, uiControlDO);
                // The saved object is sent back so the client can redraw the grid from exactly
                // what was stored.
                response.Data = uiControlDO;
            }, esDO);
            return esDO;
        }
        #endregion
    }
    #region FilterHandler - LoadFilterConfig,ApplyFilter
    /// <summary>
    /// OnDemandHandler
    /// Command: LoadFilterConfig,ApplyFilter
    /// </summary>
    public class FilterHandler : ICmdExecuter
    {
        #region Public Methods
        /// <summary>
        /// Five filter commands share one response shape; unknown commands are reported the same
        /// way as in CommentsHandler.
        /// </summary>
        public ResponseDO Execute(RequestDO request)
        {
            ResponseDO response = new ResponseDO()
            {
                RequestType = request.RequestType,
                RequestGuid = request.RequestGuid,
                Command = request.Command
            };

            ExceptionStatusDO esDO = null;
            switch (request.Command)
            {
                case "LoadComboFilterConfig":
                    esDO = _loadComboFilterConfigHandler(request, response);
                    break;
                case "ApplyComboFilter":
                    esDO = _applyComboFilterHandler(request, response);
                    break;
                case "SaveComboFilter":
                    esDO = _saveComboFilterHandler(request, response);
                    break;
                case "ApplySavedComboFilter":
                    esDO = _applySavedComboFilterHandler(request, response);
                    break;
                case "DeleteSavedComboFilter":
                    esDO = _deleteSavedComboFilterHandler(request, response);
                    break;
            }

            if (esDO == null)
            {
                response.Error = true;
                response.Data = CommonLabelConstants.Unsupportedcommand;
            }
            else if (!esDO.Success)
            {
                response.Error = true;
                response.Data = esDO.Message;
            }
            return response;

        }

        #endregion


        #region Private Methods
        /// <summary>
        /// Returns the user's QC record filter configuration together with the headers of the
        /// user's saved views, so one call fills both the filter panel and the saved-view list.
        /// </summary>
        private ExceptionStatusDO _loadComboFilterConfigHandler(RequestDO request, ResponseDO response)
        {
            QCRecordFilterViewConfigDO config = new QCRecordFilterViewConfigDO();
            ExceptionStatusDO esDO = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                string userID = request.Parameters[1].Value;
                IFilterMgr mgr = new FilterMgr();
                config.FilterConfigDO = mgr.LoadFilterConfig<QCRecordFilterConfigDO>(userID, FilterMgr.FilterFunctonType.QCRecordFilter.ToString(), false);
                config.FilterViewConfigDO = mgr.LoadViewHeaders(userID, FilterMgr.FilterFunctonType.QCRecordFilter.ToString());
                response.Data = config;
            }, esDO);
            return esDO;
        }
        /// <summary>
        /// Runs an ad hoc search. Parameters[1] is the user ID, [2] the JSON filter configuration
        /// and [3] the location value. Each combo filter goes into its own inner list of
        /// FilterList, and all of them are applied whether or not they are displayed.
        /// </summary>
        private ExceptionStatusDO _applyComboFilterHandler(RequestDO request, ResponseDO response)
        {
            QCRecordDTOandFilterConfigDTO returnDO = new QCRecordDTOandFilterConfigDTO();
            ExceptionStatusDO esDO = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                string userID = request.Parameters[1].Value;
                string locString = request.Parameters[3].Value;
                string comboFilterConfig = request.Parameters[2].Value;

                JavaScriptSerializer serializer = new JavaScriptSerializer();
                QCRecordFilterConfigDO filterConfig = serializer.Deserialize<QCRecordFilterConfigDO>(comboFilterConfig);  

                DataAccessor dataAccessor = new DataAccessor();
                DataRequest<QCTestRecordDDO> dataRequest = new DataRequest<QCTestRecordDDO>();
                foreach (FilterDO filterDO in filterConfig.CombFilters)
                {
                    dataRequest.FilterList.Add(new List<BaseDO> { filterDO });
                }

                // add the date range filter only if at least one of its bounds is set

                if (filterConfig.DateRangeFilter != null)
                {
                    // A date the JSON leaves out keeps DateTime.MinValue, so the range filter is
                    // added only when the start or the end was actually given.
                    if (filterConfig.DateRangeFilter.StartDate != DateTime.MinValue || filterConfig.DateRangeFilter.EndDate != DateTime.MinValue)
                    {
                        dataRequest.FilterList.Add(new List<BaseDO> { filterConfig.DateRangeFilter });
                    }
                }

                // always filter on the given location
                QCRecordFilterDef qcRecordFilterDef = new QCRecordFilterDef();
                // The location filter is always added, with the location parameter copied into
                // ItemValues as given, so results stay limited to that location.
                FilterDO locationFilterDO = qcRecordFilterDef.LocationPKID;
                locationFilterDO.ItemValues = locString;
                dataRequest.FilterList.Add(new List<BaseDO> { locationFilterDO });
                // The login name goes on the request so the search runs for this user.
                dataRequest.LoginName = userID;
                List<QCTestRecordDDO> qcTestRecordDDOList = dataAccessor.Search<QCTestRecordDDO>(dataRequest);

                string returnMsg = string.Empty;
                // When the search exceeds its allowed count, the message built from the limit and
                // the query count is returned along with whatever rows the search produced.
                if (dataRequest.OverLimit)
                {
                    returnMsg = FilterMgr.FilterServerMsg(dataRequest.AllowedCountLimit, dataRequest.QueryCount);
                }

                // Convert the DDO to a QCTestDTO
                List<QCTestDTO> qcTestRecordDTOList = new List<QCTestDTO>();
                // Conversion runs only for a non-empty result; otherwise the client gets an empty
                // list, not null.
                if (qcTestRecordDDOList != null && qcTestRecordDDOList.Count > 0)
                {
                    qcTestRecordDTOList = _recordConverter.DDOs2QCTestDTOs(qcTestRecordDDOList);
                }

                // The filter configuration is echoed back so the client can show what was applied.
                returnDO.filterConfigDO = filterConfig;
                returnDO.testRecordDTOList = qcTestRecordDTOList;
                returnDO.Msg = returnMsg;
                response.Data = returnDO;

                // The first row's detail is loaded into DetailItem so the client can show it
                // without a second request; an empty result clears DetailItem.
                if (returnDO.testRecordDTOList != null && returnDO.testRecordDTOList.Count > 0)
                {
                    QCTestDTO dto = returnDO.testRecordDTOList.First();
                    response.DetailItem = LoadDetailsHandler.LoadDetail(dto.TestRecordID);
                }
                else
                {
                    response.DetailItem = null;
                }

            }, esDO);
            return esDO;
        }
        /// <summary>
        /// Runs a saved view. Parameters[1] is the user ID and [2] the view name. The stored
        /// configuration is found by name, filter type and user. Unlike the ad hoc search, only
        /// filters with Display set are applied, and no location parameter is read; location comes
        /// only from the view's GlobalLocation.
        /// </summary>
        private ExceptionStatusDO _applySavedComboFilterHandler(RequestDO request, ResponseDO response)
        {

            QCRecordDTOandFilterConfigDTO returnDO = new QCRecordDTOandFilterConfigDTO();
            ExceptionStatusDO esDO = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                string userID = request.Parameters[1].Value;
                string viewName = request.Parameters[2].Value;
                IFilterMgr mgr = new FilterMgr();
                DataAccessor dataAccessor = new DataAccessor();
                DataRequest<QCTestRecordDDO> dataRequest = new DataRequest<QCTestRecordDDO>();
                MyViewHeader myViewHeader = new MyViewHeader();
                myViewHeader.Name = viewName;
                myViewHeader.Type = FilterMgr.FilterFunctonType.QCRecordFilter.ToString();
                myViewHeader.UserID = userID;
                QCRecordFilterConfigDO filterConfig = mgr.LoadMyViewConfigDO<QCRecordFilterConfigDO>(myViewHeader);
                // LoadFilterOutboundData gets a new list, but that list holds the same FilterDO
                // objects the loop below applies.
                mgr.LoadFilterOutboundData(filterConfig.CombFilters.ToList());

                foreach (FilterDO filterDO in filterConfig.CombFilters)
                {
                    if (filterDO.Display)
                    {
                        dataRequest.FilterList.Add(new List<BaseDO> { filterDO });
                    }
                }

                // Load the global location

                if (filterConfig.GlobalLocation != null)
                {
                    // ItemValues must hold a whole number; any other text makes Convert.ToInt64
                    // throw, and the search fails with that error.
                    long locID = Convert.ToInt64(filterConfig.GlobalLocation.ItemValues);
                    // OverwriteChanges makes the query take the location's current stored values,
                    // so SequenceNum is refreshed from the store before the filter is applied.
                    LocationDO locDO = dataAccessor.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.ID == locID).FirstOrDefault();
                    if (locDO != null)
                    {
                        filterConfig.GlobalLocation.SequenceNum = locDO.SequenceNum;
                    }
                    // The location filter is added even when no matching location row exists; only
                    // the SequenceNum refresh is skipped.
                    dataRequest.FilterList.Add(new List<BaseDO> { filterConfig.GlobalLocation });
                }

                if (filterConfig.DateRangeFilter != null && filterConfig.DateRangeFilter.Display)
                {
                    DateTime start = filterConfig.DateRangeFilter.StartDate;
                    // A bound whose year is 1 counts as unset, as with DateTime.MinValue in the ad
                    // hoc search. The range is applied when either bound is set and the filter is
                    // marked for display.
                    if (start.Year != 1 || filterConfig.DateRangeFilter.EndDate.Year != 1)
                    {
                        dataRequest.FilterList.Add(new List<BaseDO> { filterConfig.DateRangeFilter });
                    }
                }

                dataRequest.LoginName = userID;
                // From here on the steps match the ad hoc search: the over-limit message,
                // conversion, and preloading the first row's detail.
                List<QCTestRecordDDO> qcTestRecordDDOList = dataAccessor.Search<QCTestRecordDDO>(dataRequest);

                string returnMsg = string.Empty;
                if (dataRequest.OverLimit)
                {
                    returnMsg = FilterMgr.FilterServerMsg(dataRequest.AllowedCountLimit, dataRequest.QueryCount);
                }

                // Convert the DDO to a QCTestRecordDTO
                List<QCTestDTO> qcTestRecordDTOList = new List<QCTestDTO>();
                if (qcTestRecordDDOList != null && qcTestRecordDDOList.Count > 0)
                {
                    qcTestRecordDTOList = _recordConverter.DDOs2QCTestDTOs(qcTestRecordDDOList);
                }

                returnDO.filterConfigDO = filterConfig;
                returnDO.testRecordDTOList = qcTestRecordDTOList;
                returnDO.Msg = returnMsg;
                response.Data = returnDO;

                if (returnDO.testRecordDTOList != null && returnDO.testRecordDTOList.Count > 0)
                {
                    QCTestDTO dto = returnDO.testRecordDTOList.First();
                    response.DetailItem = LoadDetailsHandler.LoadDetail(dto.TestRecordID);
                }
                else
                {
                    response.DetailItem = null;
                }
            }, esDO);
            return esDO;

        }
        /// <summary>
        /// Saves a view. Parameters[1] is the user ID, [2] the JSON configuration, [4] the view
        /// name and [5] the default-view flag; index 3 is not read here. Convert.ToBoolean accepts
        /// "true" or "false" in any case and turns null into false; other text throws, and the save
        /// fails.
        /// </summary>
        private ExceptionStatusDO _saveComboFilterHandler(RequestDO request, ResponseDO response)
        {
            QCRecordFilterConfigDO config = new QCRecordFilterConfigDO();
            ExceptionStatusDO esDO = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                string userID = request.Parameters[1].Value;
                string comboFilterConfig = request.Parameters[2].Value;
                string viewName = request.Parameters[4].Value;
                Boolean defaultViewChanged = Convert.ToBoolean(request.Parameters[5].Value);

                IFilterMgr mgr = new FilterMgr();
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                QCRecordFilterConfigDO filterConfig = serializer.Deserialize<QCRecordFilterConfigDO>(comboFilterConfig);
                config = filterConfig;
                // The flag is passed through to SaveMyView along with the name, the user, the QC
                // filter type and the configuration.
                mgr.SaveMyView<QCRecordFilterConfigDO>(viewName, userID, FilterMgr.FilterFunctonType.QCRecordFilter.ToString(), config, defaultViewChanged);
                // Headers are reloaded after the save so the returned list includes the new or
                // updated view.
                MyViewHeader[] myViewHeaders = mgr.LoadViewHeaders(userID, FilterMgr.FilterFunctonType.QCRecordFilter.ToString());
                response.Data = myViewHeaders;
            }, esDO);
            return esDO;
        }
        /// <summary>
        /// Parameters[1] is the user ID and [2] the view name. The view is deleted under the QC
        /// filter type, and the remaining headers are returned so the client's list drops it.
        /// </summary>
        private ExceptionStatusDO _deleteSavedComboFilterHandler(RequestDO request, ResponseDO response)
        {
            ExceptionStatusDO esDO = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                string userID = request.Parameters[1].Value;
                string viewName = request.Parameters[2].Value;
                IFilterMgr mgr = new FilterMgr();
                string type = FilterMgr.FilterFunctonType.QCRecordFilter.ToString();
                mgr.DeleteMyView(viewName, userID, type);
                MyViewHeader[] myViewHeaders = mgr.LoadViewHeaders(userID, FilterMgr.FilterFunctonType.QCRecordFilter.ToString());
                response.Data = myViewHeaders;
            }, esDO);
            return esDO;
        }
        /// <summary>
        /// One converter per FilterHandler instance, shared by both search paths to turn result
        /// DDOs into QCTestDTOs.
        /// </summary>
        private QCTestConverter _recordConverter = new QCTestConverter();

        #endregion
    }
    #endregion

}
