/*
 * Answers the initial-load command for the patient test results screen. Execute creates a
 * ResponseDO that echoes the request's type, guid and command, and turns a failed
 * ExceptionStatusDO into an error response carrying its message. _InitialLoadHandler gathers the
 * filter config, view headers, column config and labels. It then fills the grid through
 * GridData.LoadGridData, or through _LoadUserDefinedGridData when the request names a saved view,
 * and loads details for the first grid row.
 */
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.PatientTestResultsManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;

namespace Cytebex.POC.DM.PatientTestResultsServerUIService
{
    public class InitialLoadHandler : ICmdExecuter
    {
        ResponseDO ICmdExecuter.Execute(RequestDO request)
        {
            ResponseDO response = new ResponseDO { RequestType = request.RequestType, RequestGuid = request.RequestGuid ,Command=request.Command};

            var ex = _InitialLoadHandler(request, response);

            // On failure Data is replaced by the message, dropping any content data the handler
            // had already set.
            if (!ex.Success)
            {
                response.Error = true;
                response.Data = ex.Message;
            }

            return response;
        }

        private ExceptionStatusDO _InitialLoadHandler(RequestDO request, ResponseDO response)
        {
            TestResultContentData _testResultContentData = new TestResultContentData();
            _testResultContentData.Msg = null;

            ExceptionStatusDO status = new ExceptionStatusDO();
            // All loading runs inside DMExceptionMgr.Process with status, which Execute then reads
            // for Success and Message.
            DMExceptionMgr.Process(() =>
            {
                // Parameters[3] is the user id here as in GridData, so the same positional layout
                // is required.
                var userId = request.Parameters[3].Value;

                IFilterMgr filtermgr =new FilterMgr();
                _testResultContentData.FilterConfigDO = filtermgr.LoadFilterConfig<PatientRecordFilterConfigDO>(userId, FilterMgr.FilterFunctonType.Patient.ToString());
                _testResultContentData.FilterViewConfigDO = filtermgr.LoadViewHeaders(userId, FilterMgr.FilterFunctonType.Patient.ToString());
      
                string configType = "PatientTestResultControlConfig";
                _testResultContentData.ConfigData = ColumnConfigHandler.LoadControlConfig(configType, userId);

                _testResultContentData.Labels = LabelHandler.LoadLabels();

                string funcType = null;
                string funcName = null;
                var FuncType = request.Parameters.Where(c => c.Name == "FuncType").FirstOrDefault();
                if (FuncType != null)
                {
                    funcType = FuncType.Value;
                }
                var name = request.Parameters.Where(c => c.Name == "Name").FirstOrDefault();
                if (name != null)
                {
                    funcName = name.Value;
                }
                string msg = "";
                // A saved view is used if either FuncType or Name is present; with only one given,
                // the other is passed on as null.
                if(funcType==null && funcName==null)
                    _testResultContentData.gridData = GridData.LoadGridData(request, response,out msg);
                else
                    _testResultContentData.gridData = _LoadUserDefinedGridData(userId, funcType, funcName, _testResultContentData, request, out msg);
  
                _testResultContentData.Msg = msg;
                response.Data = _testResultContentData;
   

                // Only the first row gets its detail loaded; an empty or null grid sets DetailItem
                // to null.
                if (_testResultContentData.gridData != null && _testResultContentData.gridData.Count > 0)
                {
                    var item = _testResultContentData.gridData.First();
                    response.DetailItem = LoadDetailsHandler.LoadDetail(item.TestRecordID);
                    return;
                }

                response.DetailItem = null;

            }, status);

            return status;
        }

