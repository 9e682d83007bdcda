/*
 * Loads a user's saved patient ADT filter view, turns its displayed filters into a search request,
 * runs the search and returns the matching patients that have no discharge date, together with the
 * loaded filter configuration. All work runs inside DMExceptionMgr.Process, which records any
 * failure in an ExceptionStatusDO instead of throwing. The response is then filled either with the
 * assembled result or with an error label.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Linq.Expressions;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.TemplateService;


namespace Cytebex.POC.DM.PatientServerUIService
{
    public class PatientADTApplyFilterViewHandler : BaseHandler
    {
        /// <summary>
        /// Expects Parameters[1] to hold the user ID and Parameters[2] the view name. The response
        /// echoes the request's type, GUID and command so the caller can match it to its request.
        /// </summary>
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO ret = new ResponseDO();
            ret.RequestType = request.RequestType;
            ret.RequestGuid = request.RequestGuid;
            ret.Command = request.Command;

            LocationDO location = null;

            // Filled only at the end of the delegate, and attached to the response only when no
            // exception was recorded.
            PatientADTDTOandFilterConfigDTO returnDO = new PatientADTDTOandFilterConfigDTO();

            ExceptionStatusDO exceptionStatus = new ExceptionStatusDO();
            DMExceptionMgr.Process(delegate
            {
                string userID = request.Parameters[1].Value;
                string viewName = request.Parameters[2].Value;

                IFilterMgr filterMgr = new FilterMgr();

                DataAccessor da = new DataAccessor();

                DataRequest<PatientADTDDO> dataRequest = new DataRequest<PatientADTDDO>();

                MyViewHeader header = new MyViewHeader();
                header.Name = viewName;
                header.Type = FilterMgr.FilterFunctonType.PatientADTView.ToString();
                header.UserID = userID;

                // The header's name, type and user ID together select which saved view is loaded.
                PatientADTFilterConfigDO PatientADTFilterConfigDO = filterMgr.LoadMyViewConfigDO<PatientADTFilterConfigDO>(header);

                filterMgr.LoadFilterOutboundData(PatientADTFilterConfigDO.CombFilters.ToList());

                // Check Admission Date.
                foreach (FilterDO filter in PatientADTFilterConfigDO.CombFilters)
                {
                    // Filters not marked for display are skipped, so they never reach the search;
                    // each kept filter goes in as its own one-item list in FilterList.
                    if (filter.Display)
                    {
                        // The admission date filter is not sent as it is: the config's date range
                        // filter is filled from its item values and sent in its place.
                        if (filter.Name == "AdmissionDate")
                        {
                            DateRangeFilterDO dateRagenFilter = PatientADTFilterConfigDO.DateRangeFilter;
                            dateRagenFilter.StartDate = DateUtilities.ConvertToDateTime(filter.ItemValues, "00:00");
                            dateRagenFilter.EndDate = DateUtilities.ConvertToDateTime(filter.ItemValues, "00:00");
                            dataRequest.FilterList.Add(new List<BaseDO> { dateRagenFilter });
                        }
                        else
                        {
                            dataRequest.FilterList.Add(new List<BaseDO> { filter });
                        }
                    }
                }
                if (PatientADTFilterConfigDO.GlobalLocation != null)
                {
                    // Convert.ToInt64 throws on non-numeric item values, which ends the delegate
                    // and turns the whole response into an error.
                    long locID = Convert.ToInt64(PatientADTFilterConfigDO.GlobalLocation.ItemValues);
                    // OverwriteChanges makes the query refresh any already tracked LocationDO with
                    // the stored values.
                    location = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.ID == locID).FirstOrDefault();
                    // The location filter below is added even when no location with this ID is
                    // found; only the sequence number copy depends on the lookup.
                    if (location != null) PatientADTFilterConfigDO.GlobalLocation.SequenceNum = location.SequenceNum;
                    PatientADTFilterDef filterDef = new PatientADTFilterDef();
                    FilterDO filter = filterDef.LocationPKID;
                    filter.ItemValues = locID.ToString();
                    dataRequest.FilterList.Add(new List<BaseDO> { filter });
                }

                dataRequest.LoginName = userID;
                List<PatientADTDDO> patientList = da.Search<PatientADTDDO>(dataRequest);

                string overLimitMessage = string.Empty;
                // The search marks OverLimit when more rows matched than allowed. For example,
                // with AllowedCountLimit 500 and QueryCount 1200, both numbers are placed in the
                // narrowing message; otherwise Msg stays empty.
                if (dataRequest.OverLimit)
                    overLimitMessage = LabelMgr.GetParameterizedLabel("Msg_GenericNarrowDownSearch_2", dataRequest.AllowedCountLimit.ToString(), dataRequest.QueryCount.ToString());

                //Convert from DDO to DTO
                List<PatientDTO> patientDTOList = new List<PatientDTO>();
                if (patientList != null && patientList.Count > 0)
                {
                    foreach (PatientADTDDO patient in patientList)
                    {
                        // Discharged patients are dropped after the search, so the list returned
                        // can be shorter than the rows the search found.
                        if (patient.DischargeDate == null)
                        {
                            patientDTOList.Add(PatientDTOConverter.ADTDDOtoDTO(patient));
                        }
                    }
                }

                //Assemble PatientADTDTOandFilterConfigDTO
                returnDO.filterConfigDO = PatientADTFilterConfigDO;
                returnDO.testRecordDTOList = patientDTOList;
                returnDO.Msg = overLimitMessage;
            }, exceptionStatus);

            if (exceptionStatus.Success)
            {
                ret.Data = returnDO;
            }
            else
            {
                ret.Error = true;
                ret.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, exceptionStatus.Message);
            }

            return ret;
        }
    }
}
