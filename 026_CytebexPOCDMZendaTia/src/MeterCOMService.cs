/*
 * Serves MeterCOM web-service calls. For operator-group or patient database fetches, RequestWS
 * first replaces the request's LastUpdateDTT with a time stored in a DataDownLoadDO row. It then
 * logs the request as XML and dispatches it to the handler that EVVETIAHandlerMgr.Instance returns
 * for the request type. It marks the response successful, logs it, and writes the response's
 * UpdateDTT back to the same row, so the stored time is read before dispatch and written only
 * after processing succeeds. Any exception on this path yields a new response that carries only
 * the fail status.
 */
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;

//POC
using Cytebex.POC.Framework;

using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.MeterCOM.Common;

using MCOM = Cytebex.POC.DM.MeterCOM;
using Cytebex.POC.DM.Framework;
using MeterCommon = Cytebex.POC.DM.MeterCOM.Common;
using System.Xml.Serialization;


namespace Cytebex.POC.DM.ZendaTia
{
    public class MeterCOMService:IMeterCOMService
    {

        #region Portal Service contract
        /// <summary>
        /// Each helper opens its own DataAccessor, so reading the stored time and later writing it
        /// are separate units of work.
        /// </summary>
        public WSResponseDTO RequestWS(long serverId, WSRequestDTO request)
        {
            WSResponseDTO response = new WSResponseDTO();
            response.ResponseStatus = SERVICE_GENERAL_FAIL_STATUS;

            try
            {
                // Profile last update time is updated # using the LastUpdateDTT from request for Operators and Patients
                if (request.RequestType == RequestID.FetchEVVETIAGroupDatabase)
                {
                    // Operator
                    // Using LastUpdateDTT, meter will try to get this value (its local update time) from the database...
                    request.LastUpdateDTT = _GetOperatorUpdateTime();
                }
                else if (request.RequestType == RequestID.FetchEVVETIAPatientDatabase)
                {
                    // Patient
                    // Using LastUpdateDTT
                    request.LastUpdateDTT = _GetPatientUpdateTime();
                }                                                  
                // Logged after the substitution above, so the dumped request shows the stored time
                // rather than the value the meter sent.
                _Dump(request, serverId); 

                // Decode the received request and handle accordingly 
                response = _ProcessRequest(serverId, request);
                // Status indicating if continue or terminate...
                response.ResponseStatus = SERVICE_SUCCESS_STATUS;

                // The status is set to success before this dump, so a logged response here always
                // shows 0; the stored update time is written only after logging.
                _Dump(response, serverId);
                // Successfully process request, update last update time #
                if (request.RequestType == RequestID.FetchEVVETIAGroupDatabase && response.Operators!= null)
                {
                    // Operator
                    _UpdateOperatorUpdateTime(response.Operators.UpdateDTT);
                }
                else if (request.RequestType == RequestID.FetchEVVETIAPatientDatabase && response.Patients != null)
                {
                    // Patient
                    _UpdatePatientUpdateTime(response.Patients.UpdateDTT);
                }                

            }
            catch (Exception ex)
            {
                TraceLog.LogException("MeterCOMService", ex);
                // The handler's response is dropped here even when only the later save of the
                // update time failed, so the caller then gets status 1 with no data.
                response = new WSResponseDTO() { ResponseStatus = SERVICE_GENERAL_FAIL_STATUS };
            }

            // Returns the handler's response only when every step succeeded; otherwise the
            // general fail response.
            return response;
        }
        #endregion

        /// <summary>
        /// Values placed in ResponseStatus: 0 when the whole path in RequestWS completed, 1 when
        /// any step threw.
        /// </summary>
        private const int SERVICE_SUCCESS_STATUS = 0;
        private const int SERVICE_GENERAL_FAIL_STATUS = 1;

        /// <summary>
        /// Decide upon the received request type
        /// </summary>
        /// <param name="serverId"></param>
        /// <param name="request"></param>
        /// <returns></returns>
        private WSResponseDTO _ProcessRequest(long serverId, WSRequestDTO request)
        {
            // Check the decoded request for type:
            // 1. Profile Group Update
            // 2. Database Update, such as Patient, Operator and so on
            IADCHandler handler = EVVETIAHandlerMgr.Instance.FetchHandler(Convert.ToInt16(request.RequestType));
            // An unregistered type gives null; back in RequestWS, setting the status on null
            // throws, and the catch turns that into the fail response. Convert.ToInt16 above also
            // throws for a type outside the short range, which ends the same way.
            if (handler == null)
            {
                //Error... cannot find the handler to query
                _LogInfo("Error: Cannot find handler for Unknown request type: " + request.RequestType);
                return null;
            }
            //  Call the handler to process the request and return as response
            return handler.ProcessRequest(serverId, request);

        }


        #region Debug

