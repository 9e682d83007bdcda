/*
 * Builds the first payload for the patient ADT screen: the user's saved filter configuration and
 * view headers, the control configuration and the ADT-support flag. When the request names no
 * function type or name, it also adds an initial list of patients without a discharge date.
 * Process runs _PatientADTInitialLoad inside DMExceptionMgr.Process, which fills response.Data
 * directly; on failure, Data is replaced by a localized error message. The first patient in the
 * list also has its full detail loaded into response.DetailItem, so the screen can show a selected
 * record without a second request.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.CommonLogicMgmt;
using System.Data.Objects;
using Cytebex.POC.DM.Utilities;
using System.Web.Script.Serialization;
using Cytebex.POC.DM.AppCacheMgmt;

namespace Cytebex.POC.DM.PatientServerUIService
{
    public class PatientADTInitialLoadHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = new ResponseDO();
            ExceptionStatusDO status = new ExceptionStatusDO();
            response.RequestType = request.RequestType;
            response.RequestGuid = request.RequestGuid;
            response.Command = request.Command;
            DMExceptionMgr.Process(delegate
            {
                _PatientADTInitialLoad(request, response);
            }, status);
            // There is no success branch because _PatientADTInitialLoad writes response.Data
            // itself; only a failure overwrites it.
            if (!status.Success)
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { status.Message });
            }

            return response;
        }

        private void _PatientADTInitialLoad(RequestDO request, ResponseDO response)
        {
            IFilterMgr filterMgr = new FilterMgr();
            PatientADTResponse initialResponse = new PatientADTResponse();
            // A userID parameter is required: without one, FirstOrDefault returns null and reading
            // Value throws, which fails the whole load.
            string userID = request.Parameters.Where(c => c.Name == "userID").FirstOrDefault().Value;
            initialResponse.FilterConfigDO = filterMgr.LoadFilterConfig<PatientADTFilterConfigDO>(userID, FilterMgr.FilterFunctonType.PatientADT.ToString(), false);
            initialResponse.FilterViewConfigDO = filterMgr.LoadViewHeaders(userID, FilterMgr.FilterFunctonType.PatientADT.ToString());

            // Control configuration is loaded per user and control type, and a default is created
            // and saved on first use.
            initialResponse.ConfigData = _LoadControlConfig("PatientADTControlConfig",userID);
            initialResponse.isADTSupported = PatientUIUtility.IsADTSupported();

            string typeValue = null;
            var typeCommandParameterDO = request.Parameters.Where(c => c.Name == "FuncType").FirstOrDefault();
            if (typeCommandParameterDO != null)
            {
                typeValue = typeCommandParameterDO.Value;
            }

            string nameValue = null;
            var nameCommandParameterDO = request.Parameters.Where(c => c.Name == "Name").FirstOrDefault();
            if (nameCommandParameterDO != null)
            {
                nameValue = nameCommandParameterDO.Value;
            }
            string Msg= string.Empty;
            // The patient list is loaded only when neither FuncType nor Name was sent; if either
            // is present, gridData stays null and no detail item is set.
            if (typeValue == null && nameValue == null)
            {
                initialResponse.gridData = _LoadPatientList(request, out Msg);
                initialResponse.Msg = Msg;
            }

            if (initialResponse.gridData != null && initialResponse.gridData.Count > 0)
            {
                // The first grid row's PatientPKID is used, so DetailItem describes the top
                // patient in search order.
                long PKID = initialResponse.gridData.First().PatientPKID;
                response.DetailItem = _GetPatientDetail(PKID);
            }

            response.Data = initialResponse;
        }

        /// <summary>
        /// Returns the stored control configuration for controlType and userID; when none exists,
        /// it builds the default from PatientADTColControlDef and saves it, so later calls find the
        /// saved copy.
        /// </summary>
        private UIControlDO _LoadControlConfig(string controlType, string userID)
        {
            IUIConfigMgr uiConfigMgr = (IUIConfigMgr)CommonObjectFactory.CreateObject(ObjectNames.UIConfigMgr);
            var controlDo = uiConfigMgr.LoadControlConfig<UIControlDO>(controlType, userID);
            if (controlDo == null)
            {
                controlDo = PatientADTColControlDef.CreateDefaultControlDO(null);
                uiConfigMgr.SaveControlConfig(controlType, userID, controlDo);
            }
            return controlDo;
        }

        private PatientDTO _GetPatientDetail(long PKID)
        {
            DataAccessor dataAccessor = DataAccessor.GetInstance();
            // OverwriteChanges makes the query refresh any entity already tracked by the context
            // with store values instead of keeping local edits.
            var patientADTDO = dataAccessor.LoadQuery<PatientADTDO>(MergeOption.OverwriteChanges)
                .Where(p => p.ID == PKID).FirstOrDefault();
            // Returns null when no ADT record has this ID, which leaves DetailItem null.
            if (patientADTDO != null)
            {
                return PatientDTOConverter.ADTDOtoDTO(patientADTDO);
            }
            else
                return null;
        }

        /// <summary>
        /// Builds the same search as the apply-filter handler but reads parameters by name: userID
        /// and LocationID are required and FilterDO is optional JSON; without FilterDO only the
        /// location filter applies.
        /// </summary>
        private List<PatientDTO> _LoadPatientList(RequestDO request, out string msg)
        {
            string userID = request.Parameters.Where(c => c.Name == "userID").FirstOrDefault().Value;
            string locID = request.Parameters.Where(c => c.Name == "LocationID").FirstOrDefault().Value;

         
            string filterConfigDOEncoded = null;
            var testRecordFilterDO = request.Parameters.Where(c => c.Name == "FilterDO").FirstOrDefault();
            if (testRecordFilterDO != null)
            {
                filterConfigDOEncoded = testRecordFilterDO.Value;
            }

            DataAccessor dataAccessor = new DataAccessor();
            DataRequest<PatientADTDDO> queryRequest = new DataRequest<PatientADTDDO>();
            queryRequest.AllowedCountLimit = _GetADTViewCountLimit();

            PatientADTFilterConfigDO adtFilterConfig = null;
            if (filterConfigDOEncoded != null)
            {
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                adtFilterConfig = serializer.Deserialize<PatientADTFilterConfigDO>(filterConfigDOEncoded);
                foreach (var filter in adtFilterConfig.CombFilters)
                {
                    // An AdmissionDate combo filter is swapped for the config's DateRangeFilter,
                    // whose start and end are both converted from the filter's ItemValues at
                    // 00:00; other filters are added as they are, each in its own group.
                    if (filter.Name == "AdmissionDate")
                    {
                        var dateRangeFilter = adtFilterConfig.DateRangeFilter;
                        dateRangeFilter.StartDate = DateUtilities.ConvertToDateTime(filter.ItemValues, "00:00");
                        dateRangeFilter.EndDate = DateUtilities.ConvertToDateTime(filter.ItemValues, "00:00");
                        queryRequest.FilterList.Add(new List<BaseDO>() { dateRangeFilter });
                    }
                    else
                        queryRequest.FilterList.Add(new List<BaseDO>() { filter });
                }    
            }

            var frDef = new PatientADTFilterDef();
            var locationFilter = frDef.LocationPKID;
            locationFilter.ItemValues = locID;
            // The location filter is added unconditionally, so results are always scoped to
            // LocationID.
            queryRequest.FilterList.Add(new List<BaseDO>() { locationFilter });

            queryRequest.LoginName = userID;

            var result = dataAccessor.Search<PatientADTDDO>(queryRequest);

            msg = string.Empty;
            // Search sets OverLimit and QueryCount, so the message can only be built after it; msg
            // stays empty when the limit was not exceeded.
            if (queryRequest.OverLimit)
            {
                msg = LabelMgr.GetParameterizedLabel("Msg_GenericNarrowDownSearch_2", new string[] { queryRequest.AllowedCountLimit.ToString(), queryRequest.QueryCount.ToString() });
            }

            

            var dtoList = new List<PatientDTO>();
            // Only patients whose DischargeDate has no value reach the grid.
            foreach (PatientADTDDO patientADTDDO in result)
            {
                if (!patientADTDDO.DischargeDate.HasValue)
                {
                    PatientDTO patientDTO = PatientDTOConverter.ADTDDOtoDTO(patientADTDDO);
                    dtoList.Add(patientDTO);
                }
            }
            return dtoList;
        }

        /// <summary>
        /// Uses the same lookup as the apply-filter handler: ADTViewCountLimit from the cache, 0
        /// when the item is absent, and an exception from int.Parse for a non-integer value.
        /// </summary>
        private int _GetADTViewCountLimit()
        {
            AppCacheMgr appCacheMgr = AppCacheMgr.GetInstance();
            if (appCacheMgr.GetSysConfigItemValue("ADTViewCountLimit") != null)
            {
                return int.Parse(appCacheMgr.GetSysConfigItemValue("ADTViewCountLimit").ToString());
            }
            return 0;
        }

    }
}
