/*
 * Serves the patient-test-results screen's filter commands. One entry point picks a handler by the
 * command text. Each handler reads positional request parameters, does its work through the filter
 * manager or the data accessor inside DMExceptionMgr.Process, and writes its payload into the
 * shared response. Saved views are listed, stored, deleted and applied per user under the
 * TestRecord filter type. Applying a filter turns the configured filters into a DataRequest of
 * test records, runs the search, converts the rows to DTOs and also loads the detail of the first
 * row.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.PatientTestResultsManagement;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.AppCacheMgmt;
using System.Data.Objects;
using System.Linq;
using System.Linq.Expressions;
using System.Web.Script.Serialization;
using System.Collections.Generic;
using System;

namespace Cytebex.POC.DM.PatientTestResultsServerUIService
{
    public class FilterHandler : ICmdExecuter
    {
        #region ICmdExecuter Members

        /// <summary>
        /// Copies the request type, GUID and command into the response so the caller can match it
        /// to its request. Every handler always returns a non-null status, so a null status can
        /// only mean that no case matched the command; such a command yields Error with
        /// "Unsupported command". A failed status copies its Message into Data, replacing any
        /// payload the handler set.
        /// </summary>
        ResponseDO ICmdExecuter.Execute(RequestDO request)
        {
            ResponseDO response = new ResponseDO() { RequestType = request.RequestType, RequestGuid = request.RequestGuid, Command = request.Command };

            ExceptionStatusDO ret = null;
            switch (request.Command)
            {
                case "LoadComboFilterConfig":
                    ret = _loadComboFilterConfigHandler(request, response);
                    break;
                case "ApplyComboFilter":
                    ret = _applyComboFilterHandler(request, response);
                    break;
                case "SaveComboFilter":
                    ret = _saveComboFilterHandler(request, response);
                    break;
                case "ApplySavedComboFilter":
                    ret = _applySavedComboFilterHandler(request, response);
                    break;
                case "DeleteSavedComboFilter":
                    ret = _deleteSavedComboFilterHandler(request, response);
                    break;
                default:
                    break;
            }
            if (ret == null)
            {
                response.Error = true;
                response.Data = "Unsupported command";
            }
            else
            {
                // propagate the error
                if (!ret.Success)
                {
                    response.Error = true;
                    response.Data = ret.Message;
                }
            }

            return response;
        }

        #endregion

        /// <summary>
        /// Parameter 1 carries the user ID. Returns the user's TestRecord filter configuration
        /// together with the headers of the user's saved views in one object, so the client gets
        /// both from a single call. Response.Data is set only after both loads complete.
        /// </summary>
        private ExceptionStatusDO _loadComboFilterConfigHandler(RequestDO request, ResponseDO response)
        {
            PatientRecordFilterViewConfigDO data = new PatientRecordFilterViewConfigDO();
            ExceptionStatusDO ret = new ExceptionStatusDO();
            DMExceptionMgr.Process(
                delegate
                {
                    string userId = request.Parameters[1].Value;//1 userID 
                    IFilterMgr mgr = new FilterMgr();                    
                    data.FilterConfigDO = mgr.LoadFilterConfig<PatientRecordFilterConfigDO>(userId, FilterMgr.FilterFunctonType.TestRecord.ToString(), false);
                    data.FilterViewConfigDO = mgr.LoadViewHeaders(userId, FilterMgr.FilterFunctonType.TestRecord.ToString());

                    response.Data = data;
                },
            ret, null);

            return ret;
        }

        /// <summary>
        /// Parameter 1 is the user ID, 2 the filter configuration as JSON, 4 the view name and 5
        /// the default flag; parameter 3 is not read here. Convert.ToBoolean accepts "true" or
        /// "false" in any letter case, gives false for null and throws on other text.
        /// </summary>
        private ExceptionStatusDO _saveComboFilterHandler(RequestDO request, ResponseDO response)
        {
            PatientRecordFilterConfigDO data = new PatientRecordFilterConfigDO();
            ExceptionStatusDO ret = new ExceptionStatusDO();
            DMExceptionMgr.Process(
                delegate
                {
                    //save operation
                    string id = request.Parameters[1].Value;
                    string filterViewConfigData = request.Parameters[2].Value; //2 view configuration data 
                    string name = request.Parameters[4].Value; //4 name
                    bool isDefault = System.Convert.ToBoolean(request.Parameters[5].Value);

                    JavaScriptSerializer jss = new JavaScriptSerializer();
                    // The deserialized object replaces the empty instance created above, so the
                    // JSON property names must match PatientRecordFilterConfigDO's members.
                    data = jss.Deserialize<PatientRecordFilterConfigDO>(filterViewConfigData);

                    IFilterMgr mgr = new FilterMgr();
                    mgr.SaveMyView(name, id, FilterMgr.FilterFunctonType.TestRecord.ToString(), data, isDefault);
                    //reload menu
                    MyViewHeader[] dos = mgr.LoadViewHeaders(id, FilterMgr.FilterFunctonType.TestRecord.ToString());
                    response.Data = dos;
                },
            ret, null);

            return ret;
        }

        /// <summary>
        /// Parameter 1 is the user and 2 the saved view name; the view is found by name, TestRecord
        /// type and user. Unlike the ad-hoc path, only filters marked Display are used, the date
        /// range must also be displayed, and the location comes from the saved view rather than
        /// from a request parameter.
        /// </summary>
        private ExceptionStatusDO _applySavedComboFilterHandler(RequestDO request, ResponseDO response)
        {
            TestRecordDTOandFilterConficDTO returnDO = new TestRecordDTOandFilterConficDTO();
            
            ExceptionStatusDO ret = new ExceptionStatusDO();
            DMExceptionMgr.Process(
                delegate
                {
                    string userId = request.Parameters[1].Value;
                    string filterViewName = request.Parameters[2].Value;
                                      
                    IFilterMgr filterMgr = new FilterMgr();                    
                    DataAccessor dataAccessor = new DataAccessor();
                    DataRequest<TestRecordDDO> ddoRequest = new DataRequest<TestRecordDDO>();

                    MyViewHeader filterViewHeader = new MyViewHeader();
                    filterViewHeader.Name = filterViewName;
                    filterViewHeader.Type = FilterMgr.FilterFunctonType.TestRecord.ToString();
                    filterViewHeader.UserID = userId;
                    
                    PatientRecordFilterConfigDO returnConfigDO = filterMgr.LoadMyViewConfigDO<PatientRecordFilterConfigDO>(filterViewHeader);
                    // LoadFilterOutboundData gets a new list that holds the same FilterDO objects,
                    // so anything it sets on them is seen by the loop below and by the
                    // configuration returned to the client.
                    filterMgr.LoadFilterOutboundData(((ComboFilterConfigDO)returnConfigDO).CombFilters.ToList());
                    foreach (FilterDO filter in ((ComboFilterConfigDO)returnConfigDO).CombFilters)
                    {
                        if (filter.Display)
                        {
                            if (filter.Name == "Alert")
                            {
                                int flagIntID = AppCacheMgr.GetInstance().GetFlagIntIDByName(FlagDef.OUTOFRANGE);
                                // Widens an out-of-range alert selection to include the critical
                                // flag. If the two flag IDs were 5 and 7, ItemValues "5" becomes
                                // "5~7". Any other value, including an already widened "5~7",
                                // fails the equality test and is left alone. The edit is made on
                                // the configuration object that is also sent back to the client.
                                if (filter.ItemValues == flagIntID.ToString())
                                {
                                    int critialFlagIntID = AppCacheMgr.GetInstance().GetFlagIntIDByName(FlagDef.OUTOFCRITICALRANGE);
                                    filter.ItemValues += "~" + critialFlagIntID;
                                }
                            }
                            // Each filter goes in as its own single-element list.
                            ddoRequest.FilterList.Add(new List<BaseDO>() { filter });
                        }
                    }
                    

                    if (((ComboFilterConfigDO)returnConfigDO).GlobalLocation != null)
                    {
                        // ItemValues must hold a numeric location ID: non-numeric text makes
                        // Convert.ToInt64 throw, and a null string gives 0.
                        long locID = System.Convert.ToInt64(((ComboFilterConfigDO)returnConfigDO).GlobalLocation.ItemValues);
                        // OverwriteChanges makes the sequence number come from the store rather
                        // than from a cached entity. If no location matches, the filter is still
                        // added but its SequenceNum is not updated.
                        LocationDO globalLocation = (from c in dataAccessor.LoadQuery<LocationDO>(MergeOption.OverwriteChanges)
                                                     where (c.ID == locID)
                                                     select c).FirstOrDefault();
                        if (globalLocation != null)
                        {
                            ((ComboFilterConfigDO)returnConfigDO).GlobalLocation.SequenceNum = globalLocation.SequenceNum; 
                        }
                        ddoRequest.FilterList.Add(new List<BaseDO>() { ((ComboFilterConfigDO)returnConfigDO).GlobalLocation });
                    }

                    if (((ComboFilterConfigDO)returnConfigDO).DateRangeFilter != null && ((FilterDO)((ComboFilterConfigDO)returnConfigDO).DateRangeFilter).Display)
                    {
                        DateTime startDate = ((ComboFilterConfigDO)returnConfigDO).DateRangeFilter.StartDate;
                        // Year 1 is DateTime's default, meaning the date was never set. The range
                        // is used when either end is set, so a range with only a start or only an
                        // end still filters.
                        if (startDate.Year != 1 || ((ComboFilterConfigDO)returnConfigDO).DateRangeFilter.EndDate.Year != 1) //1 is minvalue year
                        {
                            ddoRequest.FilterList.Add(new List<BaseDO>() { ((ComboFilterConfigDO)returnConfigDO).DateRangeFilter });
                        }
                    }

                    ddoRequest.LoginName = userId;

                    List<TestRecordDDO> dos = dataAccessor.Search<TestRecordDDO>(ddoRequest);
                    string msg = "";
                    // When the search exceeds its allowed count, a message built from the limit
                    // and the actual query count is returned alongside the rows.
                    if(ddoRequest.OverLimit)
                    {
                        msg = FilterMgr.FilterServerMsg(ddoRequest.AllowedCountLimit, ddoRequest.QueryCount);
                    }
                    List<PatientTestDTO> dtos = new List<PatientTestDTO>();
                    // A null or empty result gives an empty DTO list rather than null.
                    if (dos != null && dos.Count > 0)
                    {
                        PatientTestConverter converter = new PatientTestConverter();                        
                        dtos = converter.DDOs2PatientTestDTOs(dos);
                    }

                    returnDO.filterConfigDO =  returnConfigDO;
                    returnDO.testRecordDTOList = dtos;
                    returnDO.Msg = msg;

                    response.Data = returnDO;
                    // Only the first row's detail is loaded, so the client can show it without a
                    // second request; with no rows, DetailItem is cleared.
                    if (returnDO.testRecordDTOList != null && returnDO.testRecordDTOList.Count > 0)//this is for first item in the list
                    {
                        PatientTestDTO patientTestDTO = returnDO.testRecordDTOList.First();
                        response.DetailItem = LoadDetailsHandler.LoadDetail(patientTestDTO.TestRecordID, null);
                    }
                    else
                    {
                        response.DetailItem = null;
                    }
                },
            ret, null);

            return ret;
        }

        /// <summary>
        /// Parameter 1 is the user ID and 2 the view name. After the view is deleted under the
        /// TestRecord type, the remaining headers are returned so the menu no longer lists it.
        /// </summary>
        private ExceptionStatusDO _deleteSavedComboFilterHandler(RequestDO request, ResponseDO response)
        {
            ExceptionStatusDO ret = new ExceptionStatusDO();
            DMExceptionMgr.Process(
                delegate
                {
                    string userId = request.Parameters[1].Value;
                    string filterName = request.Parameters[2].Value;

                    IFilterMgr mgr = new FilterMgr();
                    string includedType = FilterMgr.FilterFunctonType.TestRecord.ToString();

               
                    mgr.DeleteMyView(filterName, userId, includedType);
                    //reload menu
                    MyViewHeader[] headers = mgr.LoadViewHeaders(userId, FilterMgr.FilterFunctonType.TestRecord.ToString());
                    response.Data = headers;
                },
            ret, null);
            return ret;
        }        

        
        /// <summary>
        /// Parameter 1 is the user, 2 the filter configuration as JSON and 3 the location. The
        /// configuration is placed in the result before _getFilteredResults edits its alert filters
        /// in place, so the returned configuration shows any widened alert value. The over-limit
        /// message goes straight into returnDO.Msg through the out parameter.
        /// </summary>
        private ExceptionStatusDO _applyComboFilterHandler(RequestDO request, ResponseDO response)
        {
            TestRecordDTOandFilterConficDTO returnDO = new TestRecordDTOandFilterConficDTO();
            
            ExceptionStatusDO ret = new ExceptionStatusDO();
            DMExceptionMgr.Process(
                delegate
                {
                    string userId =  request.Parameters[1].Value;
                       
                    string location = request.Parameters[3].Value;                   
               
                    string filterData = request.Parameters[2].Value;
                    JavaScriptSerializer jss = new JavaScriptSerializer();
                    PatientRecordFilterConfigDO filterConfigData = jss.Deserialize<PatientRecordFilterConfigDO>(filterData);

                    returnDO.filterConfigDO = filterConfigData;

                    returnDO.testRecordDTOList =_getFilteredResults(filterConfigData, userId, location, out returnDO.Msg);
                    response.Data = returnDO;
                    // This is for the first item in the list
                    if (returnDO.testRecordDTOList != null && returnDO.testRecordDTOList.Count > 0)
                    {
                        PatientTestDTO patientTestDTO = returnDO.testRecordDTOList.First();
                        response.DetailItem = LoadDetailsHandler.LoadDetail(patientTestDTO.TestRecordID, null);
                    }
                    else
                    {
                        response.DetailItem = null;
                    }
                },
            ret, null);

            return ret;
        }

        /// <summary>
        /// Adds every combo filter whatever its Display flag, the date range when either end is
        /// set, and always a location filter. It then searches as the given user and converts the
        /// rows. msg is always assigned and stays empty unless the result exceeded the allowed
        /// count.
        /// </summary>
        private List<PatientTestDTO> _getFilteredResults(PatientRecordFilterConfigDO config, string userId, string location, out string msg)
        {
            DataAccessor dataAccessor = new DataAccessor();            
            DataRequest<TestRecordDDO> ddoRequest = new DataRequest<TestRecordDDO>();
                    
            // Add Combo Filters
            foreach(FilterDO filter in config.CombFilters)
            {
                if (filter.Name == "Alert")
                {
                    int flagIntID = AppCacheMgr.GetInstance().GetFlagIntIDByName(FlagDef.OUTOFRANGE);
                    if (filter.ItemValues == flagIntID.ToString())
                    {
                        int critialFlagIntID = AppCacheMgr.GetInstance().GetFlagIntIDByName(FlagDef.OUTOFCRITICALRANGE);
                        filter.ItemValues += "~" + critialFlagIntID;
                    }
                }
                ddoRequest.FilterList.Add(new List<BaseDO>() { filter });
            }

            // Add Date Range Filter                    
            if (config.DateRangeFilter != null)
            {
                // Comparing with DateTime.MinValue is the same test as the year-1 check in the
                // saved-view path, but the date filter's Display flag is not consulted here.
                if (config.DateRangeFilter.StartDate != DateTime.MinValue ||
                    config.DateRangeFilter.EndDate != DateTime.MinValue)
                {
                    ddoRequest.FilterList.Add(new List<BaseDO>() { config.DateRangeFilter });
                }
            }
            PatientTestRecordFilterDef patientTestRecordFilterDef = new PatientTestRecordFilterDef();
            // Add location filter - always
            FilterDO filterDO = patientTestRecordFilterDef.LocationPKID;
            filterDO.ItemValues = location;
            ddoRequest.FilterList.Add(new List<BaseDO>() { filterDO });
            // Add Login name
            ddoRequest.LoginName = userId;
            
            List<TestRecordDDO> dos = dataAccessor.Search<TestRecordDDO>(ddoRequest);
            msg = "";
            if (ddoRequest.OverLimit)
            {
                msg = FilterMgr.FilterServerMsg(ddoRequest.AllowedCountLimit, ddoRequest.QueryCount);
            }
            List<PatientTestDTO> dtos = new List<PatientTestDTO>();
            if (dos != null && dos.Count > 0)
            {
                PatientTestConverter converter = new PatientTestConverter();
                dtos = converter.DDOs2PatientTestDTOs(dos);
            }

            return dtos;
        }
    }
}