        /// <summary>
        /// Using TraceLog.LogInfo - but ignore all exceptions
        /// </summary>
        /// <param name="text"></param>
        private void _LogInfo(string text)
        {
            // Every exception from the trace log is swallowed, so a logging failure never
            // interrupts request handling or the dumps.
            try
            {
                Cytebex.POC.Framework.TraceLog.LogInfo("DM.ZendaTia", text);
            }
            catch (Exception) { }
        }
        

        // Set true to log XML stream
        private bool _dumpLog = true;

        /// <summary>
        /// Dumps (logs) the request or response as XML
        /// </summary>
        /// <param name="output"></param>
        private void _Dump(object output, long serverId)
        {
            // With _dumpLog false, nothing is serialized or logged for either requests or
            // responses.
            if (_dumpLog == false)
                return;

            // To write xml to string
            string xmlString;
            // Built from the runtime type and outside the inner try, so a type the XmlSerializer
            // cannot handle throws out to the catch in RequestWS and fails the request.
            XmlSerializer mySerializer = new XmlSerializer(output.GetType());
            using (StringWriter sw = new StringWriter())
            {
                try
                {
                    // Errors from serializing or logging inside this try are caught below and do
                    // not reach the caller.
                    mySerializer.Serialize(sw, output);
                    xmlString = sw.ToString();
                    // Matches on the simple type name, so only objects whose runtime type is named
                    // exactly WSRequestDTO or WSResponseDTO get logged.
                    if (output.GetType().Name == "WSRequestDTO")
                    {
                        //Check request type
                        WSRequestDTO request = output as WSRequestDTO;
                        _LogInfo("<!-- === WSRequestDTO received (" + request.RequestType.ToString() + ")  at server for MeterCOM ID #" + serverId + "   === -->");
                        _LogInfo(xmlString);
                    }

                    if (output.GetType().Name == "WSResponseDTO")
                    {
                        _LogInfo("<!--=== SERVER response to CLIENT ... === -->");
                        
                        WSResponseDTO dto = output as WSResponseDTO;

                        // At ShowFullMessage verbosity, the instrument table (when instruments
                        // exist) and the whole XML are logged; at any other level, only the counts
                        // from _LogOutBasics are logged.
                        if (TraceLog.Verbosity == VerbosityLevel.ShowFullMessage)
                        {
                            //This is displayed only for response and complete
                            if (dto.Instruments != null)
                            {
                                #region Print out the Table just above the full response in a table format
                                _LogInfo("========================================================================================================");
                                _LogInfo("Type\t\tSerial#\t\t\tPatient\t\tOperator\t\tStripLot\t\tProfile\t\t\t(Instrument Table)");
                                _LogInfo("========================================================================================================");
                                // Logs one tab-separated row per instrument, each followed by a
                                // separator line, with columns for type, serial number and the
                                // patient, operator, reagent and profile reference IDs.
                                foreach (InstrumentDTO instrument in dto.Instruments.Instruments)
                                {
                                    string str = string.Format("{0}\t\t{1}\t\t{2}\t\t{3}\t\t{4}\t\t{5}", instrument.InstrumentType, instrument.SerialNumber, instrument.PatientRefID, instrument.OperatorRefID, instrument.ReagentRefID, instrument.InstrumentProfileRefID);
                                    _LogInfo(str);
                                    _LogInfo("========================================================================================================");
                                }
                                #endregion
                            }
                            _LogInfo(xmlString);
                        }
                        else
                        {
                            _LogOutBasics(dto);
                        }
                    }
                }
                catch (Exception ex)
                {
                    xmlString = ex.ToString();
                }
            }
        }
        /// <summary>
        /// Logs the totals of the response contents
        /// </summary>
        /// <param name="dto"></param>
        private void _LogOutBasics(WSResponseDTO dto)
        {
            // Each section is logged only when its part of the response is non-null; an absent
            // section produces no lines at all.
            string msg;
            if (dto.Instruments != null)
            {
                msg = string.Format("Total Instruments: {0}", dto.Instruments == null ? 0 : dto.Instruments.Instruments.Count);
                _LogInfo(msg);
            }
            // Operator data
            if (dto.Operators != null)
            {
                // Logs one line per operator group, giving its instrument type, operator count and
                // reference ID.
                foreach (OperatorGroupDTO operatorGroup in dto.Operators.OperatorGroups)
                {
                    msg = string.Format("Operator Group: {0}\t\t Number Operators in group: {1}\t\t Reference ID: {2}", operatorGroup.InstrumentType, operatorGroup.Operators.Count, operatorGroup.OperatorRefID);
                    _LogInfo(msg);
                }
                // Sums the counts across groups: groups holding 3 and 2 operators log "Total
                // Operators: 5".
                msg = string.Format("Total Operators: {0}", dto.Operators == null ? 0 : dto.Operators.OperatorGroups.Sum(a => a.Operators.Count));
                _LogInfo(msg);
            }
            // Patients data
            if (dto.Patients != null)
            {
                foreach (PatientGroupDTO patientGroup in dto.Patients.PatientGroups)
                {
                    msg = string.Format("Patient Group: {0}\t\t Number Patients in group: {1}\t\t", patientGroup.PatientRefID, patientGroup.Patients.Count);
                    _LogInfo(msg);
                }
                // Sums the counts the same way as for operators, using the patients in each group.
                msg = string.Format("Total Patients: {0}", dto.Patients == null ? 0 : dto.Patients.PatientGroups.Sum(a => a.Patients.Count));
                _LogInfo(msg);
            }
            // Reagents data
            if (dto.Reagents != null)
            {
                // Reagent groups are listed and totalled the same way as patient groups.
                foreach (ReagentGroupDTO reagentsGroup in dto.Reagents.ReagentGroups)
                {
                    msg = string.Format("Reagent Group: {0}\t\t Number Reagent in group: {1}\t\t", reagentsGroup.ReagentRefID, reagentsGroup.Reagents.Count);
                    _LogInfo(msg);
                }
                msg = string.Format("Total Reagents: {0}", dto.Reagents == null ? 0 : dto.Reagents.ReagentGroups.Sum(a => a.Reagents.Count));
                _LogInfo(msg);
            }
            // Profiles data
            if (dto.Profiles != null)
            {
                // Profiles have no groups, so the count is the size of the profile list itself.
                msg = string.Format("Number of Profiles: {0}\t\t\t\t", dto.Profiles.Profiles.Count);
                _LogInfo(msg);
                msg = string.Format("Total Profiles: {0}", dto.Profiles == null ? 0 : dto.Profiles.Profiles.Count);
                _LogInfo(msg);
            }
        }

