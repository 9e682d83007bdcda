/*
 * Uploads certified operators, grouped under hospital facilities, to the web service consumer as a
 * one-table DataSet, using the same Idle-to-Stop state machine as the location operation. Start
 * picks a timer or manual state. _SetOperators first decides whether an upload is needed; when
 * nothing changed, it completes at once without calling the consumer. Otherwise it fills the table
 * with up to the per-facility limit of certificates for each facility, logs the operator list and
 * sends the set. The consumer's completion or error event then ends the run through Stop. A static
 * flag treats every run before the first completed send as a startup run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using ILocationMgr = Cytebex.POC.DM.Framework.ILocationMgr;
using IOperatorMgr = Cytebex.POC.DM.Framework.IOperatorMgr;
using OperatorCertificate = Cytebex.POC.DM.Framework.OperatorCertificate;

namespace Cytebex.POC.DM.iStatDEConnectivity
{
    public class OperatorOperation
    {
        #region Member variables

        /// <summary>
        /// Static, so it is shared by every instance in the process. It is cleared only at the end
        /// of _SetOperators after a send. Runs that return early for lack of updates therefore
        /// still count as startup and still reset the upload time.
        /// </summary>
        private static bool _isStartup = true;

        // Operation state variable
        private Operation _currentState;

        //Operator OBJ managing operator
        private Cytebex.POC.DM.Framework.ILocationMgr _locationMgr;
        private Cytebex.POC.DM.Framework.IOperatorMgr _operatorMgr;
        // web service consumer
        private IDEWebServiceConsumer _deWebServiceConsumer;

        // delegate for simple notifying done condition
        public event Action<Operation> OperationStoppedEvent;

        // last opeation error
        private string _lastOperationError;
        #endregion

        #region Properties

        public Operation CurrentState
        {
            get { return _currentState; }
        }

        public string LastOperationError
        {
            get { return _lastOperationError; }
            set { _lastOperationError = value; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Same setup as the location operation: entering Idle clears the error text, then the
        /// completion and error events are wired. A null locMgr is replaced lazily in
        /// _SetOperators.
        /// </summary>
        public void Initialize(IDEWebServiceConsumer deConsumer, ILocationMgr locMgr = null, IOperatorMgr opMgr = null)
        {
            _locationMgr = locMgr;

            _operatorMgr = opMgr;

            // Init operation state
            _currentState = Operation.Idle;

            // store deConsumer and state change handler
            _deWebServiceConsumer = deConsumer;

            // rollout clear state
            _ChangeState(_currentState);

            if (_deWebServiceConsumer != null)
            {
                _deWebServiceConsumer.SetOperatorsCompleted += _deWebServiceConsumer_SetOperatorsCompleted;
                _deWebServiceConsumer.Error += _deWebServiceConsumer_Error;
            }
        }

        public void UnInitialize()
        {
            // Unregister state change handler
            if (_deWebServiceConsumer != null)
            {
                _deWebServiceConsumer.SetOperatorsCompleted -= _deWebServiceConsumer_SetOperatorsCompleted;
                _deWebServiceConsumer.Error -= _deWebServiceConsumer_Error;
            }

            Stop();

            _deWebServiceConsumer = null;

            _ChangeState(Operation.Idle);
        }

        /// <summary>
        /// The field is set before the switch because Stop reads it. Re-entry is normal here:
        /// _SetOperators can call the completion handler itself, so a timer or manual state may
        /// already have ended as Idle before this call returns. Exceptions go to the consumer with
        /// the state current at that moment, for example SetOperatorsTimer if filling the table
        /// throws.
        /// </summary>
        private void _ChangeState(Operation newState, object obj = null)
        {
            try
            {
                _currentState = newState;

                switch (_currentState)
                {
                    case Operation.Idle:
                        _Clear();
                        break;

                    case Operation.SetOperatorsTimer:
                        _SetOperators();
                        break;

                    case Operation.SetOperatorsManual:
                        _SetOperators(true);
                        break;

                    case Operation.SetOperatorsCompleted:
                        _SetOperatorsCompleted();
                        break;

                    case Operation.Error:
                        CommonOperation.LogDEError("OperatorOperation", obj);
                        Stop();
                        break;

                    default:
                        break;

                }
            }
            catch (Exception ex)
            {
                _deWebServiceConsumer.HandleOperationException(ex, _currentState);
            }
        }

       

        private void _SetOperatorsCompleted()
        {
            Stop();
        }

        /// <summary>
        /// Creates a fresh OperatorMgr for every load of the certificate list.
        /// </summary>
        private List<OperatorCertificate> _GetOperatorCertificationList()
        {
            var mgr = new OperatorMgr();
            return mgr.LoadOperatorCertifcation4DE();
        }

        /// <summary>
        /// True when either static check reports a hit. Because of the ||, the change check is
        /// skipped when expired operators are found. Both checks run after any upload-time reset
        /// done in _SetOperators.
        /// </summary>
        private bool _HasOperatorUpdates()
        {
            if (OperatorMgr.HasExpiredOperators() || OperatorMgr.HasDetectedOperatorsChange())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Startup takes precedence over manual, so a manual request on a startup run is logged as
        /// a startup upload.
        /// </summary>
        private void _LogInfo(bool isManualUpload, bool isStartup)
        {
            TraceLog.LogInfo(ObjectName.DECategory, "Operator Operations Started...");
            if (isStartup)
            {
                TraceLog.LogInfo(ObjectName.DECategory, string.Format("Performing operator upload on startup."));
                
            }
            else if (isManualUpload)
            {
                TraceLog.LogInfo(ObjectName.DECategory, string.Format("Performing operator upload based on manual request."));
            }
            else
            {
                TraceLog.LogInfo(ObjectName.DECategory, string.Format("Performing operator upload based on timer interval."));
            }
        }

        /// <summary>
        /// Decides, builds and sends in one pass. Example: a timer run with no expired or changed
        /// operators logs the skip and calls the completion handler directly. The run then ends in
        /// Stop without any consumer call, and _isStartup is left unchanged.
        /// </summary>
        private void _SetOperators(bool isManualUpload = false)
        {
            var hasUpdates = false;

            // convert data in dataset
            DataSet dataSet = _CreateOperatorTable();
            DataTable operatorTable = dataSet.Tables[0];

            // Manual and startup runs reset the operator upload time before the update check, so
            // that check runs against the reset state.
            if (isManualUpload || _isStartup)
            {
                OperatorMgr.ResetUploadTimeForOperator();
            }

            hasUpdates = _HasOperatorUpdates();

            if (!hasUpdates)
            {
                TraceLog.LogInfo(ObjectName.DECategory, "Skipping operator upload. Did not find updated operators or expired operator certifications.");
                // Uses the same completion path as a consumer callback, so OperationStoppedEvent
                // still fires with SetOperatorsCompleted.
                _deWebServiceConsumer_SetOperatorsCompleted();
                return;
            }

            _LogInfo(isManualUpload, _isStartup);

            _locationMgr = _locationMgr ?? new Cytebex.POC.DM.LocationManagement.LocationMgr();

            // Query for 1st Level OG facilities
            var locationList = _locationMgr.FindLocationlistbytype(ObjectName.HospitalFacility);

            // Query for Certified operators
            var operatorCertificationList = _GetOperatorCertificationList();

            // Counts rows actually added across all facilities, for the summary log.
            int totalOperatorCount = 0;

            // Loop thru LOCATIONs first as a list tho not all locations have operators
            foreach (POC.Framework.LocationDO location in locationList)
            {
                int facilityOperatorCount = 0;
                // An exact, case-sensitive match skips a location named Unassigned. The facility
                // name list built for logging below compares case-insensitively instead.
                if (location.Name != "Unassigned")
                {
                    string facilityName = location.Name;
                    string facilityId = location.ID.ToString();

                    // match operators to each facility
                    foreach (OperatorCertificate certified in operatorCertificationList)
                    {

                        // Certificates are matched to facilities by exact equality between
                        // Institution and the location name. A certificate that matches no
                        // facility is never sent.
                        if (certified.Institution != facilityName) continue;

                        // The pre-increment caps rows per facility. With a limit of 2, the third
                        // matching certificate raises the count to 3, logs and breaks, so that
                        // facility keeps 2 rows and its remaining certificates are skipped.
                        if (++facilityOperatorCount > iStatConstants.MaxOperatorsAllowedPerFacility)
                        {
                            TraceLog.LogInfo("OperatorOperation", "DE upload maximum # operators (" + iStatConstants.MaxOperatorsAllowedPerFacility + ") + has been reached for this facility:" + facilityName);
                            break;
                        }

                        //Loading data into dataset 
                        DataRow dataRow = operatorTable.NewRow();
                        //"Institution"
                        dataRow[0] = facilityName;
                        //"Department"
                        dataRow[1] = certified.Dept;
                        //"OperatorID"
                        dataRow[2] = certified.OperatorID;
                        //"OperatorName"
                        dataRow[3] = certified.OperatorName;
                        //"MethodID"
                        dataRow[4] = 0;
                        //"CertStart"
                        dataRow[5] = certified.CertStart;
                        //"CertEnd"
                        dataRow[6] = certified.CertEnd;

                        // Values are written by index in the column order of _CreateOperatorTable.
                        // A string over a column's MaxLength throws ArgumentException at its
                        // assignment, and the run ends in _ChangeState's handler.
                        operatorTable.Rows.Add(dataRow);

                        ++totalOperatorCount;
                    }
                }

            }

            // This setting only changes how the operator list is logged below; the DataSet
            // contents are the same either way.
            var opGlobalEnabled = OperatorMgr.IsEnabledOperatorGlobalList();

            // Names of all locations except Unassigned, in any letter case.
            var distinctFacilityNames = locationList.Where(c => string.Compare(c.Name, "Unassigned", true) != 0).Select(c => c.Name).ToList();
            var distinctFacilityNamesPrintString = string.Empty;
            // Joins the names with commas and none after the last, so A, B, C gives A,B,C. An
            // empty list gives an empty string.
            for (var i = 0; i < distinctFacilityNames.Count(); i += 1)
            {
                if (i == distinctFacilityNames.Count - 1)
                {
                    distinctFacilityNamesPrintString += distinctFacilityNames[i];
                }
                else
                {
                    distinctFacilityNamesPrintString += distinctFacilityNames[i] + ",";
                }
            }

            TraceLog.LogInfo(ObjectName.DECategory, string.Format("IsEnabledOperatorGlobalList = {0} ", opGlobalEnabled.ToString()));

            if (opGlobalEnabled)
            {
                // Distinct on anonymous types compares field values, so an operator certified
                // under several facilities is logged once, together with the whole facility list.
                var distinctOperatorList = operatorCertificationList.Where(c => distinctFacilityNames.Contains(c.Institution)).Select(c => new { c.OperatorID, c.OperatorName}).Distinct();
                foreach (var distinctOperator in distinctOperatorList)
                {
                    TraceLog.LogInfo(ObjectName.DECategory, string.Format("{0} Operator list item to DE x{1} ==>: Operator ID: {2} Name: {3}", distinctFacilityNamesPrintString, distinctFacilityNames.Count().ToString(), distinctOperator.OperatorID, distinctOperator.OperatorName));
                }
            }
            else
            {
                // Here Distinct also keys on department and institution, so the same operator is
                // logged once per facility and department, ordered by department.
                var distinctOperatorList = operatorCertificationList.Where(c => distinctFacilityNames.Contains(c.Institution )).Select(c => new { c.OperatorID, c.OperatorName, c.Dept, c.Institution }).OrderBy(c => c.Dept).Distinct();
                foreach (var distinctOperator in distinctOperatorList)
                {
                    TraceLog.LogInfo(ObjectName.DECategory, string.Format("{0} - {1} Operator list item to DE ==>: Operator ID: {2} Name: {3}", distinctOperator.Institution, distinctOperator.Dept, distinctOperator.OperatorID, distinctOperator.OperatorName));
                }
            }
            
            if (dataSet != null)
            {
                if (operatorCertificationList != null)
                {
                    // Compares the rows sent with all loaded certificates. The total also includes
                    // certificates over a facility cap or tied to no facility.
                    TraceLog.LogInfo(ObjectName.DECategory, "Sending operators to i-STATDE: " + totalOperatorCount + " out of " + operatorCertificationList.Count() + " total certified operators.");
                }

                // The outcome comes back later through SetOperatorsCompleted or Error. The table
                // may be empty if no certificate matched a facility.
                _deWebServiceConsumer.SetOperators(dataSet);
            }
            // Cleared only after a send, which ends startup handling for every instance.
            _isStartup = false;
        }


        /// <summary>
        /// Schema: Institution 32, Department 20, OperatorID 20 and OperatorName 40 characters,
        /// MethodID int, and CertStart and CertEnd as DateTime. The row fill in _SetOperators
        /// writes these columns by position.
        /// </summary>
        private DataSet _CreateOperatorTable()
        {

            // Operator table holds operators for selected iSTAT location
            //Default Row columns
            DataTable operatorTable = new DataTable("Operator");

            // operator column
            DataColumn column = new DataColumn("Institution", typeof(System.String));
            column.MaxLength = 32;
            DataColumn institution = column;

            column = new DataColumn("Department", typeof(System.String));
            column.MaxLength = 20;
            DataColumn department = column;

            column = new DataColumn("OperatorID", typeof(System.String));
            column.MaxLength = 20;
            DataColumn operatorID = column;

            column = new DataColumn("OperatorName", typeof(System.String));
            column.MaxLength = 40;
            DataColumn operatorName = column;

            // method
            DataColumn methodID = new DataColumn("MethodID", typeof(System.Int32));

            // method date
            DataColumn certStart = new DataColumn("CertStart", typeof(System.DateTime));

            // method date
            DataColumn certEnd = new DataColumn("CertEnd", typeof(System.DateTime));

            // add columns
            operatorTable.Columns.AddRange(new DataColumn[] { institution, department, operatorID, operatorName, methodID, certStart,certEnd});

            // setup dataset with column list
            return new DataSet("Operator") { Tables = { operatorTable } };

        }

        /// <summary>
        /// Ignored unless the state is Idle. isManual selects the state that makes _SetOperators
        /// reset the upload time and log the run as manual.
        /// </summary>
        public void Start(bool isManual = false)
        {
            try
            {
                // start execution
                if (_currentState == Operation.Idle)
                {
                    if (isManual)
                    {
                        _ChangeState(Operation.SetOperatorsManual);
                    }
                    else
                    {
                        _ChangeState(Operation.SetOperatorsTimer);
                    }
                }
            }
            catch (Exception ex)
            {
                _ChangeState(Operation.Error, new DEError { ExceptionOriginal = ex, ErrorCode = IStatDeErrorCode.Operation, ErrorText = "Error in Start()", ExceptionDetails = ex.Message });
            }
        }

        /// <summary>
        /// OperationStoppedEvent fires while CurrentState still holds the stopping state. The Idle
        /// step then clears LastOperationError.
        /// </summary>
        public void Stop()
        {
            // save current state and change to idle state
            Operation stopState = _currentState;

            // fire stop event for next operation to start
            _FireOperationStoppedEvent(stopState);

            // change to idle state
            _ChangeState(Operation.Idle);

        }

        private void _Clear()
        {
            _lastOperationError = "";
        }

        private void _FireOperationStoppedEvent(Operation stopState)
        {
            if (OperationStoppedEvent != null)
            {
                OperationStoppedEvent(stopState);
            }
        }

        /// <summary>
        /// Also called directly from _SetOperators when there is nothing to upload.
        /// </summary>
        private void _deWebServiceConsumer_SetOperatorsCompleted()
        {
            _ChangeState(Operation.SetOperatorsCompleted);
        }

        /// <summary>
        /// Logs errInfo and stops, so listeners receive Error.
        /// </summary>
        private void _deWebServiceConsumer_Error(DEError errInfo)
        {
            _ChangeState(Operation.Error, errInfo);
        }
        #endregion
    }
}