        /// <summary>
        /// Runs a saved view. It loads the view's config by Name, Type and user, then searches with
        /// its displayed filters, the request's dates and the view's global location. It stores the
        /// view config on _testResultContentData.SavedFilterConfigDO. No paging values are set on
        /// dr.
        /// </summary>
        private List<PatientTestDTO> _LoadUserDefinedGridData(string userId, string FuncType, string Name, TestResultContentData _testResultContentData, RequestDO request,out string msg)
        {
            msg = null;
            IFilterMgr filtermgr = new FilterMgr();
            // This default config is used only for its DateRangeFilter.
            PatientRecordFilterConfigDO configDO = filtermgr.LoadFilterConfig<PatientRecordFilterConfigDO>(userId, FilterMgr.FilterFunctonType.Patient.ToString());

            DataAccessor da = new DataAccessor();
            DataRequest<TestRecordDDO> dr = new DataRequest<TestRecordDDO>();

            MyViewHeader myViewHeader = new MyViewHeader();
            myViewHeader.Name = Name;
            myViewHeader.Type = FuncType;
            myViewHeader.UserID = userId;
            PatientRecordFilterConfigDO myFetchConfig = filtermgr.LoadMyViewConfigDO<PatientRecordFilterConfigDO>(myViewHeader);
            var filters = myFetchConfig.CombFilters.ToList();
            // Outbound data is loaded on a new list built from CombFilters, while the loop below
            // walks the view's own CombFilters.
            filtermgr.LoadFilterOutboundData(filters);

            foreach (FilterDO filter in myFetchConfig.CombFilters)
            {
                // Filters with Display false stay in the saved view but are not applied to the
                // search.
                if (filter.Display)
                    dr.FilterList.Add(new List<BaseDO> { filter });
            }
            // Unlike GridData, dates come from named StartDate and EndDate parameters; a missing
            // one is converted from an empty string.
            string StartDateStr = string.Empty;
            var StartDate = request.Parameters.Where(c => c.Name == "StartDate").FirstOrDefault();
            if (StartDate != null)
            {
                StartDateStr = StartDate.Value;
            }
            string EndDateStr = string.Empty;
            var EndDate = request.Parameters.Where(c => c.Name == "EndDate").FirstOrDefault();
            if (EndDate != null)
            {
                EndDateStr = EndDate.Value;
            }

            var dateRangeDef = configDO.DateRangeFilter;
            dateRangeDef.StartDate = DateUtilities.ConvertToDateTime(StartDateStr, "00:00");
            dateRangeDef.EndDate = DateUtilities.ConvertToDateTime(EndDateStr, "00:00");
            dr.FilterList.Add(new List<BaseDO> { dateRangeDef });

            {
                if (myFetchConfig.GlobalLocation != null)
                {
                    // ItemValues must hold a single numeric location id; Convert.ToInt64 throws on
                    // other text.
                    var locID = Convert.ToInt64(myFetchConfig.GlobalLocation.ItemValues);
                    var loc = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.ID == locID).FirstOrDefault(); ;
                    if (loc != null)
                    {
                        // The location's SequenceNum is copied onto the filter; if no location
                        // matches, the filter is still added without it.
                        myFetchConfig.GlobalLocation.SequenceNum = loc.SequenceNum;
                    }
                    dr.FilterList.Add(new List<BaseDO> { myFetchConfig.GlobalLocation });
                }
            }
            dr.LoginName = request.LoginName;

            List<TestRecordDDO> testRecordDDOs = da.Search<TestRecordDDO>(dr);
            da.Dispose();
            if (dr.OverLimit)
            {
                msg = FilterMgr.FilterServerMsg(dr.AllowedCountLimit, dr.QueryCount);
            }


            List<PatientTestDTO> patientTestDTOs = new List<PatientTestDTO>();
            if (testRecordDDOs != null && testRecordDDOs.Count > 0)
            {
                PatientTestConverter converter = new PatientTestConverter();
                patientTestDTOs = converter.DDOs2PatientTestDTOs(testRecordDDOs);

            }

            // Set only after the search returns, so an exception leaves SavedFilterConfigDO unset.
            _testResultContentData.SavedFilterConfigDO = myFetchConfig;
            return patientTestDTOs;
        }

    }
}