        #endregion

        /// <summary>
        /// Get update time of Operator
        /// 
        /// This information is stored in the Patient database...
        /// </summary>
        /// <returns></returns>
        private DateTime _GetOperatorUpdateTime()
        {
            // MinValue is returned when no row with this key exists, so the handler then receives
            // MinValue as LastUpdateDTT.
            DateTime time = System.DateTime.MinValue;
            using (DataAccessor da = new DataAccessor())
            {
                var q = da.LoadQuery<DataDownLoadDO>();
                // Only the first row with this Type is used; the key must match the one
                // _UpdateOperatorUpdateTime writes.
                DataDownLoadDO dDO = q.Where(c => c.Type == "EVVETIAOperatorUploadTime").FirstOrDefault();
                if (dDO != null)
                {
                    // UpdateTime is nullable; a row with no value makes .Value throw, which fails
                    // the whole request in RequestWS.
                    time = dDO.UpdateTime.Value;
                }
            }
            return time;
        }

        /// <summary>
        /// Set OperatorUpdateTime - using updateDTT
        /// </summary>
        /// <param name="updateDTT"></param>
        private void _UpdateOperatorUpdateTime(DateTime updateDTT)
        {
            using (DataAccessor da = new DataAccessor())
            {
                var q = da.LoadQuery<DataDownLoadDO>();
                DataDownLoadDO dDO = q.Where(c => c.Type == "EVVETIAOperatorUploadTime").FirstOrDefault();
                // When no row exists, nothing is inserted, so the time stays unstored and later
                // reads keep yielding MinValue.
                if (dDO != null)
                {
                    dDO.UpdateTime = updateDTT;
                    // The loaded object is marked Updated and then passed to SaveChanges on the
                    // same accessor that loaded it.
                    dDO.SetState(DOState.Updated);
                    da.SaveChanges(dDO);
                }
            }
        }

        /// <summary>
        /// Get Patient Update Time...
        /// 
        /// This information is stored in the Patient database...
        /// </summary>
        /// <returns></returns>
        private DateTime _GetPatientUpdateTime()
        {
            // Works like _GetOperatorUpdateTime, but reads the row keyed for patients instead of
            // operators.
            DateTime time = System.DateTime.MinValue;
            using (DataAccessor da = new DataAccessor())
            {
                var q = da.LoadQuery<DataDownLoadDO>();
                DataDownLoadDO dDO = q.Where(c => c.Type == "EVVETIAPatientUploadTime").FirstOrDefault();
                if (dDO != null)
                {
                    time = dDO.UpdateTime.Value;
                }
            }
            return time;
        }

        /// <summary>
        /// Update PatientUpdateTime
        /// </summary>
        /// <param name="updateDTT"></param>
        private void _UpdatePatientUpdateTime(DateTime updateDTT)
        {
            using (DataAccessor da = new DataAccessor())
            {
                var q = da.LoadQuery<DataDownLoadDO>();
                // Uses the same key that _GetPatientUpdateTime reads, so the time written here is
                // what the next patient fetch passes to its handler.
                DataDownLoadDO dDO = q.Where(c => c.Type == "EVVETIAPatientUploadTime").FirstOrDefault();
                // As for operators, a missing row is not created here.
                if (dDO != null)
                {
                    dDO.UpdateTime = updateDTT;
                    dDO.SetState(DOState.Updated);
                    da.SaveChanges(dDO);

                }
            }
        }
    }
}
