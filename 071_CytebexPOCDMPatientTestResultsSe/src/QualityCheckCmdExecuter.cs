/*
 * Serves the quality check records screen: Execute reads the command string from a RequestDO and
 * sends it to a private handler, and every handler writes into the same ResponseDO, which is then
 * returned. Most handlers run their work inside DMExceptionMgr.Process with an ExceptionStatusDO.
 * Afterwards they either leave response.Data as it was set or mark response.Error and put in a
 * parameterized failure label. Anything thrown outside that wrapper is caught in Execute. Grid
 * queries are built as filter lists in a DataRequest<FailedTestRecordDDO>, searched through a
 * DataAccessor that is disposed right after the search, and converted to QualityCheckDTO lists.
 * Saved views, combo filters and per-user grid column settings are read and written through
 * FilterMgr and the UI config manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.PatientTestResultsManagement;
using Cytebex.POC.DM.TestResultsServerUIService;
using Cytebex.POC.DM.CannedComments;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.DM.PatientTestResultsServerUIService
{
    /// <summary>
    /// Each instance holds one record manager and one converter. Most handlers still create their
    /// own FilterMgr, DataAccessor and handler objects on every call, so no query state carries
    /// over between requests.
    /// </summary>
    public class QualityCheckCmdExecuter : ICmdExecuter
    {
        /// <summary>
        /// Used only by the detail handler, to load one record's detail and the name of its device
        /// model.
        /// </summary>
        private readonly PatientTestRecordMgr _patientTestRecordMgr;
        /// <summary>
        /// Shared by the grid paths that convert search results. _LoadGridData and
        /// _LoadDetailHandler create their own converter instead.
        /// </summary>
        private readonly QualityCheckConverter _recordConverter;

        public QualityCheckCmdExecuter()
        {
            _patientTestRecordMgr = new PatientTestRecordMgr();
            _recordConverter = new QualityCheckConverter();
        }

        #region ICmdExecuter Members

        /// <summary>
        /// RequestType, RequestGuid and Command are copied into the response so the caller can
        /// match it to its request. Handlers put their result into response.Data themselves. Their
        /// return values are used here only when they are an ExceptionStatusDO passed to
        /// _applyExceptionStatus.
        /// </summary>
        public ResponseDO Execute(RequestDO request)
        {
            string control_type = "";
            string userID = "";
            ResponseDO response = new ResponseDO()
            {
                RequestType = request.RequestType,
                RequestGuid = request.RequestGuid,
                Command = request.Command
            };

            // Catches whatever escapes the handlers and reports its message as an error response.
            // Examples are an index past the end of Parameters in SaveControlConfig, or the
            // exception _saveControlConfig throws when it fails.
            try
            {
                switch (request.Command)
                {
                    case "InitialLoad":
                        this._InitialLoadHandler(request, response);
                        break;

                    case "LoadDetail":
                        // These handlers return their ExceptionStatusDO instead of dealing with
                        // failure themselves, so the failure label is applied here.
                        this._applyExceptionStatus(this._LoadDetailHandler(request, response), response);
                        break;

                    case "LoadCannedCommentsList":
                        this._applyExceptionStatus(this._LoadCannedCommentsHandler(request, response), response);
                        break;

                    case "UpdateInsertCannedComment":
                        this._applyExceptionStatus(this._UpdateInsertCannedCommentHandler(request, response), response);
                        break;

                    case "LoadCommentsList":
                        this._applyExceptionStatus(this._LoadCommentsHandler(request, response), response);
                        break;

                    // The combo filter handlers and the label handler apply their own failure
                    // status to the response, so they are called directly.
                    case "LoadComboFilterConfig":
                        this._loadComboFilterConfigHandler(request, response);
                        break;
                    case "ApplyComboFilter":
                        this._applyComboFilterHandler(request, response);
                        break;
                    case "SaveComboFilter":
                        this._saveComboFilterHandler(request, response);
                        break;
                    case "ApplySavedComboFilter":
                        this._applySavedComboFilterHandler(request, response);
                        break;
                    case "DeleteSavedComboFilter":
                        this._deleteSavedComboFilterHandler(request, response);
                        break;
                    case "SaveControlConfig":
                        control_type = "QualityCheckControlConfig";

                        // Parameters are read by position here: index 1 is the user and index 2 is
                        // the column list JSON. Index 0 is not read.
                        userID = request.Parameters[1].Value;
                        string config = request.Parameters[2].Value;

                        response.Data = this._saveControlConfig(control_type, userID, config);

                        break;

                    case "UpdateLabel":
                        this._UpdateLabelHandler(request, response);
                        break;

                    // A command not listed here gives an error response with a fixed text instead
                    // of an exception.
                    default:
                        response.Error = true;
                        response.Data = "Unsupported command";
                        break;
                }
            }
            catch (Exception ex)
            {
                response.Error = true;
                response.Data = ex.Message;
            }

            return response;
        }
        #endregion

        /// <summary>
        /// Acts only on failure. On success the handler has already set response.Data, and it is
        /// left as it is. On failure Data is replaced with the localized failure message that
        /// carries exStatus.Message.
        /// </summary>
        private void _applyExceptionStatus(ExceptionStatusDO exStatus, ResponseDO response)
        {
            if (!exStatus.Success)
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, exStatus.Message);
            }
        }

        #region InitialLoad
        /// <summary>
        /// Builds the screen's whole first payload in one request: filter config, saved view
        /// headers, the user's grid column config, labels and the first grid rows. userId comes
        /// from positional parameter 3, the same layout _LoadGridData reads. If any step inside
        /// Process fails, nothing partial is sent, because Data becomes the failure label instead
        /// of returnDO.
        /// </summary>
        private ResponseDO _InitialLoadHandler(RequestDO request, ResponseDO response)
        {
            var returnDO = new QualityCheckContentData();

            var exStatus = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                var userId = request.Parameters[3].Value;

                IFilterMgr filterMgr = new FilterMgr();

                returnDO.FilterConfigDO = filterMgr.LoadFilterConfig<QualityCheckRecordFilterConfigDO>(userId, FilterMgr.FilterFunctonType.QualityCheckRecord.ToString(), false);
                returnDO.FilterViewConfigDO = filterMgr.LoadViewHeaders(userId, FilterMgr.FilterFunctonType.QualityCheckRecord.ToString());

                //always use this control_type
                string controlType = "QualityCheckControlConfig";
                // _loadControlConfig creates and saves a default config the first time a user has
                // none, so ConfigData is filled even for a new user.
                returnDO.ConfigData = _loadControlConfig(controlType, userId);
                returnDO.Labels = SvgMgr.LoadLabels();

                string funcType = null;
                string viewName = null;
                // If either a FuncType or a Name parameter is present, the saved view path is
                // used. These parameters are found by name, not by position.
                var functypeParameter = request.Parameters.Where(c => c.Name == "FuncType").FirstOrDefault();
                if (functypeParameter != null)
                    funcType = functypeParameter.Value;

                var viewNameParameter = request.Parameters.Where(c => c.Name == "Name").FirstOrDefault();
                if(viewNameParameter != null)
                    viewName = viewNameParameter.Value;

                string msg = "";
                // Only when both are absent is the default grid loaded, with paging and a possible
                // over-limit message. msg is set only by that branch, so Msg stays empty when a
                // saved view is loaded.
                if(funcType == null && viewName == null)
                    returnDO.gridData = _LoadGridData(request, response, out msg);
                else
                    returnDO.gridData = this._LoadUserDefinedGridData(userId, funcType, viewName, returnDO, request);

                returnDO.Msg = msg;

            }, exStatus);

            if (exStatus.Success)
                response.Data = returnDO;
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, exStatus.Message);
            }
            return response;
        }

        #endregion

        #region LoadDetail
        /// <summary>
        /// Loads the detail of one record whose ID is in parameter 1. A missing or non-numeric ID
        /// parses to 0, which skips the lookup, and the response then carries an empty
        /// QCCTestDetailDTO.
        /// </summary>
        private ExceptionStatusDO _LoadDetailHandler(RequestDO request, ResponseDO response)
        {
            var exStatus = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                QCCTestDetailDTO testRecordDetails = new QCCTestDetailDTO();

                int testRecordId = 0;

                Boolean filterenable = false;
                int.TryParse(request.Parameters[1].Value, out testRecordId);
                Boolean.TryParse(request.Parameters[2].Value, out filterenable);
                var testTimeParameter = request.Parameters.Where(c => c.Name == "TestTime").FirstOrDefault();
                string utctime = testTimeParameter != null ? testTimeParameter.Value : "";
                // TestTime is split at the first space only, into a date part and a time part. A
                // value with no space, or no TestTime parameter at all, gives one part, so a null
                // testtime is passed to the detail lookup.
                var parts = utctime.Split(new[] { " " }, 2, StringSplitOptions.None);
                DateTime? testtime = parts.Length > 1 ? DateUtilities.ConvertToDateTime(parts[0], parts[1]) : (DateTime?)null;

                if (testRecordId > 0)
                {
                    var detailDDO = _patientTestRecordMgr.LoadQualityCheckRecordDetail(testRecordId, testtime);
                    var converter = new QualityCheckConverter();

                    testRecordDetails = converter.DDO2QCCTestDetailDTO(detailDDO);

                    // Which detail tabs are shown depends on the device model's name, found from
                    // the record's DeviceModelPKID.
                    var deviceModelName = _patientTestRecordMgr.GetDeviceModelName(detailDDO.DeviceModelPKID);
                    var detailTabsList = QualityCheckRecordDetailTabConfig.LookupTestDetailsTabByDeviceModelType(deviceModelName);
                    testRecordDetails.DetailTabsList.DeviceModelType = deviceModelName;
                    testRecordDetails.DetailTabsList.DetailTabs = detailTabsList;

                    // The view config comes from a facade typed on FailedTestRecordDDO, the same
                    // record type the grid searches return.
                    var viewFacade = new TestRecordDetailViewFacade<Cytebex.POC.DM.Framework.FailedTestRecordDDO>();
                    var detailViewDTO = viewFacade.GetViewConfigDTO(detailDDO);
                    testRecordDetails.TestType = detailDDO.TestType;
                    testRecordDetails.DetailViewDTO = detailViewDTO;
                }

                response.Data = testRecordDetails;
            }, exStatus);

            return exStatus;
        }

        #endregion

        #region "CannedComments"
        /// <summary>
        /// Hands the whole save to TestResultCannedCommentHandler, which writes its own result into
        /// response. This wrapper only captures the failure status.
        /// </summary>
        private ExceptionStatusDO _UpdateInsertCannedCommentHandler(RequestDO request, ResponseDO response)
        {
            var exStatus = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
              {
                  ICannedCommentHandler cannedCommentHandler = new TestResultCannedCommentHandler();
                  cannedCommentHandler.UpdateInsertCannedCommentHandler(request, response);
              }, exStatus);
            return exStatus;
        }

        /// <summary>
        /// The handler's return value is stored as the response data.
        /// </summary>
        private ExceptionStatusDO _LoadCannedCommentsHandler(RequestDO request, ResponseDO response)
        {
            var exStatus = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                ICannedCommentHandler cannedCommentHandler = new TestResultCannedCommentHandler();
                response.Data = cannedCommentHandler.LoadCannedCommentsHandler(request, response);
            }, exStatus);
            return exStatus;
        }

        /// <summary>
        /// Does nothing unless an ID parameter with a non-empty value exists, and in that case
        /// response.Data is left as it was. A non-numeric ID parses to 0. If Format parses as true,
        /// comments are loaded directly by that id. Otherwise, including when Format is missing or
        /// unparsable, the request goes to LoadCommentsHandler.
        /// </summary>
        private ExceptionStatusDO _LoadCommentsHandler(RequestDO request, ResponseDO response)
        {
            var exStatus = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                var commentID = request.Parameters.Where(c => c.Name == "ID").FirstOrDefault();
                if (commentID != null && !string.IsNullOrEmpty(commentID.Value))
                {
                    long id = 0;
                    long.TryParse(commentID.Value, out id);
                    var format = false;
                    // The same variable is reused to hold the Format parameter.
                    commentID = request.Parameters.Where(c => c.Name == "Format").FirstOrDefault();
                    if (commentID != null && !string.IsNullOrEmpty(commentID.Value))
                    {
                        bool.TryParse(commentID.Value, out format); ;
                    }
                    TestResultCannedCommentHandler testResultCannedCommentHandler = new TestResultCannedCommentHandler();
                    if (format)
                        response.Data = testResultCannedCommentHandler.LoadComments(id);
                    else
                        response.Data = testResultCannedCommentHandler.LoadCommentsHandler(request, response);
                }

            }, exStatus);
            return exStatus;
        }
        #endregion

        #region LoadGridData
        /// <summary>
        /// Builds a fixed query for one location, an optional device model, one test type and a
        /// date range, without paging, and runs it under the user's login name. Each filter is
        /// added to FilterList as its own one-element list. msg stays null unless the search
        /// reports that it went over its row limit. In that case msg holds the server message built
        /// from the allowed count and the actual count.
        /// </summary>
        private List<FailedTestRecordDDO> _GetQCCRecord(string userId, int LocationPKID, DateTime StartDate, DateTime EndDate, string testType, out string msg, long devicemodelPKID)
        {
            msg = null;
            QualityCheckRecordFilterDef def = new QualityCheckRecordFilterDef();
            DataRequest<FailedTestRecordDDO> dataReq = new DataRequest<FailedTestRecordDDO>();
            var locationFilter = def.LocationPKID;
            locationFilter.ItemValues = LocationPKID.ToString();
            dataReq.FilterList.Add(new List<BaseDO>() { locationFilter });
            // A device model ID of 0 or less means no device model filter is added.
            if(devicemodelPKID > 0)
            {
                var dmdFilter = def.DeviceModelPKID;
                dmdFilter.ItemValues = devicemodelPKID.ToString();
                dataReq.FilterList.Add(new List<BaseDO>() { dmdFilter });    
            }
            var testtypeFilter = def.Test_Type;
            testtypeFilter.ItemValues = testType;
            dataReq.FilterList.Add(new List<BaseDO>() { testtypeFilter });
            var startEndDate = def.TestDateRange;
            startEndDate.StartDate = DateUtilities.ConvertToDateTime(StartDate);
            startEndDate.EndDate = DateUtilities.ConvertToDateTime(EndDate);
            dataReq.FilterList.Add(new List<BaseDO>() { startEndDate });
            // The accessor is disposed right after the search. The returned list and dataReq's
            // OverLimit, AllowedCountLimit and QueryCount are still read after that.
            var dataAccessor = new DataAccessor();
            dataReq.LoginName = userId;
            var recordList = dataAccessor.Search<FailedTestRecordDDO>(dataReq);
            dataAccessor.Dispose();

            if (dataReq.OverLimit)
            {
                msg = FilterMgr.FilterServerMsg(dataReq.AllowedCountLimit, dataReq.QueryCount);
            }

            return recordList;
        }

        /// <summary>
        /// Runs the default grid query and reads positional parameters 1 to 6 as page number, page
        /// size, user, location, start date and end date. With a non-empty TestType it calls
        /// _GetQCCRecord, which ignores paging and sent filters. Otherwise it pages through results
        /// using the user's date range filter plus any combo filters sent as FilterDO JSON. Both
        /// paths end in the same conversion from DDO to DTO.
        /// </summary>
        private List<QualityCheckDTO> _LoadGridData(RequestDO request, ResponseDO response, out string msg)
        {

            List<FailedTestRecordDDO> DDOList = new List<FailedTestRecordDDO>();
            string userId = request.Parameters[3].Value;
            
            int requestPageNum = 1;
            // A failed TryParse stores 0 instead of keeping the initial value. A page number of 0
            // is handled below by starting at row 0.
            int.TryParse(request.Parameters[1].Value, out requestPageNum);
            int pageSize = 500;
            int.TryParse(request.Parameters[2].Value, out pageSize);

            string locationPKID = request.Parameters[4].Value;
            string startDate = request.Parameters[5].Value;
            string endDate = request.Parameters[6].Value; 

            string FilterCache = null;
            long devicemodelPKID = 0;

            msg = null;
            string TestTypeFilter = "";
            var testTypeParameter = request.Parameters.Where(c => c.Name == "TestType").FirstOrDefault();
            if (testTypeParameter != null)
                TestTypeFilter = testTypeParameter.Value;

            var deviceModelParameter = request.Parameters.Where(c => c.Name == "DeviceModelPKID").FirstOrDefault();
            if(deviceModelParameter != null)
                devicemodelPKID = Convert.ToInt32(deviceModelParameter.Value);

            if ( TestTypeFilter != null && TestTypeFilter != "")
            {   
                // The location must be numeric on this path. The other path passes the raw string
                // straight into the filter value.
                int locationForFilter = Convert.ToInt32(locationPKID);

                DurationDTO defaultGlobalDate = FilterMgr.GetDefaultGlobalDateRange();
                // A null date parameter falls back to the global default range. A supplied date is
                // taken at midnight through the 00:00 time part.
                DateTime StartDate = (startDate != null) ? DateUtilities.ConvertToDateTime(startDate, "00:00") : defaultGlobalDate.StartDate;
                DateTime EndDate = (endDate != null) ? DateUtilities.ConvertToDateTime(endDate, "00:00") : defaultGlobalDate.EndDate;
                DDOList = _GetQCCRecord(userId, locationForFilter, StartDate, EndDate, TestTypeFilter, out msg, devicemodelPKID);
            }
            else
            {
                // FilterDO is optional. When it is absent, only location, device model and dates
                // constrain the search.
                var queryFilterParameter = request.Parameters.Where(c => c.Name == "FilterDO").FirstOrDefault();
                if(queryFilterParameter != null)
                    FilterCache = queryFilterParameter.Value;

                var dataAccessor = new DataAccessor();

                DataRequest<FailedTestRecordDDO> dataReq = new DataRequest<FailedTestRecordDDO>();
                QualityCheckRecordFilterDef def = new QualityCheckRecordFilterDef();
                var locationFilter = def.LocationPKID;
                locationFilter.ItemValues = locationPKID;
                dataReq.FilterList.Add(new List<BaseDO>() { locationFilter });

                if (devicemodelPKID > 0)
                {
                    var dmdFilter = def.DeviceModelPKID;
                    dmdFilter.ItemValues = devicemodelPKID.ToString();
                    dataReq.FilterList.Add(new List<BaseDO>() { dmdFilter });
                }
                IFilterMgr iFilterMgr = new FilterMgr();
                var filter = iFilterMgr.LoadFilterConfig<QualityCheckRecordFilterConfigDO>(userId, FilterMgr.FilterFunctonType.QualityCheckRecord.ToString(), false);
                // The date filter object comes from the user's stored filter config, and its
                // bounds are overwritten with the request's dates at midnight.
                var startEndDate = filter.DateRangeFilter;
                startEndDate.StartDate = DateUtilities.ConvertToDateTime(startDate, "00:00");
                startEndDate.EndDate = DateUtilities.ConvertToDateTime(endDate, "00:00");
                dataReq.FilterList.Add(new List<BaseDO>() { startEndDate });

                // FilterDO holds a QualityCheckRecordFilterConfigDO as JSON. Each of its
                // CombFilters is added as its own entry, whatever its Display flag says.
                if (FilterCache != null)
                {
                    var serializer = new JavaScriptSerializer();
                    var config = serializer.Deserialize<QualityCheckRecordFilterConfigDO>(FilterCache);
                    foreach (var fldo in config.CombFilters)
                    {
                        dataReq.FilterList.Add(new List<BaseDO>() { fldo });
                    }
                }

                dataReq.RequestedStartRowNum = 0;

                // The row offset is (page - 1) * pageSize, so page 3 with a page size of 500
                // starts at row 1000. A page of 0 or less keeps the offset at row 0.
                if (requestPageNum > 0)
                {
                    dataReq.RequestedStartRowNum = (requestPageNum - 1) * pageSize;
                }
                dataReq.LoginName = userId;
                dataReq.PageSize = pageSize;

                DDOList = dataAccessor.Search<FailedTestRecordDDO>(dataReq);
                dataAccessor.Dispose();
                if (dataReq.OverLimit)
                {
                    msg = FilterMgr.FilterServerMsg(dataReq.AllowedCountLimit, dataReq.QueryCount);
                }

            }

            QualityCheckConverter converter = new QualityCheckConverter();
            return converter.DDOs2QualityCheckDTOs(DDOList);
        }

        /// <summary>
        /// Runs a saved view for InitialLoad. The user's default filter config is loaded only to
        /// reuse its DateRangeFilter object. The view named by Name and FuncType supplies the combo
        /// filters and an optional global location. LoadFilterOutboundData is run on the whole
        /// combo list, then only the filters marked Display are applied. The view config is also
        /// stored on the content data, so the client receives the filters that were used.
        /// </summary>
        private List<QualityCheckDTO> _LoadUserDefinedGridData(string userId, string FuncType, string Name, QualityCheckContentData _qualityCheckContentData, RequestDO request)
        {
            IFilterMgr iFilterMgr = new FilterMgr();
            var savedFilterConfigDO = iFilterMgr.LoadFilterConfig<QualityCheckRecordFilterConfigDO>(userId, FilterMgr.FilterFunctonType.QualityCheckRecord.ToString(), false);

            var dataAccessor = new DataAccessor();

            DataRequest<FailedTestRecordDDO> dataReq = new DataRequest<FailedTestRecordDDO>();

            var myViewHeader = new MyViewHeader();
            myViewHeader.Name = Name;
            myViewHeader.Type = FuncType;
            myViewHeader.UserID = userId;

            // A saved view is identified by Name, FuncType and UserID together.
            var loadSavedFilterConfigDO = iFilterMgr.LoadMyViewConfigDO<QualityCheckRecordFilterConfigDO>(myViewHeader);
            iFilterMgr.LoadFilterOutboundData(loadSavedFilterConfigDO.CombFilters.ToList());
            foreach (var comboFilter in loadSavedFilterConfigDO.CombFilters)
            {
                if (comboFilter.Display)
                {
                    dataReq.FilterList.Add(new List<BaseDO>() { comboFilter });
                }
            }

            // A missing StartDate or EndDate parameter is passed to the date conversion as an
            // empty string.
            string startDate = string.Empty;
            var startdateParameter = request.Parameters.Where(c => c.Name == "StartDate").FirstOrDefault();
            if (startdateParameter != null)
                startDate = startdateParameter.Value;

            string endDate = string.Empty;
            var endDateParameter = request.Parameters.Where(c => c.Name == "EndDate").FirstOrDefault();
            if (endDateParameter != null)
                endDate = endDateParameter.Value;

            var startEndDate = savedFilterConfigDO.DateRangeFilter;
            startEndDate.StartDate = DateUtilities.ConvertToDateTime(startDate, "00:00");
            startEndDate.EndDate = DateUtilities.ConvertToDateTime(endDate, "00:00");
            dataReq.FilterList.Add(new List<BaseDO>() { startEndDate });

            if (loadSavedFilterConfigDO.GlobalLocation != null)
            {
                //filterconfigDD0 location is not its full model form, need to load its full model form from the cache
                var locID = Convert.ToInt64(loadSavedFilterConfigDO.GlobalLocation.ItemValues);
                // ItemValues must hold a numeric ID, since Convert.ToInt64 throws otherwise. If no
                // LocationDO matches, the saved SequenceNum is kept and the filter is still added.
                var locationDO = dataAccessor.LoadQuery<LocationDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.ID == locID).FirstOrDefault();
                if (locationDO != null)
                {
                    loadSavedFilterConfigDO.GlobalLocation.SequenceNum = locationDO.SequenceNum;
                }
                dataReq.FilterList.Add(new List<BaseDO>() { loadSavedFilterConfigDO.GlobalLocation });
            }

            dataReq.LoginName = userId;

            var recordList = dataAccessor.Search<FailedTestRecordDDO>(dataReq);
            dataAccessor.Dispose();

            string msg = "";
            if (dataReq.OverLimit)
            {
                msg = FilterMgr.FilterServerMsg(dataReq.AllowedCountLimit, dataReq.QueryCount);
            }

            List<QualityCheckDTO> dtos = new List<QualityCheckDTO>();
            // A null or empty result gives an empty list, and the converter is not called.
            if (recordList != null && recordList.Count > 0)
            {
                dtos = _recordConverter.DDOs2QualityCheckDTOs(recordList);
            }

            _qualityCheckContentData.SavedFilterConfigDO = loadSavedFilterConfigDO;

            return dtos;
        }
        #endregion

        #region Combo filter
        /// <summary>
        /// Parameter 1 holds the user. Returns the same filter config and view headers that
        /// InitialLoad sends, without grid data.
        /// </summary>
        private object _loadComboFilterConfigHandler(RequestDO request, ResponseDO response)
        {
            var config = new QualityCheckRecordFilterViewConfigDO();
            var exStatus = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                //only one userId parameter
                var userId = request.Parameters[1].Value;
                IFilterMgr filterMgr = new FilterMgr();
                config.FilterConfigDO = filterMgr.LoadFilterConfig<QualityCheckRecordFilterConfigDO>(userId, FilterMgr.FilterFunctonType.QualityCheckRecord.ToString(), false);
                config.FilterViewConfigDO = filterMgr.LoadViewHeaders(userId, FilterMgr.FilterFunctonType.QualityCheckRecord.ToString());

            }, exStatus);
            if (exStatus.Success)
                response.Data = config;
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, exStatus.Message);
            }
            return response;
        }

        /// <summary>
        /// Applies a filter config that the client sends as JSON in parameter 2, for the user in
        /// parameter 1 and the location in parameter 3. The deserialized config is sent back with
        /// the results, so the client keeps what was applied. The over-limit message is written
        /// straight into returnDO.Msg through the out argument.
        /// </summary>
        private object _applyComboFilterHandler(RequestDO request, ResponseDO response)
        {
            var returnDO = new QualityCheckRecordDTOandFilterConfigDTO();
            var exStatus = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                var userId = request.Parameters[1].Value;//only one userId
                var location = request.Parameters[3].Value;

                var filterConfigString = request.Parameters[2].Value;
                var serializer = new JavaScriptSerializer();
                var filterConfigDO = serializer.Deserialize<QualityCheckRecordFilterConfigDO>(filterConfigString);
                returnDO.filterConfigDO = filterConfigDO;
                returnDO.testRecordDTOList = _getFilteredResults(filterConfigDO, userId, location, out returnDO.Msg);

            }, exStatus);
            if (exStatus.Success)
                response.Data = returnDO;
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, exStatus.Message);
            }
            return response;
        }

        /// <summary>
        /// Unlike the saved view paths, every combo filter is added whatever its Display flag says.
        /// The date range is added only when at least one bound differs from DateTime.MinValue, so
        /// a config with both dates left at their defaults applies no date filter. The location
        /// filter is always added last, and the location string is passed through as it is.
        /// </summary>
        private List<QualityCheckDTO> _getFilteredResults(QualityCheckRecordFilterConfigDO config, string userId, string location, out string msg)
        {
            var dataAccessor = new DataAccessor();

            DataRequest<FailedTestRecordDDO> dataReq = new DataRequest<FailedTestRecordDDO>();

            foreach (var fldo in config.CombFilters)
            {
                dataReq.FilterList.Add(new List<BaseDO>() { fldo });
            }
            if (config.DateRangeFilter != null)
            {
                if (config.DateRangeFilter.StartDate != DateTime.MinValue || config.DateRangeFilter.EndDate != DateTime.MinValue)
                {
                    dataReq.FilterList.Add(new List<BaseDO>() { config.DateRangeFilter });
                }
            }
            QualityCheckRecordFilterDef filterDef = new QualityCheckRecordFilterDef();
            var locationFilter = filterDef.LocationPKID;
            locationFilter.ItemValues = location;
            dataReq.LoginName = userId;
            dataReq.FilterList.Add(new List<BaseDO>() { locationFilter });

            var recordList = dataAccessor.Search<FailedTestRecordDDO>(dataReq);
            dataAccessor.Dispose();

            msg = "";
            if (dataReq.OverLimit)
            {
                msg = FilterMgr.FilterServerMsg(dataReq.AllowedCountLimit, dataReq.QueryCount);
            }

            List<QualityCheckDTO> records = new List<QualityCheckDTO>();
            if (recordList != null && recordList.Count > 0)
            {
                records = _recordConverter.DDOs2QualityCheckDTOs(recordList);
            }
            return records;
        }

        /// <summary>
        /// Reads parameters 1 (user), 2 (filter config JSON), 4 (view name) and 5 (a Boolean string
        /// passed to SaveMyView as query). Convert.ToBoolean throws unless parameter 5 reads as
        /// true or false, and Process then reports that as a failure. On success the response holds
        /// the refreshed list of the user's saved view headers.
        /// </summary>
        private object _saveComboFilterHandler(RequestDO request, ResponseDO response)
        {
            var returnDO = new QualityCheckRecordFilterConfigDO();
            var exStatus = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                var userId = request.Parameters[1].Value;
                var filterConfigString = request.Parameters[2].Value;
                var filterName = request.Parameters[4].Value;
                var query = Convert.ToBoolean(request.Parameters[5].Value);
                var serializer = new JavaScriptSerializer();
                returnDO = serializer.Deserialize<QualityCheckRecordFilterConfigDO>(filterConfigString);
                IFilterMgr filterMgr = new FilterMgr();
                filterMgr.SaveMyView<QualityCheckRecordFilterConfigDO>(filterName, userId, FilterMgr.FilterFunctonType.QualityCheckRecord.ToString(), returnDO, query);
                var updatedViews = filterMgr.LoadViewHeaders(userId, FilterMgr.FilterFunctonType.QualityCheckRecord.ToString());
                response.Data = updatedViews;
            }, exStatus);

            if (!exStatus.Success)
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, exStatus.Message);
            }

            return response;
        }
        /// <summary>
        /// Runs a saved view by name (parameter 2) for the user (parameter 1). The steps match
        /// _LoadUserDefinedGridData, except that the saved DateRangeFilter is used instead of dates
        /// from the request.
        /// </summary>
        private object _applySavedComboFilterHandler(RequestDO request, ResponseDO response)
        {
            var returnDO = new QualityCheckRecordDTOandFilterConfigDTO();
            var exStatus = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                //only one userId parameter
                var userId = request.Parameters[1].Value;
                var viewName = request.Parameters[2].Value;
                IFilterMgr filterMgr = new FilterMgr();
                var dataAccessor = new DataAccessor();
                DataRequest<FailedTestRecordDDO> dataReq = new DataRequest<FailedTestRecordDDO>();
                var myViewHeader = new MyViewHeader();
                myViewHeader.Name = viewName;
                myViewHeader.Type = FilterMgr.FilterFunctonType.QualityCheckRecord.ToString();
                myViewHeader.UserID = userId;
                // The view type is fixed to the quality check function type, so only views saved
                // from this screen can be loaded here.
                var savedFilterConfigDO = filterMgr.LoadMyViewConfigDO<QualityCheckRecordFilterConfigDO>(myViewHeader);
                filterMgr.LoadFilterOutboundData(savedFilterConfigDO.CombFilters.ToList());
                foreach (var comboFilter in savedFilterConfigDO.CombFilters)
                {
                    if (comboFilter.Display)
                    {
                        dataReq.FilterList.Add(new List<BaseDO>() { comboFilter });
                    }
                }
                if (savedFilterConfigDO.GlobalLocation != null)
                {
                    //filterconfigDD0 location is not its full model form, need to load its full model form from the cache
                    var locID = Convert.ToInt64(savedFilterConfigDO.GlobalLocation.ItemValues);
                    var locationDO = dataAccessor.LoadQuery<LocationDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.ID == locID).FirstOrDefault();
                    if (locationDO != null)
                    {
                        savedFilterConfigDO.GlobalLocation.SequenceNum = locationDO.SequenceNum;
                    }
                    dataReq.FilterList.Add(new List<BaseDO>() { savedFilterConfigDO.GlobalLocation });
                }

                // The saved date range applies only when it is marked Display and the year of at
                // least one bound differs from the year of DateTime.MinValue. A range left at its
                // default is therefore skipped.
                if (savedFilterConfigDO.DateRangeFilter != null && savedFilterConfigDO.DateRangeFilter.Display)
                {
                    var _tmp_startDate =savedFilterConfigDO.DateRangeFilter.StartDate;
                    if(_tmp_startDate.Year != DateTime.MinValue.Year || savedFilterConfigDO.DateRangeFilter.EndDate.Year !=DateTime.MinValue.Year)
                        dataReq.FilterList.Add(new List<BaseDO>() { savedFilterConfigDO.DateRangeFilter });
                }

                dataReq.LoginName = userId;

                var recordList = dataAccessor.Search<FailedTestRecordDDO>(dataReq);
                dataAccessor.Dispose();

                string msg = "";
                if (dataReq.OverLimit)
                {
                    msg = FilterMgr.FilterServerMsg(dataReq.AllowedCountLimit, dataReq.QueryCount);
                }

                List<QualityCheckDTO> dtos = new List<QualityCheckDTO>();
                if (recordList != null && recordList.Count > 0)
                {
                    dtos = _recordConverter.DDOs2QualityCheckDTOs(recordList);
                }
                // The saved config, the results and the message are returned together, in the same
                // shape ApplyComboFilter uses.
                returnDO.filterConfigDO = savedFilterConfigDO;
                returnDO.testRecordDTOList = dtos;
                returnDO.Msg = msg;
            }, exStatus);
            if (exStatus.Success)
                response.Data = returnDO;
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, exStatus.Message);
            }
            return response;
        }

        /// <summary>
        /// Deletes the saved view named in parameter 2 for the user in parameter 1, under the
        /// quality check function type. On success response.Data ends up as the message key
        /// Msg_DeleteViewSuccess, which replaces what was set inside the Process call.
        /// </summary>
        private object _deleteSavedComboFilterHandler(RequestDO request, ResponseDO response)
        {
            var exStatus = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                var userId = request.Parameters[1].Value;
                var filter = request.Parameters[2].Value;
                IFilterMgr filterMgr = new FilterMgr();
                DataRequest<FailedTestRecordDDO> dataReq = new DataRequest<FailedTestRecordDDO>();
                string funcType = FilterMgr.FilterFunctonType.QualityCheckRecord.ToString();
                filterMgr.DeleteMyView(filter, userId, funcType);
                var updatedViews = filterMgr.LoadViewHeaders(userId, FilterMgr.FilterFunctonType.TestRecord.ToString());

                response.Data = updatedViews;

            }, exStatus);
            if (exStatus.Success)
                response.Data = "Msg_DeleteViewSuccess";
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, exStatus.Message);
            }
            return response;
        }
        #endregion

        #region UIControlConfig
        /// <summary>
        /// Returns the user's stored config for controlType. When none exists, the default column
        /// definition is created and saved first, so every user has a stored config after the first
        /// load.
        /// </summary>
        private UIControlDO _loadControlConfig(string controlType, string userID)
        {
            var exStatus = new ExceptionStatusDO();
            return DMExceptionMgr.Process(() =>
            {
                // The UI config manager is created through the object factory under
                // ObjectNames.UIConfigMgr, both here and in the save path.
                var uiConfigMgr = (IUIConfigMgr)CommonObjectFactory.CreateObject(ObjectNames.UIConfigMgr);
                var configData = uiConfigMgr.LoadControlConfig<UIControlDO>(controlType, userID);

                if (configData == null)
                {
                    configData = QualityCheckColControlDef.CreateDefaultControlDO(null);

                    uiConfigMgr.SaveControlConfig(controlType, userID, configData);
                }

                return configData;
            }, exStatus);

        }

        /// <summary>
        /// Always rebuilds from the default column definition, not from the user's stored config,
        /// and applies the widths from the client's ColumnDO JSON before saving. On failure it
        /// throws with the localized failure label, which Execute's catch turns into an error
        /// response. On success the saved config becomes the response data.
        /// </summary>
        private UIControlDO _saveControlConfig(string controlType, string userID, string columnDO)
        {
            var exStatus = new ExceptionStatusDO();
            var result = DMExceptionMgr.Process(() =>
            {
                var uiConfigMgr = (IUIConfigMgr)CommonObjectFactory.CreateObject(ObjectNames.UIConfigMgr);

                var configData = QualityCheckColControlDef.CreateDefaultControlDO(null);
                var serializer = new JavaScriptSerializer();
                GridControlDO.ColumnDO[] ColArray = serializer.Deserialize<GridControlDO.ColumnDO[]>(columnDO);

                // ResetColumnWidth takes both the default config and the client's columns, and its
                // result replaces the default column list before saving.
                configData.gridControlDO.ColumnList = uiConfigMgr.ResetColumnWidth(configData, ColArray);

                uiConfigMgr.SaveControlConfig(controlType, userID, configData);

                return configData;
            }, exStatus);
            if (!exStatus.Success)
                throw new Exception(LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, exStatus.Message));
            return result;
        }
        #endregion  UIControlConfig

        private QCodeDTO _GetQualityCodeDTO(TestRecordDO record)
        {
            QCodeDTO codeDTO = null;
            if (record != null && !string.IsNullOrEmpty(record.Status))
            {
                var qualityCode = record.Status;
                var dataAccessor = new DataAccessor();
                var code = dataAccessor.LoadQuery<QCCLookupDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.DeviceModel.ID == record.DeviceModelPKID && c.QCCCode == qualityCode).FirstOrDefault();
                dataAccessor.Dispose();
                if (code != null)
                {
                    codeDTO = new QCodeDTO(code);
                }
            }
            return codeDTO;
        }

        /// <summary>
        /// Applies the canned comment named by the Comment parameter as a label on every record
        /// listed in IDList, on behalf of UserID. The parameters are found by name. If IDList,
        /// Comment or UserID is missing, the code throws inside Process and the request is reported
        /// as a failure.
        /// </summary>
        private ResponseDO _UpdateLabelHandler(RequestDO request, ResponseDO response)
        {
            var labelData = new Cytebex.POC.DM.CommonLogicMgmt.LabelActionResponseData();

            var exStatus = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                var IDListParameter = request.Parameters.Where(c => c.Name == "IDList").FirstOrDefault();
                // IDList is split on '~', so "12~15~20" gives three record IDs. They stay strings
                // and are sent back in labelData.RecordIDs.
                string[] IDString = IDListParameter.Value.Split(new[] { '~' });
                IDListParameter = request.Parameters.Where(c => c.Name == "Comment").FirstOrDefault();
                int commentID = 0;
                // A non-numeric Comment parses to 0.
                int.TryParse(IDListParameter.Value, out commentID);

                var UserIDParameter = request.Parameters.Where(c => c.Name == "UserID").FirstOrDefault();
                string UserID = UserIDParameter.Value;

                var labelUIDO = new LabelUIDO();
                // One accessor is passed into UpdateLabelToRecords, and it is disposed only after
                // the label DTO has been built from the result.
                var dataAccessor = new DataAccessor();

                if (IDString != null && IDString.Length > 0)
                {
                    var qualityCheckMgr = new QualityCheckMgr();
                    labelUIDO = qualityCheckMgr.UpdateLabelToRecords( IDString, commentID, UserID, dataAccessor);

                    //the response will return the labelData object, which will be used to update the label on the successfully returned test result
                    labelData.RecordIDs = IDString;
                    labelData.Label = SvgMgr.LabelUIDO2LabelDTO(labelUIDO);

                    dataAccessor.Dispose();
                }
            }, exStatus);

            // On success the record IDs are returned with the converted label, so the client can
            // update those rows.
            if (exStatus.Success)
                response.Data = labelData;
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, exStatus.Message);
            }
            return response;
        }
    }
}
