/*
 * Routes device-management commands from the web UI to device, filter, configuration, test-record
 * and audit operations, and builds the response for each one. Process reads the command name from
 * a request, copies the request identifiers into a new response, and hands off either to a private
 * helper that returns data or to a handler that fills the response itself. Most handlers run their
 * work through DMExceptionMgr.Process and then turn the status it reports into either result data
 * or a failure label with the Error flag set. Grid loading builds filter requests for
 * DataAccessor.Search, either from the client's filters or from a saved view, and converts the
 * rows into DeviceDTO lists. Changes that affect a device's location or activation then call
 * _UpdateUnassignedTestRecords so the device's unassigned test records are updated.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using System.Web.Script.Serialization;
using Cytebex.POC.Common.DataProvider;
using System.Linq;
using System.Data.Objects;
using System.Web;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.CannedComments;
using Cytebex.POC.DM.UserManagement;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.PatientTestResultsManagement;
using Cytebex.POC.DM.DataDownload;

namespace Cytebex.POC.DM.DeviceServerUIService
{
    /// <summary>
    /// Implements IClientCmdHandler for device commands; its only state is the audit trail manager,
    /// and every other collaborator is created new on each call.
    /// </summary>
    public class DeviceCmdHandler : IClientCmdHandler
    {
        /// <summary>
        /// One audit trail manager per handler instance, shared by device activation and the
        /// production/repair status update to record audit entries tagged with the source "WEB".
        /// </summary>
        private IAuditTrailMgr _auditTrailMgr = new AuditTrailMgr();

        #region IClientCmdHandler Members

        /// <summary>
        /// Dispatches on request.Command and returns a response that always echoes RequestGuid,
        /// RequestType and Command. Errors are settled in a fixed order: a missing result first
        /// marks the response as unsupported or failed; then a failure in status replaces Data with
        /// its message; and only if status succeeded does a failed Add validation replace Data with
        /// the validation message. For example, when Add fails validation, _AddDevice returns null,
        /// so Data is first set to the unsupported message and then replaced by validationMsg.
        /// </summary>
        public ResponseDO Process(RequestDO request)
        {
            ResponseDO response = new ResponseDO();
            response.RequestGuid = request.RequestGuid; 
            response.RequestType = request.RequestType;
            response.Command = request.Command;
            // Upload commands clear this flag because they return no data, so a null Data is not
            // treated as an error for them.
            bool responseExpected = true;
            ExceptionStatusDO status = new ExceptionStatusDO();

            // Set only by the Add command through its out arguments; every other command leaves it
            // true, so the validation branch below applies to Add alone.
            bool passValidation = true;
            string validationMsg = String.Empty;
            // The whole switch runs inside the exception manager, so a parse error or missing
            // parameter in any case is reported through status rather than thrown to the caller.
            DMExceptionMgr.Process(delegate()
            {              
                // An unknown command matches no case, leaves Data null, and therefore gets the
                // unsupported-command message from the check below.
                switch (request.Command)
                {
                    // Handlers such as this one write Data and Error on the response directly; the
                    // object they return is ignored here.
                    case "InitialLoad":
                        _InitialLoadHandler(request, response);
                        break;
                    case "LoadModels":
                        response.Data = _LoadDeviceModelList();
                        break;
                    // The four upload commands differ only in the upload type and mode passed on;
                    // Parameters[0] carries the numeric device ID.
                    case "DevicePatientUpload":
                        responseExpected = false;
                        _SendCommunicatorPerformDeviceUploadCommand(request.Parameters[0].Value, UploadCommandType.DevicePatientUpload, UploadMode.Full);
                        break;
                    case "DeviceOperatorUpload":
                        responseExpected = false;
                        _SendCommunicatorPerformDeviceUploadCommand(request.Parameters[0].Value, UploadCommandType.DeviceOperatorUpload, UploadMode.Full);
                        break;
                    case "DeviceCartridgeLotUploadFull":
                        responseExpected = false;
                        _SendCommunicatorPerformDeviceUploadCommand(request.Parameters[0].Value, UploadCommandType.DeviceCartridgeLotUpload, UploadMode.Full);
                        break;
                    case "DeviceCartridgeLotUploadPartial":
                        responseExpected = false;
                        _SendCommunicatorPerformDeviceUploadCommand(request.Parameters[0].Value, UploadCommandType.DeviceCartridgeLotUpload, UploadMode.Partial);
                        break;
                    case "AddDeviceModel":
                        response.Data = _AddDeviceModel(request.Parameters[0].Value);
                        break;
                    case "DeleteDeviceModel":
                        // Int64.Parse throws on a missing or non-numeric value, and the exception
                        // manager turns that into a failed status.
                        long id = Int64.Parse(request.Parameters[0].Value);
                        DeviceManager deviceManager = new DeviceManager();
                        response.Data = deviceManager.DeleteDeviceModel(id);           
                        break;
                    case "LoadDevice":
                        long deviceID = Int64.Parse(request.Parameters[0].Value);
                        response.Data = _LoadDevicebyID(deviceID);
                        break;
                    case "LoadDeviceStatus":
                        response.Data = _LoadDeivceStatusList();
                        break;
                    case "Add":
                        // Parameters[0] is the device JSON and Parameters[1] a user ID string; the
                        // validation outcome comes back through the two out variables declared
                        // above.
                        DeviceDTO addedDTO = _AddDevice(request.Parameters[0].Value, request.Parameters[1].Value, out passValidation, out validationMsg);
                        response.Data = addedDTO;
                        break;
                    case "Edit":
                        response.Data = _EditDevice(request.Parameters[0].Value);
                        break;
                    case "Delete":
                        long delID = Int64.Parse(request.Parameters[0].Value);
                        DeviceManager delMgr = new DeviceManager();
                        response.Data = delMgr.DeleteDevicebyID(delID); 
                        break;
                    case "CheckDeviceExist":
                        response.Data = _CheckDeviceExist(request.Parameters[0].Value);
                        break;
                    case "ActivateDevice":
                        response.Data = _ActivateDevice(request.Parameters[0].Value);
                        break;
                    case "UpdateNotification":
                        _UpdateNotificationHandler(request, response);
                        break;
                    case "LoadOperationLog":
                        int deviceIDOplog = Int32.Parse(request.Parameters[0].Value);
                        response.Data = _LoadOperationLogList(deviceIDOplog);
                        break;
                    case "LoadControlConfig":
                        // Control configuration is always stored under this fixed control type, so
                        // load and save on this screen use the same key for each user.
                        string controlTypeLC = "DeviceControlConfig";
                        string userIDForLoad = request.Parameters[0].Value;
                        response.Data = _LoadControlConfig(controlTypeLC, userIDForLoad);
                        break;
                    case "SaveControlConfig":
                        string controlTypeSV = "DeviceControlConfig";
                        string userIDSV = request.Parameters[0].Value;
                        string columnListDOStr = request.Parameters[1].Value;
                        response.Data = _SaveControlConfig(controlTypeSV, userIDSV, columnListDOStr);
                        break;
                    case "LoadCannedCommentsList":
                        // Each canned-comment command creates its own DeviceCannedCommentHandler
                        // and passes the request and response on unchanged.
                        ICannedCommentHandler cannedCmdhandler = new DeviceCannedCommentHandler();
                        response.Data = cannedCmdhandler.LoadCannedCommentsHandler(request, response);
                        break;
                    case "UpdateInsertCannedComment" :
                        ICannedCommentHandler cannedCmdhandler1 = new DeviceCannedCommentHandler();
                        cannedCmdhandler1.UpdateInsertCannedCommentHandler(request, response); 
                        break;
                    case "LoadCommentsList" :
                        ICannedCommentHandler commentHandler2 = new DeviceCannedCommentHandler();
                        response.Data = commentHandler2.LoadCommentsHandler(request, response);
                        break;
                    case "AssignLocation":
                        _AssignLocationHandler(request, response);
                        break;
                    case "AssignNewLocation":
                        _AssignNewLocationHandler(request, response);
                        break;
                    case "LoadComboFilterConfig":
                        _LoadComboFilterConfigHandler(request, response);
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
                    case "GetInProdStatus":
                        _GetInProdStatusHandler(request, response);
                        break;
                    case "AcknowledgeConnAlert":
                        _AcknowledgeConnAlertHandler(request, response);
                        break;
                }

                // A command that should produce data but left Data null, whether unknown or
                // because its helper returned null, is flagged as an error with a generic message.
                if (responseExpected && response.Data == null)
                {
                    response.Error = true;
                    response.Data = DeviceLabelConst.Msg_UnsupportedCommandOrFailedToLoadData;
                }
            }, status);


            // A failure reported by the exception manager wins over any data or message set inside
            // the delegate.
            if (status.Success == false)
            {
                response.Error = true;
                response.Data = status.Message;
            }
            else if (passValidation == false)
            {
                // Reached only when the delegate succeeded but Add's CreateDevice rejected the
                // device; the rejection message becomes the response data.
                response.Error = true;
                response.Data = validationMsg;
            }

            return response;
        }

        #endregion

        /// <summary>
        /// Creates an instance of a type named by string through reflection and casts it to T;
        /// Type.GetType returns null for a name it cannot resolve, and Activator.CreateInstance
        /// then throws.
        /// </summary>
        public T GetInstance<T>(string type)
        {
            return (T)Activator.CreateInstance(Type.GetType(type));
        }

        #region private methods

        /// <summary>
        /// Builds the first screen load: the user's filter configuration, saved view headers, grid
        /// column configuration, grid rows, and the details of the first row's device.
        /// Parameters[3] must hold the user ID. On success Data is the DeviceContentData; on
        /// failure Data is a parameterized failure label and Error is set, so Process never sees a
        /// null Data from this handler.
        /// </summary>
        private ResponseDO _InitialLoadHandler(RequestDO request, ResponseDO response)
        { 
            
            DeviceContentData _deviceContentData = new DeviceContentData(); ;

            ExceptionStatusDO status = new ExceptionStatusDO();

            // Every step below runs under the exception manager, so DetailItem may already be set
            // on the response when a later step fails.
            DMExceptionMgr.Process(delegate()
            {
                // Positional parameter 3 is the user ID; the grid loader reads positions 1 to 3 of
                // the same parameter list.
                string userID = request.Parameters[3].Value;
                IFilterMgr filterMgr = new FilterMgr();

                _deviceContentData.FilterConfigDO = filterMgr.LoadFilterConfig<DeviceRecordFilterConfigDO>(userID, FilterMgr.FilterFunctonType.Device.ToString(), false);
                _deviceContentData.FilterViewConfigDO = filterMgr.LoadViewHeaders(userID, FilterMgr.FilterFunctonType.Device.ToString());

                //Inject control config
                string controlType = "DeviceControlConfig";
                _deviceContentData.ConfigData = _LoadControlConfig(controlType, userID);
                
                //Check to see if there's a user defined grid
                string FuncType = null;
                string Name = null;

                // FuncType and Name are looked up by parameter name, not position; either one
                // being present is enough to switch to the saved user view.
                CommandParameterDO FuncTyperequest = request.Parameters.Where(c => c.Name == "FuncType").FirstOrDefault();
                if (FuncTyperequest != null)
                { FuncType = FuncTyperequest.Value; }
                
                CommandParameterDO Namerequest = request.Parameters.Where(c => c.Name == "Name").FirstOrDefault();
                if (Namerequest != null)
                { Name = Namerequest.Value; }

                //Load the grid appropriately
                if (FuncType == null && Name == null)
                {
                    // With no saved view named, the grid comes from the location, client filter
                    // and selected device view in the request.
                    _deviceContentData.gridData = _LoadGridData(request, response);
                }

                else
                {
                    // With a saved view named, that view's filters decide the grid, and the view's
                    // configuration is stored on the content data as well.
                    _deviceContentData.gridData = _LoadUserDefinedGridData(userID, FuncType, Name, _deviceContentData);
                }


                // Both grid loaders return an empty list rather than null, so Count is safe here;
                // an empty grid leaves DetailItem unset.
                if (_deviceContentData.gridData.Count > 0) {
                    // Load first device using above filter criteria
                    long firstDeviceId = _deviceContentData.gridData.First().DeviceID;

                    // Load DeviceModel object for above DeviceID
                    response.DetailItem = _LoadDevicebyID(firstDeviceId);
                }
                
            }, status);

            if (status.Success)
            {
                response.Data = _deviceContentData;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, status.Message);
            }
            
            return response;
        }

        /// <summary>
        /// Loads grid rows for the standard view. The result depends on three request inputs: the
        /// required LocationID parameter, an optional FilterDO JSON holding combo filters, and an
        /// optional SelectedDeviceView name. Alerts, InRepair and Downloader views search
        /// DeviceAndDownloaderDDO rows; every other view searches DeviceDDO rows and may filter
        /// them further in memory. Whichever list is non-empty is converted to DeviceDTOs; the
        /// method never returns null.
        /// </summary>
        private List<DeviceDTO> _LoadGridData(RequestDO request, ResponseDO response)
        {
            int iPage = 1;
            Int32.TryParse(request.Parameters[1].Value, out iPage);

            int iPageSize = 500;
            Int32.TryParse(request.Parameters[2].Value, out iPageSize);

            // Positional parameter 3 is the user ID, which each search request uses as its
            // LoginName.
            string userID = request.Parameters[3].Value;            

            //Add location FilterDO
            CommandParameterDO locationID = request.Parameters.Where(c => c.Name == "LocationID").FirstOrDefault();
            // The LocationID parameter must be present; its value is used both as the location
            // filter value and, for the Alerts view, as an Int32 location ID.
            string locationUINameValue = locationID.Value;

            string fDOParamValue = null;
            DeviceView selectedDeviceView = DeviceView.AllDevices;
            //Add filter report from client side.
            CommandParameterDO fDOParam = request.Parameters.Where(c => c.Name == "FilterDO").FirstOrDefault();
            // Without a FilterDO parameter no client combo filters are applied and savedConfig
            // stays null.
            if (fDOParam != null)
            {
                fDOParamValue = fDOParam.Value;
            }

            CommandParameterDO selectedViewParam = request.Parameters.Where(c => c.Name == "SelectedDeviceView").FirstOrDefault();
            if (selectedViewParam != null && selectedViewParam.Value != null)
            {
                // The view name is matched case-insensitively; a name that is not a DeviceView
                // member makes Enum.Parse throw.
                selectedDeviceView = (DeviceView)Enum.Parse(typeof(DeviceView), selectedViewParam.Value, true);
            }

            // DeviceFilterDef supplies the predefined location and in-production FilterDO objects
            // used below.
            DeviceFilterDef deviceFilterConfig = new DeviceFilterDef();

            // Two request objects are prepared because the default view searches DeviceDDO while
            // the other views search DeviceAndDownloaderDDO; only one of the two result lists is
            // filled.
            DataAccessor dAccessor = new DataAccessor();
            DataRequest<DeviceDDO> dReqConfig = new DataRequest<DeviceDDO>();
            DataRequest<DeviceAndDownloaderDDO> dReqwithDownloader = new DataRequest<DeviceAndDownloaderDDO>();
            List<DeviceDDO> resultList = null;
            List<DeviceAndDownloaderDDO> resultListwithDownloader = null;
            DeviceRecordFilterConfigDO savedConfig = null;

            // The client filter arrives as JSON in the DeviceRecordFilterConfigDO shape; its
            // CombFilters are reused by the Downloader and default branches.
            if (fDOParamValue != null)
            {
                JavaScriptSerializer jss = new JavaScriptSerializer();

                savedConfig = jss.Deserialize<DeviceRecordFilterConfigDO>(fDOParamValue);

                // Each FilterDO is added to the list as its own single-item inner list.
                foreach (FilterDO fDo in savedConfig.CombFilters)
                {
                    dReqConfig.FilterList.Add(new List<BaseDO> { fDo });
                    // Looks up the ID of the device model whose Name equals the literal, so it can
                    // be compared with the filter's ItemValues; the query runs once for each combo
                    // filter.
                    string modelId = dAccessor.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges).Where(c => c.Name == "i-STATDL").FirstOrDefault().ID.ToString();
                    
                    // A model filter whose value is exactly that model's ID overrides the
                    // requested view and forces the Downloader search.
                    if (fDo.Name == "DeviceModelPKID" && fDo.ItemValues == modelId)
                    {
                        selectedDeviceView = DeviceView.Downloader;
                    }
                }
            }
            

            // A fresh DeviceFilterDef gives a new location FilterDO, whose ItemValues is then set
            // to the request's location.
            deviceFilterConfig = new DeviceFilterDef();
            FilterDO locFDO = deviceFilterConfig.LocationPKID;

            locFDO.ItemValues = locationUINameValue;
            // The downloader-capable request always carries the location filter before any
            // view-specific filters are added.
            dReqwithDownloader.FilterList.Add(new List<BaseDO> { locFDO });
            dReqwithDownloader.LoginName = userID;

            //process custom filter here
            switch (selectedDeviceView)
            {
                // Alerts view: search by location, then keep only rows whose ID appears in the
                // alert list that DeviceManager returns for this location and the request's
                // LoginName; an empty search result skips the alert lookup.
                case DeviceView.Alerts:
                    resultListwithDownloader = dAccessor.Search<DeviceAndDownloaderDDO>(dReqwithDownloader);
                    if (resultListwithDownloader != null && resultListwithDownloader.Count > 0)
                    {
                        List<DeviceWithAlertDDO> deviceWithAlertList = new List<DeviceWithAlertDDO>();
                        DeviceManager deviceMng = new DeviceManager();
                        // The location value must parse as an Int32 here; a non-numeric location
                        // throws and fails the whole request.
                        deviceWithAlertList = deviceMng.GetDeviceAlerts(Convert.ToInt32(locationUINameValue), request.LoginName);

                        var IDs = deviceWithAlertList.Select(item => item.ID);
                        // IDs is evaluated lazily, so Contains walks the alert list once for each
                        // search row.
                        resultListwithDownloader = resultListwithDownloader.Where(c => IDs.Contains(c.ID)).ToList();
                    }
                    break;
                // InRepair view: adds the in-production filter with the value "N" to the location
                // filter, so only devices marked out of production are returned.
                case DeviceView.InRepair:
                    deviceFilterConfig = new DeviceFilterDef();
                    // Uses the InProduction FilterDO from a new DeviceFilterDef, so setting its
                    // value does not change the location FilterDO taken earlier.
                    FilterDO inProdFDO = deviceFilterConfig.InProduction;
                    inProdFDO.ItemValues = "N";
                    dReqwithDownloader.FilterList.Add(new List<BaseDO> { inProdFDO });

                    dReqwithDownloader.FilterList.Add(new List<BaseDO> { inProdFDO });
                    dReqwithDownloader.LoginName = userID;

                    resultListwithDownloader = dAccessor.Search<DeviceAndDownloaderDDO>(dReqwithDownloader);
                    break;
                // Downloader view: client combo filters, when given, plus the location filter,
                // searched on the DeviceAndDownloaderDDO request.
                case DeviceView.Downloader:
                    if (fDOParamValue != null)
                    {
                        foreach (FilterDO fDo in savedConfig.CombFilters)
                        {
                            dReqwithDownloader.FilterList.Add(new List<BaseDO> { fDo });
                        }
                    }
                    dReqwithDownloader.FilterList.Add(new List<BaseDO> { locFDO });
                    dReqwithDownloader.LoginName = userID;

                    resultListwithDownloader = dAccessor.Search<DeviceAndDownloaderDDO>(dReqwithDownloader);
                    break;
                // Every remaining view, including NotDownloaded, searches DeviceDDO with the
                // location filter and the client combo filters, then refines the rows in the block
                // below.
                default:
                    dReqConfig.FilterList.Add(new List<BaseDO> { locFDO });
                    if (fDOParamValue != null)
                    {
                        foreach (FilterDO fDo in savedConfig.CombFilters)
                        {
                            dReqConfig.FilterList.Add(new List<BaseDO> { fDo });
                        }
                    }

                    dReqConfig.LoginName = userID;
                    resultList = dAccessor.Search<DeviceDDO>(dReqConfig); 
                    break;
            }

            // The in-memory refinements below run only on DeviceDDO results, which only the
            // default search branch produces.
            if (resultList != null && resultList.Count > 0)
            {
                // Keeps only rows that appear in the device alert list for this location and login
                // name.
                if (selectedDeviceView == DeviceView.Alerts)
                {
                    List<DeviceWithAlertDDO> deviceWithAlertList = new List<DeviceWithAlertDDO>();
                    DeviceManager deviceMng = new DeviceManager();
                    deviceWithAlertList = deviceMng.GetDeviceAlerts(Convert.ToInt32(locationUINameValue), request.LoginName);

                    var IDs = deviceWithAlertList.Select(item => item.ID);
                    resultList = resultList.Where(c => IDs.Contains(c.ID)).ToList();
                }
                else if (selectedDeviceView == DeviceView.NotDownloaded)
                {
                   // Grace period in hours from the system configuration; a device is not
                   // downloaded if its last download, or its creation if it has never downloaded,
                   // is older than this.
                   int gracePeriod = AppCacheMgr.GetInstance().GetSysConfigItemIntValue("DataDownloadGracePeriod");
                   // A zero value, which covers a cleared item, falls back to 24 hours.
                   if (gracePeriod == 0)
                   {
                       gracePeriod = 24;//in case that the config item was cleared some how.
                   }
                   
                    List<Framework.DeviceDDO> deviceList = new List<Framework.DeviceDDO>();
                    foreach (DeviceDDO device in resultList)
                    {
                        // Only devices in production count, and a null InProduction is treated as
                        // in production; devices marked "N" are never listed as not downloaded.
                        if (device.InProduction == "Y" || device.InProduction == null)
                        {
                            // The creation time is the starting point, so a device that has never
                            // downloaded is measured from when it was created.
                            DateTime lastTime = device.CreateTime.Value.DateTime;
                            // The last download time is converted with DateUtilities before the
                            // comparison with DateTime.Now.
                            if (device.LastDownloadTime != null && device.LastDownloadTime.HasValue)
                            {
                                lastTime = DateUtilities.ConvertToDateTime(device.LastDownloadTime.Value.DateTime);
                            }
                            
                            // The comparison is strict: with a 24-hour grace period, a device last
                            // downloaded 30 hours ago is kept, one downloaded 10 hours ago is
                            // dropped, and one at exactly 24 hours is dropped.
                            if ((DateTime.Now - lastTime).TotalHours > gracePeriod)
                            {
                                deviceList.Add(device);
                            }
                        }
                    }
                    // Replaces the search result with only the overdue devices; the list may end
                    // up empty.
                    resultList = deviceList;
                }
                else if (selectedDeviceView == DeviceView.InRepair)
                {
                    // Keeps only devices whose InProduction value is exactly "N"; null or "Y" rows
                    // are removed.
                    List<DeviceDDO> deviceList = new List<DeviceDDO>();
                    foreach (DeviceDDO device in resultList)
                    {
                        if (device.InProduction == "N")
                        {
                            deviceList.Add(device);
                        }
                    }
                    resultList = deviceList;
                }
            }


            // The DeviceDDO results take priority; the downloader results are converted only when
            // the DeviceDDO list is null or empty.
            List<DeviceDTO> returnDO = new List<DeviceDTO>();

            // If both lists are null or empty, the method returns an empty list, which callers
            // check with Count.
            if (resultList != null && resultList.Count > 0)
            {
                foreach (DeviceDDO ddo in resultList)
                {
                    returnDO.Add(DeviceDTOConverter.DDOtoDTO(ddo));
                }
            }
            else if (resultListwithDownloader != null && resultListwithDownloader.Count > 0)
            {
                // Each DeviceAndDownloaderDDO row is read through a DeviceDDO loop variable, so it
                // passes through the same DDO-to-DTO conversion.
                foreach (DeviceDDO ddo in resultListwithDownloader)
                {
                    returnDO.Add(DeviceDTOConverter.DDOtoDTO(ddo));
                }
            }

            return returnDO;
        }

        /// <summary>
        /// Converts each DeviceDDO to a DeviceDTO in order; an empty input gives an empty list.
        /// </summary>
        private List<DeviceDTO> _ConvertToDTO(List<DeviceDDO> deviceDDOList)
        {
            List<DeviceDTO> returnDTOList = new List<DeviceDTO>();
            foreach (DeviceDDO ddo in deviceDDOList)
            {
                DeviceDTO dto = DeviceDTOConverter.DDOtoDTO(ddo);

                returnDTOList.Add(dto);
            }

            return returnDTOList;
        }

        /// <summary>
        /// Returns the user's stored configuration for the control type. On the first load for a
        /// user nothing is stored, so a default is built, saved and returned, and later loads find
        /// the saved copy.
        /// </summary>
        private UIControlDO _LoadControlConfig(string controlType, string userID)
        {
            IUIConfigMgr uiConfigMgr = (IUIConfigMgr)CommonObjectFactory.CreateObject(ObjectNames.UIConfigMgr);
            UIControlDO cfgDO = uiConfigMgr.LoadControlConfig<UIControlDO>(controlType, userID); 
            // A null load means no configuration exists yet for this user and control type.
            if (cfgDO == null)
            {
                cfgDO = DeviceColControlDef.CreateDefaultControlDO(null);

                uiConfigMgr.SaveControlConfig(controlType, userID, cfgDO);
            }
            return cfgDO;
        }

        /// <summary>
        /// Saves grid column settings sent by the client. It always starts from the default control
        /// definition rather than the stored one, applies the posted columns through
        /// ResetColumnWidth, and overwrites the user's stored configuration with the result, which
        /// is also returned.
        /// </summary>
        private UIControlDO _SaveControlConfig(string controlType, string userID, string columnDO)
        {
            IUIConfigMgr uiConfigMgr = (IUIConfigMgr)CommonObjectFactory.CreateObject(ObjectNames.UIConfigMgr);
            // Everything in the saved configuration except the column list comes from the default
            // definition.
            UIControlDO ctrlCfg = DeviceColControlDef.CreateDefaultControlDO(null);
            JavaScriptSerializer jss = new JavaScriptSerializer();
            // The posted string must be a JSON array of ColumnDO objects; malformed JSON throws
            // and fails the request.
            GridControlDO.ColumnDO[] colList = jss.Deserialize<GridControlDO.ColumnDO[]>(columnDO);
            // The column list stored is whatever ResetColumnWidth returns for the default
            // configuration and the posted columns.
            ctrlCfg.gridControlDO.ColumnList = uiConfigMgr.ResetColumnWidth(ctrlCfg, colList);

            uiConfigMgr.SaveControlConfig(controlType, userID, ctrlCfg);
            return ctrlCfg;
        }

        /// <summary>
        /// Gathers the operation log entries for one device from DeviceManager and converts them to
        /// DTOs for the log grid.
        /// </summary>
        private List<OperationLogDTO> _LoadOperationLogList(int deviceID)
        {
            DeviceManager deviceMgr = new DeviceManager();
            List<OperationLogDO> logDOs = new List<OperationLogDO>();
            logDOs.AddRange(deviceMgr.GetOperationLogsByDeviceID(deviceID));

            return OperationLogDTOConverter.DOstoDTOs(logDOs);
        }

        /// <summary>
        /// Returns every device model known to DeviceManager as DTOs, used for the model list on
        /// the client.
        /// </summary>
        private List<DeviceModelDTO> _LoadDeviceModelList()
        {
            DeviceManager deviceMgr = new DeviceManager();
            
            List<DeviceModelDO> deviceModelDOs = deviceMgr.GetDeviceModelList();
            
            return DeviceModelDTOConverter.DOstoDTOs(deviceModelDOs);
        }

        /// <summary>
        /// Builds the detail payload for one device: the device DTO, the detail tabs configured for
        /// its model name, and the detail view configuration from DeviceDetailViewFacade. Used by
        /// the LoadDevice command and for the first grid row at initial load.
        /// </summary>
        private DeviceDetailDataDTO _LoadDevicebyID(long deviceID)
        {
            DeviceDetailDataDTO returnDTO = new DeviceDetailDataDTO();

            DeviceManager deviceMgr = new DeviceManager();

            DeviceDO device = deviceMgr.LoadDevicebyID(deviceID);

            // The device's model must be loaded with it, because its Name selects the detail tabs.
            returnDTO.DeviceDTO = DeviceDTOConverter.DOtoDTO(device);
            string deviceModelType = device.DeviceModel.Name;

            // Tabs are chosen by the model's Name string, so two models with the same Name share
            // one tab layout.
            List<DeviceDetailTabDTO> detailTabList = DeviceDetailTabConfig.LookupDeviceDetailsTabByDeviceModelType(deviceModelType);

            returnDTO.DetailTabsList = new DeviceDetailTabsByDeviceModelDTO();
            returnDTO.DetailTabsList.DeviceModelType = deviceModelType;
            returnDTO.DetailTabsList.DetailTabs = detailTabList;

            //for new flexible view configuration, it adds a new DTO property 'DetailViewDTO' of type DetailViewDTO to DeviceDetailDataDTO .
            //at client side, ControlMgr.buildDetailTabs will use 'DetailViewDTO' priority to build the content of detail view grid.
            DeviceDetailViewFacade facade = new DeviceDetailViewFacade();
            // The facade builds the view configuration from the same loaded DeviceDO, so the tabs
            // and the view describe the same device.
            DetailViewDTO dvDTO = facade.GetViewConfigDTO(device);
            returnDTO.DetailViewDTO = dvDTO;


            return returnDTO;
        }

        /// <summary>
        /// Reads a device model DTO from JSON, creates it through DeviceManager, and returns the
        /// created model converted back to a DTO.
        /// </summary>
        private DeviceModelDTO _AddDeviceModel(string jsonDeviceDTO)
        {
            JavaScriptSerializer js = new JavaScriptSerializer();
            DeviceModelDTO newDTO = js.Deserialize<DeviceModelDTO>(jsonDeviceDTO);
            DeviceModelDO modelDO = DeviceModelDTOConverter.DTOtoDO(newDTO);

            DeviceManager manager = new DeviceManager();
            // The returned model replaces the local one, so the DTO sent back reflects what
            // CreateDeviceModel produced.
            modelDO = manager.CreateDeviceModel(modelDO);

            return DeviceModelDTOConverter.DOtoDTO(modelDO);
        }

        /// <summary>
        /// Reads a device DTO from JSON and asks DeviceManager whether a device with that serial
        /// number and model exists, passing the DTO's DeviceID; the string result goes straight to
        /// the client.
        /// </summary>
        private string _CheckDeviceExist(string jsonDeviceDTO)
        {
            JavaScriptSerializer js = new JavaScriptSerializer();
            DeviceDTO newDTO = js.Deserialize<DeviceDTO>(jsonDeviceDTO);
            DeviceManager manager = new DeviceManager();
            // Only SerialNumber, Model and DeviceID from the posted DTO affect the check.
            string result = manager.CheckDeviceExist(newDTO.SerialNumber, newDTO.Model, newDTO.DeviceID);
            return result;
        }

        /// <summary>
        /// Creates a device from client JSON. Returns the created device as a DTO on success; on a
        /// failed validation returns null and reports the failure and message through the out
        /// arguments, which Process uses to replace the response data.
        /// </summary>
        private DeviceDTO _AddDevice(string jsonDeviceDTO, string userID, out bool successArg, out string msgArg)
        {
            JavaScriptSerializer js = new JavaScriptSerializer();
            DeviceDTO newDTO = js.Deserialize<DeviceDTO>(jsonDeviceDTO);

            // A new device always starts in production, whatever the client sent.
            newDTO.InProduction = "Y";

            DeviceDO deviceDO = DeviceDTOConverter.DTOtoDO(newDTO);

            DeviceManager manager = new DeviceManager();
            bool passValidation = true;
            string msg = string.Empty;

            // The out arguments are assigned success and an empty message first, so every return
            // path has them set, as C# requires.
            successArg = passValidation;
            msgArg = msg;


            UserManager uMgr = new UserManager();

            string uId = uMgr.GetCurrentLoginUserID();

            // The user ID passed on comes from the current login, not from the user ID parameter
            // of the request.
            deviceDO = manager.CreateDevice(deviceDO, uId, out passValidation, out msg, true);

            // A rejected device is not converted; the null result together with the failed out
            // arguments tells Process to report the validation message.
            if (!passValidation)
            {
                successArg = passValidation;
                msgArg = msg;
                return null;
            }

            newDTO = DeviceDTOConverter.DOtoDTO(deviceDO);

            // A newly created device is sent back with its alert flag set to "Yes".
            newDTO.IsAlert = "Yes";
            // Update unassigned tests records
            _UpdateUnassignedTestRecords(deviceDO.ID);

            return newDTO;

        }

        /// <summary>
        /// Activates a device from client JSON: forces it into production, activates it at its own
        /// location, writes an audit entry describing the activation, and updates the device's
        /// unassigned test records. Returns the activated device as a DTO with the alert flag set.
        /// </summary>
        private DeviceDTO _ActivateDevice(string jsonDeviceDTO)
        {
            JavaScriptSerializer js = new JavaScriptSerializer();
            DeviceDTO newDTO = js.Deserialize<DeviceDTO>(jsonDeviceDTO);

            // Activation always puts the device back into production.
            newDTO.InProduction = "Y";

            DeviceDO deviceDO = DeviceDTOConverter.DTOtoDO(newDTO);

            DeviceManager manager = new DeviceManager();
            // The posted DTO must carry a location, since its ID is the target location for
            // activation.
            deviceDO = manager.ActivateDevice(deviceDO, deviceDO.Location.ID);

            newDTO = DeviceDTOConverter.DOtoDTO(deviceDO);
            newDTO.IsAlert = "Yes";

            // The audit text is a four-value parameterized label: model description, location
            // display name, serial ID, and computer name. An empty computer name is shown as "-
            // none"; a null name does not equal the empty string and is passed as it is.
            string ret = LabelMgr.GetParameterizedLabel("Msg_DEVICE_Activated_4", 
                                                        deviceDO.DeviceModel.Description,
                                                        CommonLabelConstants.OutputLocationDisplay(deviceDO.Location.Name),
                                                        deviceDO.SerialID,
                                                        (deviceDO.ComputerName!= string.Empty)? deviceDO.ComputerName : "- none");
            // Audit entry for the activation, keyed by device ID and name, with the built label as
            // its content.
            _auditTrailMgr.SaveAuditTrail(AuditTrailFunctionType.Device,
                                         AuditTrailEventName.DeviceActivated,
                                         false,
                                         String.Empty,
                                         deviceDO.ID.ToString(),
                                         deviceDO.Name,
                                         ret,
                                         "WEB");
            // Update unassigned tests records
            _UpdateUnassignedTestRecords(deviceDO.ID);
            
            return newDTO;
        }

        /// <summary>
        /// Applies an edit posted as JSON. The device is always marked confirmed and its CreateTime
        /// set to the current time, the listed fields are written through UpdateDevice, and the
        /// unassigned test records are updated. The returned DTO is built from the posted data, not
        /// reloaded from storage.
        /// </summary>
        private DeviceDTO _EditDevice(string jsonDeviceDTO)
        {
            JavaScriptSerializer js = new JavaScriptSerializer();
            DeviceDTO newDTO = js.Deserialize<DeviceDTO>(jsonDeviceDTO);

            DeviceDO deviceDO = DeviceDTOConverter.DTOtoDO(newDTO);
            // Editing a device always confirms it.
            deviceDO.Confirmed = true;  // when edit, it will set device to confirmed status
            deviceDO.CreateTime = DateTime.Now;

            DeviceManager manager = new DeviceManager();

            DeviceDO original = DeviceManager.FindDeviceByID(newDTO.DeviceID);

            // Only these fields are written: model ID and name, device name, computer name,
            // location, serial number, reporting type, confirmed flag and creation time; the ID
            // and serial number come from the DTO itself.
            manager.UpdateDevice(newDTO.DeviceID,
                                 deviceDO.DeviceModel.ID,
                                 deviceDO.DeviceModel.Name,
                                 deviceDO.Name,
                                 deviceDO.ComputerName,
                                 deviceDO.Location.ID,
                                 newDTO.SerialNumber,
                                 deviceDO.ReportingType,
                                 deviceDO.Confirmed,
                                 deviceDO.CreateTime);
            
            // The DTO returned is rebuilt from the local DeviceDO, so values the update changes on
            // the stored record are not reflected in it.
            newDTO = DeviceDTOConverter.DOtoDTO(deviceDO);
            // Update unassigned tests records
            _UpdateUnassignedTestRecords(deviceDO.ID);
            return newDTO;
        }

        /// <summary>
        /// Asks DeviceManager to send an upload command for one device, with the upload type and
        /// mode set by the calling command. Only the device ID is sent on the DeviceDO; the client
        /// expects no data back.
        /// </summary>
        private void _SendCommunicatorPerformDeviceUploadCommand(string jsonDeviceDTO, UploadCommandType uploadCommandType, UploadMode uploadMode)
        {
            // The string parameter holds the numeric device ID, not JSON; a non-numeric value
            // throws, and Convert.ToInt32 turns a null string into 0.
            int deviceID = Convert.ToInt32(jsonDeviceDTO);

            DeviceManager manager = new DeviceManager();
            manager.PerformDeviceUploadCommand(new DeviceDO { ID = deviceID }, uploadCommandType, uploadMode);
        }

        /// <summary>
        /// Converts DeviceManager's managed device list into status DTOs for the device status
        /// view.
        /// </summary>
        private List<DeviceStatusDTO> _LoadDeivceStatusList()
        {
            DeviceManager manager = new DeviceManager();
            List<DeviceDO> deviceDOList = manager.GetManagedDeviceList();

            return DeviceStatusDTOConverter.DOstoDTOs(deviceDOList);
        }

        /// <summary>
        /// Moves a device into or out of service and records why. Parameters are the comment, the
        /// device ID, and a boolean that is true to mark the device for repair. On success Data is
        /// the marked or unmarked label; on failure it is the failure label with Error set.
        /// </summary>
        private object _UpdateNotificationHandler(RequestDO request, ResponseDO response)
        {
            bool MarkForRepair = false;
            ExceptionStatusDO status = new ExceptionStatusDO();

            DMExceptionMgr.Process(delegate()
            {
                // Parameters are positional: 0 is the comment, 1 the device ID, 2 the repair flag
                // as "True" or "False".
                string comment = request.Parameters[0].Value;
                long id = Convert.ToInt64(request.Parameters[1].Value);
                
                MarkForRepair = Convert.ToBoolean(request.Parameters[2].Value);

                DeviceManager manager = new DeviceManager();
                // The device is loaded before its status changes so that the audit entry can use
                // its ID and name.
                DeviceDO ddoOld = manager.LoadDevicebyID(id);
                manager.SetDeviceInOutService(id, MarkForRepair);
                // The same label is both the device comment's content and the audit entry's
                // content: maintenance when marking for repair, in production otherwise.
                string content = (MarkForRepair) ? DeviceLabelConst.DeviceMaintenance : DeviceLabelConst.DeviceInProduction;
                manager.AddCommentForDevice(id, comment, content);
                
                 _auditTrailMgr.SaveAuditTrail(AuditTrailFunctionType.Device,
                                         AuditTrailEventName.DeviceInProdUpdated,
                                         false,
                                         comment,
                                         ddoOld.ID.ToString(),
                                         ddoOld.Name,
                                         content,
                                         "WEB");

        }, status);

            // MarkForRepair keeps the value parsed inside the delegate, so it picks the matching
            // success message.
            if (status.Success)
            {
                if (MarkForRepair)
                {
                    response.Data = DeviceLabelConst.MarkedForRepair;
                }
                else
                {
                    response.Data = DeviceLabelConst.UnMarkedForRepair;
                }
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, status.Message);
            }

            return response;

        }

        /// <summary>
        /// Assigns a device to a location and then updates its unassigned test records. Parameters
        /// 0 and 1 are the device ID and location ID; the optional named UserID parameter names the
        /// user performing the change.
        /// </summary>
        private object _AssignLocationHandler(RequestDO request, ResponseDO response)
        {
            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(delegate()
            {
                //get param value
                long deviceID = Convert.ToInt64(request.Parameters[0].Value);
                int locationID = Convert.ToInt32(request.Parameters[1].Value);
                CommandParameterDO loginUser = request.Parameters.Where(c => c.Name == "UserID").FirstOrDefault();
                // When the request carries no UserID parameter, the fixed login "admin" is used.
                string loginUserID = (loginUser == null) ? "admin" : loginUser.Value;

                DeviceManager manager = new DeviceManager();
                // The test records are updated after the assignment, so they are processed with
                // the device's new location in place.
                manager.AssignNewLocation(deviceID, locationID, loginUserID);
               
                //Update/assign unassigned test records
                _UpdateUnassignedTestRecords(deviceID);

            }, status);

            // Data is a success label or a failure label; Error is set only on failure.
            if (status.Success)
            {
                response.Data = DeviceLabelConst.Msg_AssignedLocationSuccessfully;
            }
            else
            {
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, status.Message);
                response.Error = true;
            }

            return response;
        }

        /// <summary>
        /// Acknowledges a connectivity alert for a device with a comment. Parameters 0 and 1 are
        /// the device ID and comment, and the named UserID parameter, or "admin" when absent, is
        /// passed as the acknowledging user.
        /// </summary>
        private object _AcknowledgeConnAlertHandler(RequestDO request, ResponseDO response)
        {
            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(delegate()
            {
                //get param value
                long deviceID = Convert.ToInt64(request.Parameters[0].Value);
                string comment = request.Parameters[1].Value;
                CommandParameterDO loginUser = request.Parameters.Where(c => c.Name == "UserID").FirstOrDefault();
                // Falls back to "admin" in the same way as the location handlers.
                string loginUserID = (loginUser == null) ? "admin" : loginUser.Value;

                DeviceManager manager = new DeviceManager();
                
                // One DeviceManager call does the acknowledgement; nothing else changes here.
                manager.AcknowledgeConnAlert(deviceID, comment, loginUserID);

            }, status);

            if (status.Success)
            {
                response.Data = DeviceLabelConst.Msg_ConnectivityAlertAcknowledgedSuccessfully;
            }
            else
            {
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, status.Message);
                response.Error = true;
            }

            return response;
        }


        /// <summary>
        /// Does the same work as the assign-location handler, then reloads the shared device data
        /// cache so later reads see the new location.
        /// </summary>
        private object _AssignNewLocationHandler(RequestDO request, ResponseDO response)
        {
            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(delegate()
            {
                //get param value
                long deviceID = Convert.ToInt64(request.Parameters[0].Value);
                int locationID = Convert.ToInt32(request.Parameters[1].Value);
                CommandParameterDO loginUser = request.Parameters.Where(c => c.Name == "UserID").FirstOrDefault();
                string loginUserID = (loginUser == null) ? "admin" : loginUser.Value;

                DeviceManager manager = new DeviceManager();
                // Assignment, test-record update and cache reload run in that order inside one
                // delegate, so a failure in an earlier step skips the later ones.
                manager.AssignNewLocation(deviceID, locationID, loginUserID);
                 // Update unassigned tests records
                _UpdateUnassignedTestRecords(deviceID);
                // Instance 0 of DeviceDataCache is reloaded completely after every reassignment.
                DeviceDataCache.GetInstance(0).Reload();

            }, status);

            if (status.Success)
            {
                response.Data = DeviceLabelConst.Msg_AssignedLocationSuccessfully;
            }
            else
            {
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, status.Message);
                response.Error = true;
            }

            return response;
        }

        /// <summary>
        /// Returns the user's device filter configuration and saved view headers without loading
        /// any grid rows.
        /// </summary>
        private object _LoadComboFilterConfigHandler(RequestDO request, ResponseDO response)
        {
             DeviceRecordFilterViewConfigDO config = new DeviceRecordFilterViewConfigDO();

            // Command = "LoadComboFilterConfig", UserID, UserProfileID
            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(delegate()
            {
                // Here the user ID is positional parameter 1, not 3 as in the initial load.
                string userID = request.Parameters[1].Value;
                IFilterMgr filterMgr = new FilterMgr();
                config.FilterConfigDO = filterMgr.LoadFilterConfig<DeviceRecordFilterConfigDO>(userID, FilterMgr.FilterFunctonType.Device.ToString(),false);
                config.FilterViewConfigDO = filterMgr.LoadViewHeaders(userID, FilterMgr.FilterFunctonType.Device.ToString());
            }, status);

            if (status.Success)
            {
                response.Data = config;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, status.Message);
            }

            return response;
        }

        /// <summary>
        /// Applies a combo filter sent by the client and returns both the filter configuration and
        /// the matching devices. Parameters are 1 for the user ID, 2 for the filter JSON, and 3 for
        /// the location value.
        /// </summary>
        private object _applyComboFilterHandler(RequestDO request, ResponseDO response)
        {
            DeviceRecordDTOandFilterConfigDTO returnDO = new DeviceRecordDTOandFilterConfigDTO();

            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(delegate()
            {
                // Positional parameters are read in the order user, location, configuration, which
                // differs from their positions 1, 3, 2.
                string userID = request.Parameters[1].Value;
                string location = request.Parameters[3].Value;
                string config = request.Parameters[2].Value;

                JavaScriptSerializer jss = new JavaScriptSerializer();

                // The deserialized configuration is returned unchanged so the client can keep
                // showing the filter it applied.
                DeviceRecordFilterConfigDO returnConfig = jss.Deserialize<DeviceRecordFilterConfigDO>(config);
                returnDO.filterConfigDO = returnConfig;
                returnDO.testRecordDTOList = _GetFilteredResults(returnConfig, userID, location);
            }, status);

            if (status.Success)
            {
                response.Data = returnDO;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, status.Message);
            }

            return response;
        }

        /// <summary>
        /// Searches DeviceAndDownloaderDDO rows with every combo filter in the configuration plus a
        /// location filter, and converts the results to DTOs; an empty search gives an empty list.
        /// </summary>
        private List<DeviceDTO> _GetFilteredResults(DeviceRecordFilterConfigDO config, string userId, string location)
        {
            DataAccessor dAccessor = new DataAccessor();
            DataRequest<DeviceAndDownloaderDDO> dReq = new DataRequest<DeviceAndDownloaderDDO>();

            DeviceFilterDef deviceFilterConfig = new DeviceFilterDef();

            // All combo filters are applied whether or not they are marked Display, unlike the
            // saved-view loaders.
            foreach (FilterDO fDo in config.CombFilters)
            {
                dReq.FilterList.Add(new List<BaseDO> { fDo });
            }

            // The location filter comes from a fresh DeviceFilterDef and is added after the combo
            // filters.
            FilterDO locFDO = deviceFilterConfig.LocationPKID;
            locFDO.ItemValues = location;
            dReq.FilterList.Add(new List<BaseDO> { locFDO });
            dReq.LoginName = userId;

            List<DeviceAndDownloaderDDO> resultList = dAccessor.Search<DeviceAndDownloaderDDO>(dReq);

            List<DeviceDTO> returnDO = new List<DeviceDTO>();

            if (resultList != null && resultList.Count > 0)
            {
                foreach (DeviceDDO ddo in resultList)
                {
                    returnDO.Add(DeviceDTOConverter.DDOtoDTO(ddo));
                }
            }

            return returnDO;
        }

        /// <summary>
        /// Saves the posted combo filter as a named view for the user and returns the refreshed
        /// view headers as Data. Parameters are 1 for the user ID, 2 for the filter JSON, 4 for the
        /// view name, and 5 for whether it becomes the default view.
        /// </summary>
        private object _saveComboFilterHandler(RequestDO request, ResponseDO response)
        {
            DeviceRecordFilterConfigDO config = new DeviceRecordFilterConfigDO();

            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(delegate()
            {
                // Position 3 is not read by this handler.
                string userID = request.Parameters[1].Value;
                string comboFilterDO = request.Parameters[2].Value;
                string name = request.Parameters[4].Value;
                // Convert.ToBoolean accepts "True" or "False" in any case; any other text throws
                // and fails the request.
                bool isDefault = Convert.ToBoolean(request.Parameters[5].Value);

                JavaScriptSerializer jss = new JavaScriptSerializer();
                config = jss.Deserialize<DeviceRecordFilterConfigDO>(comboFilterDO);
                IFilterMgr filterMgr = new FilterMgr();
                // The view is saved under the device filter type, so it appears among the device
                // view headers loaded just after.
                filterMgr.SaveMyView<DeviceRecordFilterConfigDO>(name, userID, FilterMgr.FilterFunctonType.Device.ToString(), config, isDefault);
                MyViewHeader[] myViewHeaders = filterMgr.LoadViewHeaders(userID, FilterMgr.FilterFunctonType.Device.ToString());
                response.Data = myViewHeaders;
            }, status);

            if (status.Success == false)
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, status.Message);
            }

            return response;

        }

        /// <summary>
        /// Loads a named saved view for the user, runs its filters, and returns the configuration
        /// with the matching devices. Parameters are 1 for the user ID and 2 for the view name; the
        /// view type is always the device filter type.
        /// </summary>
        private object _applySavedComboFilterHandler(RequestDO request, ResponseDO response)
        {
            DeviceRecordDTOandFilterConfigDTO returnDO = new DeviceRecordDTOandFilterConfigDTO();

            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(delegate()
            {
                // The saved view is identified by name, user and device filter type together.
                string userID = request.Parameters[1].Value;
                string name = request.Parameters[2].Value;

                IFilterMgr filterMgr = new FilterMgr();
                DataAccessor dAccessor = new DataAccessor();
                DataRequest<DeviceAndDownloaderDDO> dReq = new DataRequest<DeviceAndDownloaderDDO>();

                MyViewHeader header = new MyViewHeader();
                header.Name = name;
                header.Type = FilterMgr.FilterFunctonType.Device.ToString();
                header.UserID = userID;

                // Filter outbound data is loaded into the view's combo filters before they are
                // used.
                DeviceRecordFilterConfigDO returnConfig = filterMgr.LoadMyViewConfigDO<DeviceRecordFilterConfigDO>(header);
                //location load
                filterMgr.LoadFilterOutboundData(returnConfig.CombFilters.ToList<FilterDO>());

                //load config
                foreach (FilterDO fDO in returnConfig.CombFilters)
                {
                    // Only filters marked Display are applied; hidden filters stay in the returned
                    // configuration but do not narrow the search.
                    if (fDO.Display)
                    {
                        dReq.FilterList.Add(new List<BaseDO> { fDO });
                    }
                }
                // A view without a global location searches without any location filter.
                if (returnConfig.GlobalLocation != null)
                {
                    // The global location's ItemValues must be a numeric location ID; any other
                    // value throws and fails the request.
                    long locID = Convert.ToInt64(returnConfig.GlobalLocation.ItemValues);

                    // The location's SequenceNum is copied onto the filter when the location
                    // exists; if it does not, the filter is still applied without it.
                    LocationDO loc = dAccessor.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.ID == locID).FirstOrDefault();
                    if (loc != null)
                        returnConfig.GlobalLocation.SequenceNum = loc.SequenceNum;

                    // The global location filter is added after the display filters.
                    dReq.FilterList.Add(new List<BaseDO> { returnConfig.GlobalLocation });
                }

                dReq.LoginName = userID;
                List<DeviceAndDownloaderDDO> resultList = dAccessor.Search<DeviceAndDownloaderDDO>(dReq);

                List<DeviceDTO> returnList = new List<DeviceDTO>();

                if (resultList != null && resultList.Count > 0)
                {
                    foreach (DeviceDDO ddo in resultList)
                    {
                        returnList.Add(DeviceDTOConverter.DDOtoDTO(ddo));
                    }
                }

                returnDO.filterConfigDO = returnConfig;
                returnDO.testRecordDTOList = returnList;
            }, status);

            if (status.Success)
            {
                response.Data = returnDO;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, status.Message);
            }

            return response;
        }

        /// <summary>
        /// Deletes a named saved view for the user under the device filter type. Parameters are 1
        /// for the user ID and 2 for the view name. On success the returned Data is the label key
        /// "Msg_DeleteViewSuccess".
        /// </summary>
        private object _deleteSavedComboFilterHandler(RequestDO request, ResponseDO response)
        {
            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(delegate()
            {
                string userID = request.Parameters[1].Value;
                string name = request.Parameters[2].Value;

                IFilterMgr filterMgr = new FilterMgr();
                DataAccessor dAccessor = new DataAccessor();
                DataRequest<DeviceDDO> dReq = new DataRequest<DeviceDDO>();

                string filterFuncType = FilterMgr.FilterFunctonType.Device.ToString();
                // Deletion is keyed by view name, user and filter type; the headers are reloaded
                // after it.
                filterMgr.DeleteMyView(name, userID, filterFuncType);
                MyViewHeader[] myViewHeaders = filterMgr.LoadViewHeaders(userID, FilterMgr.FilterFunctonType.Device.ToString());

                response.Data = myViewHeaders;
            }, status);

            if (status.Success)
            {
                // This label key replaces the Data set inside the delegate.
                response.Data = "Msg_DeleteViewSuccess";
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, status.Message);
            }
            return response;
        }


        /// <summary>
        /// Loads grid rows from a saved user view for the initial load, in the same way as applying
        /// a saved combo filter but with the view type taken from the request. The view's
        /// configuration is also stored on the content data passed in, so the client receives the
        /// filter it applied.
        /// </summary>
        private List<DeviceDTO> _LoadUserDefinedGridData(string userId, string FuncType, string Name, DeviceContentData _deviceContentData)
        {

            IFilterMgr filterMgr = new FilterMgr();
            DataAccessor dAccessor = new DataAccessor();
            DataRequest<DeviceAndDownloaderDDO> dReq = new DataRequest<DeviceAndDownloaderDDO>();
            
            MyViewHeader header = new MyViewHeader();
            header.Name = Name;
            header.Type = FuncType;
            header.UserID = userId;

            // The view is looked up by name, type and user; FuncType comes from the request
            // instead of the fixed device type.
            DeviceRecordFilterConfigDO returnConfig = filterMgr.LoadMyViewConfigDO<DeviceRecordFilterConfigDO>(header);
            //load outbound data
            filterMgr.LoadFilterOutboundData(returnConfig.CombFilters.ToList<FilterDO>());

            //load config
            foreach (FilterDO fDO in returnConfig.CombFilters)
            {
                // As in the saved-filter handler, only filters marked Display narrow the search.
                if (fDO.Display)
                {
                    dReq.FilterList.Add(new List<BaseDO> { fDO });
                }
            }
            // The global location's ItemValues is parsed as an Int64 location ID, and that
            // location's SequenceNum is copied when it is found.
            if (returnConfig.GlobalLocation != null)
            {
                long locID = Convert.ToInt64(returnConfig.GlobalLocation.ItemValues);

                LocationDO loc = dAccessor.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.ID == locID).FirstOrDefault();
                if (loc != null)
                    returnConfig.GlobalLocation.SequenceNum = loc.SequenceNum;

                dReq.FilterList.Add(new List<BaseDO> { returnConfig.GlobalLocation });
            }

                dReq.LoginName = userId;
                List<DeviceAndDownloaderDDO> resultList = dAccessor.Search<DeviceAndDownloaderDDO>(dReq);

                List<DeviceDTO> returnDO = new List<DeviceDTO>();

            if (resultList != null && resultList.Count > 0)
            {
                foreach (DeviceDDO ddo in resultList)
                {
                    returnDO.Add(DeviceDTOConverter.DDOtoDTO(ddo));
                }
            }
            // The loaded configuration is set on the shared content data, which becomes part of
            // the initial-load response.
            _deviceContentData.SavedFilterConfigDO = returnConfig;
            return returnDO;
                
        }

        /// <summary>
        /// Has the patient test record manager update the records that have no assigned location
        /// for this device. It is called after add, activate, edit and location changes, once the
        /// device's state has been written.
        /// </summary>
        private void _UpdateUnassignedTestRecords(long deviceID)
        {
            PatientTestRecordMgr ptrMgr = new PatientTestRecordMgr();
            ptrMgr.UpdateTestRecordWithUnassignedLocation(deviceID);
        }

        /// <summary>
        /// Returns the in-production status that DeviceManager reports for a device. Data is that
        /// status string on success, or the failure label with Error set.
        /// </summary>
        private object _GetInProdStatusHandler(RequestDO request, ResponseDO response)
        {

            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(delegate()
            {
                string strDeviceId = request.Parameters[0].Value;
                // The value at position 1 is the one parsed as the device ID and passed on; the
                // value read from position 0 is not passed.
                string str = request.Parameters[1].Value;

                string inProdStatus = null;

                DeviceManager deviceMgr = new DeviceManager();


                // A non-numeric value makes Convert.ToInt64 throw and fails the request.
                inProdStatus = deviceMgr.GetDeviceInProdStats(Convert.ToInt64(str));

                response.Data = inProdStatus;
            }, status);

            if (status.Success == false)
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, status.Message);
            }

            return response;
        }

        #endregion

    }
}
