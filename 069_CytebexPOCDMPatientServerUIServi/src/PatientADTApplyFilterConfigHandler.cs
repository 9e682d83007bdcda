/*
 * Applies a client-supplied ADT filter configuration and returns the matching patients who have no
 * discharge date, along with the filter configuration and any over-limit message. Process reads
 * positional parameters and deserializes the JSON filter. It then calls _getFilteredResults, which
 * puts each combo filter in its own filter group, adds a location filter, and searches with a row
 * limit taken from system config.
 */
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using System.Collections.Generic;
using System.Web.Script.Serialization;

namespace Cytebex.POC.DM.PatientServerUIService
{
    public class PatientADTApplyFilterConfigHandler : BaseHandler
    {
       

        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = new ResponseDO();
            response.RequestType = request.RequestType;
            response.RequestGuid = request.RequestGuid;
            response.Command = request.Command;
            PatientADTDTOandFilterConfigDTO returnDO = new PatientADTDTOandFilterConfigDTO();
            ExceptionStatusDO status = new ExceptionStatusDO();

            DMExceptionMgr.Process(delegate
            {
                // Parameters are read by position: index 1 is the user ID, index 2 the filter
                // configuration JSON and index 3 the location ID, so fewer than four parameters
                // makes the indexer throw inside the guarded block.
                string userID = request.Parameters[1].Value;
                string locID = request.Parameters[3].Value;
                string filterConfigDO = request.Parameters[2].Value;

                JavaScriptSerializer serializer = new JavaScriptSerializer();
                PatientADTFilterConfigDO adtFilterConfig = serializer.Deserialize<PatientADTFilterConfigDO>(filterConfigDO);
                returnDO.filterConfigDO = adtFilterConfig;
                string tmpMsg;
                returnDO.testRecordDTOList = _getFilteredResults(adtFilterConfig, userID, locID, out tmpMsg);
                returnDO.Msg = tmpMsg;
                return;
            }, status);
            // On failure the data is a localized message built from the status text instead of the
            // result object, and Error is set so the client can tell the two apart.
            if (status.Success)
            {
                   response.Data = returnDO;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { status.Message });
            }
            return response;
        }

        /// <summary>
        /// Reads ADTViewCountLimit from the application cache; returns 0 when the item is absent,
        /// and int.Parse throws if the stored value is not an integer.
        /// </summary>
        private static int _GetADTViewCountLimit()
        {
            AppCacheMgr appCacheMgr = AppCacheMgr.GetInstance();
            if (appCacheMgr.GetSysConfigItemValue("ADTViewCountLimit") != null)
            {
                return int.Parse(appCacheMgr.GetSysConfigItemValue("ADTViewCountLimit").ToString());
            }
            return 0;
        }

        private List<PatientDTO> _getFilteredResults(PatientADTFilterConfigDO config, string userId, string locID, out string msg)
        {
            DataAccessor dataAccessor = new DataAccessor();

            DataRequest<PatientADTDDO> queryRequest = new DataRequest<PatientADTDDO>();
            queryRequest.AllowedCountLimit = _GetADTViewCountLimit();

            // Each combo filter becomes a separate single-item group; an AdmissionDate filter is
            // replaced by the config's DateRangeFilter, with both bounds converted from that
            // filter's ItemValues at 00:00.
            foreach (var filter in config.CombFilters)
            {
                if (filter.Name == "AdmissionDate")
                {
                    var dateRangeFilter = config.DateRangeFilter;
                    dateRangeFilter.StartDate = DateUtilities.ConvertToDateTime(filter.ItemValues, "00:00");
                    dateRangeFilter.EndDate = DateUtilities.ConvertToDateTime(filter.ItemValues, "00:00");
                    queryRequest.FilterList.Add(new List<BaseDO>() { dateRangeFilter });
                }
                else
                    queryRequest.FilterList.Add(new List<BaseDO>() { filter });
            }
            // The location filter is appended after the client's filters, so every search is
            // restricted to locID.
            var adtFilterDef = new PatientADTFilterDef();
            var locationFilter = adtFilterDef.LocationPKID;
            locationFilter.ItemValues = locID;
            queryRequest.FilterList.Add(new List<BaseDO>() { locationFilter });

            queryRequest.LoginName = userId;

            var result = dataAccessor.Search<PatientADTDDO>(queryRequest);

            msg = string.Empty;
                // Search sets OverLimit and QueryCount, so this check must follow it; the message
                // carries the allowed limit and the actual count.
                if (queryRequest.OverLimit)
                {
                    msg = LabelMgr.GetParameterizedLabel("Msg_GenericNarrowDownSearch_2",new string[]{  queryRequest.AllowedCountLimit.ToString() ,queryRequest.QueryCount.ToString()});
                }

    

            var dtoList = new List<PatientDTO>();
            if (result != null && result.Count > 0)
            {
                foreach (PatientADTDDO patientADTDDO in result)
                {
                    // Only rows whose DischargeDate has no value are converted.
                    if (!patientADTDDO.DischargeDate.HasValue)
                    {
                        dtoList.Add(PatientDTOConverter.ADTDDOtoDTO(patientADTDDO));
                    }
                }
            }
            return dtoList;
        }


    }
}
