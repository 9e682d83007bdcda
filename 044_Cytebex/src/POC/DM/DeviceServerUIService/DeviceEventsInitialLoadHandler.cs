/*
 * Builds the first page of the device events screen. One guarded block loads the user's filter
 * settings, saved view headers and grid column layout, then fills the grid in one of two ways.
 * When neither a FuncType nor a Name parameter is present, it uses filters taken from positional
 * request parameters. Otherwise it uses a saved view found by type and name. Both paths put one
 * single-item list per filter into a DataRequest, search through DataAccessor and convert the rows
 * to DTOs. The response carries the filled container, or an error flag and a labelled message
 * built from the status text.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.TemplateService;
using System.Web.Script.Serialization;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.DM.DeviceServerUIService
{
    /// <summary>
    /// DeviceEventInitialLoadHandler handles web request for DeviceEvents initial page load
    /// </summary>
    public class DeviceEventsInitialLoadHandler : BaseHandler
    {
        /// <summary>
        /// Entry function to handle web request for DeviceEvents page load 
        /// </summary>
        /// <param name="request">web reqeust</param>
        /// <returns>a response with DeviceEvents initial page data</returns>
        public override ResponseDO Process(RequestDO request)
        {
            //create rsponse for the request
            ResponseDO response = this.CreateResponseDO(request);
            
            // Handed to DMExceptionMgr.Process together with the delegate, then read afterwards to
            // choose between returning data or an error message.
            ExceptionStatusDO status = new ExceptionStatusDO();
            
            // Created outside the delegate so the filled container is still reachable when the
            // response is set below.
            DeviceEventsContentData dataContainer = new DeviceEventsContentData();
            
            DMExceptionMgr.Process(delegate()
            {
                // The user id comes from the fourth parameter by position. _LoadGridData reads the
                // same slot as its config name, so both grid paths load filter settings for the
                // same key.
                string userId = request.Parameters[3].Value; 

                //Load the filter configre
                IFilterMgr filterMgr = new FilterMgr();
                dataContainer.FilterConfigDO = filterMgr.LoadFilterConfig<DeviceEventsRecordFilterConfigDO>(userId,
                    FilterMgr.FilterFunctonType.DeviceEvents.ToString(), false);

                dataContainer.FilterViewConfigDO = filterMgr.LoadViewHeaders(userId, FilterMgr.FilterFunctonType.DeviceEvents.ToString());

                //get saved GUI configuration (column header, width, display or not)
                String configTypeName = "DeviceEventsControlConfig";
                // Falls back to a saved default layout when the user has none. See
                // _LoadControlConfig.
                dataContainer.ConfigData = _LoadControlConfig(configTypeName, userId);

                //load it from user configured Views
                string funcType = null;
                string funcName = null;
                // Looked up by name, not position. FirstOrDefault gives null when the parameter is
                // absent and takes the first match if it repeats.
                CommandParameterDO c1 = request.Parameters.Where(c => c.Name == "FuncType").FirstOrDefault();
                if (c1 != null)
                {
                    funcType = c1.Value;
                }
                CommandParameterDO c2 = request.Parameters.Where(c => c.Name == "Name").FirstOrDefault();
                if (c2 != null)
                {
                    funcName = c2.Value;
                }
                // Either parameter alone chooses the saved view path. For example, FuncType
                // present and Name missing passes a null Name to the view lookup.
                if (funcType == null && funcName == null)
                {
                    dataContainer.gridData = _LoadGridData(request, response);
                }
                else
                {
                    dataContainer.gridData = _LoadUserDefinedGridData(userId, funcType, funcName, dataContainer, request);
                }
                
            },status);

            //set response
            if (status.Success)
            {
                response.Data = dataContainer;
            } else 
            {
                response.Error = true;
                // The exception message is inserted into a parameterized label. Data becomes that
                // text instead of the container.
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { status.Message });
            }
            return response;
        }

        //return device events record list
        private List<DeviceEventsDTO> _LoadGridData(RequestDO request, ResponseDO response)
        {
            //get required parameters for filtering
            string locationPKID = request.Parameters[4].Value;
            
            //Retrieve Request parameters
            int pageNumber = 1;
            // On a non-numeric value TryParse writes 0 into pageNumber, overriding the initial 1.
            // The paging step below then starts at row 0, the same as page 1.
            Int32.TryParse(request.Parameters[1].Value, out pageNumber);

            int pageSize = 500;
            // TryParse writes 0 on failure, so the default of 500 is set again here.
            if (!Int32.TryParse(request.Parameters[2].Value, out pageSize))
            {
                pageSize = 500;
            }

            string configName = request.Parameters[3].Value;

            //for device events filter
            string startDate = request.Parameters[5].Value;
            string endDate = request.Parameters[6].Value;

            string _deviceEventsRecordFilterType = null;
            // Optional JSON text of a combined filter, deserialized further down.
            CommandParameterDO c = request.Parameters.Where(c1 => c1.Name == "FilterDO").FirstOrDefault();
            if (c != null)
                _deviceEventsRecordFilterType = c.Value;

            DataAccessor _dataAccessor = new DataAccessor();

            //build DataRequest based on user configured filtering
            DataRequest<DeviceEventsDDO> _dataRequest = new DataRequest<DeviceEventsDDO>();

            DeviceEventsFilterDef filterDef = new DeviceEventsFilterDef();

            //add 'location' filter (mandatory filter)
            FilterDO f_location = filterDef.LocationPKID;
            // The location filter is always added, taking the raw fifth parameter with no check
            // for empty.
            f_location.ItemValues = locationPKID; 
            // Each filter goes into its own one-element list inside FilterList.
            _dataRequest.FilterList.Add(new List<BaseDO>() { f_location });

            //add 'date range' filter
            IFilterMgr filterMgr = new FilterMgr();
            DeviceEventsRecordFilterConfigDO _deviceEventsRecordFilterConfigDO = filterMgr.LoadFilterConfig<DeviceEventsRecordFilterConfigDO>(configName,
                    FilterMgr.FilterFunctonType.DeviceEvents.ToString(), false);

            // Uses the date range object from the loaded filter settings. The dates written below
            // change that loaded instance.
            DateRangeFilterDO df = _deviceEventsRecordFilterConfigDO.DateRangeFilter;
            // Both bounds get the time 00:00 on their given day.
            df.StartDate = DateUtilities.ConvertToDateTime(startDate, "00:00");
            df.EndDate = DateUtilities.ConvertToDateTime(endDate, "00:00");
            _dataRequest.FilterList.Add(new List<BaseDO>() { df });


            //add 'acknowledged' filter
            CommandParameterDO c_ack = request.Parameters.Where(c1 => c1.Name == "Acknowledged").FirstOrDefault();
            FilterDO f_ack = null;
            // Added only when the parameter exists and is not blank. The event type filter below
            // follows the same rule.
            if (c_ack != null && !String.IsNullOrWhiteSpace(c_ack.Value))
            {
                f_ack = filterDef.Acknowledged;
                f_ack.ItemValues = c_ack.Value;
                _dataRequest.FilterList.Add(new List<BaseDO>() { f_ack });
            }

            //add device event type filter
            CommandParameterDO c_etype = request.Parameters.Where(c1 => c1.Name == "EventType").FirstOrDefault();
            FilterDO f_etype = null;
            if (c_etype != null && !String.IsNullOrWhiteSpace(c_etype.Value))
            {
                f_etype = filterDef.EventType;
                f_etype.ItemValues = c_etype.Value;
                _dataRequest.FilterList.Add(new List<BaseDO>() { f_etype });
            }

            //Iterate through combined filter config DO to construct all required filters
            DataLogRecordFilterConfigDO _dataLogRecordFilterConfigDO;
            if (_deviceEventsRecordFilterType != null)
            {
                var serializer = new JavaScriptSerializer();
                // Every filter in CombFilters is appended as its own entry. Display flags are not
                // checked on this path.
                _dataLogRecordFilterConfigDO = serializer.Deserialize<DataLogRecordFilterConfigDO>(_deviceEventsRecordFilterType);

                foreach (FilterDO filter in _dataLogRecordFilterConfigDO.CombFilters)
                {
                    _dataRequest.FilterList.Add(new List<BaseDO>() { filter });
                }
            }
            
            //paging
            _dataRequest.RequestedStartRowNum = 0;

            if (pageNumber > 0)
            {
                // Example: page 3 with size 500 gives a start row of (3 - 1) * 500 = 1000.
                _dataRequest.RequestedStartRowNum = (pageNumber - 1) * pageSize;
            }

            _dataRequest.PageSize = pageSize;

            // This path takes the login from the request, while the saved view path uses the user
            // id.
            _dataRequest.LoginName = request.LoginName;

            //Load DeviceEvents data from db
            List<DeviceEventsDDO> deviceEventsDDOList = _dataAccessor.Search<DeviceEventsDDO>(_dataRequest);
                        
            //Convert to transfer objects
            List<DeviceEventsDTO> deviceEventsDTOList = DeviceEventsDTOConverter.DDOs2DTOs(deviceEventsDDOList);
            
            // Released only after the rows are converted to DTOs.
            _dataAccessor.Dispose();

            return deviceEventsDTOList;
        }

        private List<DeviceEventsDTO> _LoadUserDefinedGridData(String userId, String FuncType, String Name, 
            DeviceEventsContentData _deviceEventsContentData, RequestDO request)
        {
            IFilterMgr _filterMgr = new FilterMgr();

            // Loaded only for its date range filter, which receives the request's dates below.
            DeviceEventsRecordFilterConfigDO savedFilterConfigDO = _filterMgr.LoadFilterConfig<DeviceEventsRecordFilterConfigDO>(userId,
                    FilterMgr.FilterFunctonType.DeviceEvents.ToString(), false);

            DataAccessor _dataAccessor = new DataAccessor();
            DataRequest<DeviceEventsDDO> _dataRequest = new DataRequest<DeviceEventsDDO>();

            MyViewHeader myViewHeader = new MyViewHeader();
            myViewHeader.Name = Name;
            myViewHeader.Type = FuncType;
            myViewHeader.UserID = userId;

            // The view is found by the name, function type and user id set just above.
            DeviceEventsRecordFilterConfigDO myViewConfigDO = _filterMgr.LoadMyViewConfigDO<DeviceEventsRecordFilterConfigDO>(myViewHeader);
            // ToList hands over a new list that holds the same filter objects as the view.
            _filterMgr.LoadFilterOutboundData(myViewConfigDO.CombFilters.ToList());

            //prepare the filters
            foreach (FilterDO filterDO in myViewConfigDO.CombFilters)
            {
                // Only filters flagged Display are sent to the search.
                if (filterDO.Display)
                {
                    _dataRequest.FilterList.Add(new List<BaseDO>() { filterDO });
                }
            }

            // Stays empty when the StartDate parameter is missing, as EndDate does below.
            String startDate = String.Empty;
            CommandParameterDO sd1 = request.Parameters.Where(c => c.Name == "StartDate").FirstOrDefault();
            if (sd1 != null)
            {
                startDate = sd1.Value;
            }
            String endDate = String.Empty;
            CommandParameterDO ed1 = request.Parameters.Where(c => c.Name == "EndDate").FirstOrDefault();
            if (ed1 != null)
            {
                endDate = ed1.Value;
            }
            
            DateRangeFilterDO df = savedFilterConfigDO.DateRangeFilter;
            df.StartDate = DateUtilities.ConvertToDateTime(startDate, "00:00");
            df.EndDate = DateUtilities.ConvertToDateTime(endDate, "00:00");
            _dataRequest.FilterList.Add(new List<BaseDO>() { df });

            if (myViewConfigDO.GlobalLocation != null)
            {
                // ItemValues is parsed as a 64-bit id. A non-numeric value makes Convert.ToInt64
                // throw FormatException.
                long locID = System.Convert.ToInt64(myViewConfigDO.GlobalLocation.ItemValues);
                // OverwriteChanges makes the query take values from the database over any already
                // tracked copy. If no row matches, the SequenceNum is left as it was.
                LocationDO location = _dataAccessor.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.ID == locID).FirstOrDefault();
                if (location != null)
                {
                    myViewConfigDO.GlobalLocation.SequenceNum = location.SequenceNum;
                }

                _dataRequest.FilterList.Add(new List<BaseDO>() { myViewConfigDO.GlobalLocation });
            }

_dataRequest.LoginName = userId;
            //Load Data
            List<DeviceEventsDDO> deviceEventsDDOList = _dataAccessor.Search<DeviceEventsDDO>(_dataRequest);

            //Convert to transfer objects
            List<DeviceEventsDTO> deviceEventsDTOList = DeviceEventsDTOConverter.DDOs2DTOs(deviceEventsDDOList);
            // Puts the loaded view on the shared container so the reply shows which saved filter
            // produced the rows.
            _deviceEventsContentData.SavedFilterConfigDO = myViewConfigDO;

            _dataAccessor.Dispose();
            return deviceEventsDTOList;
        }

        //load control config
        private UIControlDO _LoadControlConfig(string controlType, String userID)
        {
            // The configuration manager is created through the object factory and cast to
            // IUIConfigMgr.
            IUIConfigMgr configMgr = (IUIConfigMgr)CommonObjectFactory.CreateObject(ObjectNames.UIConfigMgr);

            UIControlDO controlConfig = configMgr.LoadControlConfig<UIControlDO>(controlType, userID);
            if (controlConfig == null)
            {
                // When nothing is saved yet, the default layout is built and stored, so later
                // loads for this user and type find a saved copy.
                controlConfig = DeviceEventsColControlDef.CreateDefaultControlDO(null);
                configMgr.SaveControlConfig(controlType, userID, controlConfig);
            }

            return controlConfig;
        }
    }
}
