/*
 * Sends the patient list from the patient manager to the DE service, using a small state machine
 * driven by _ChangeState. Start moves from Idle to SetPatients, which loads the patients, fills a
 * PatientList table and hands it to the web-service consumer. The consumer's
 * SetPatientsAllCompleted event then moves to SetPatientsCompleted, and its Error event moves to
 * Error. Both paths end in Stop, which tells OperationStoppedEvent listeners which state ended the
 * run and then returns to Idle. Initialize must run before Start, because it supplies the consumer
 * and subscribes to its events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.iStatDEConnectivity.localhost;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.PatientManagement;
using System.Data;

namespace Cytebex.POC.DM.iStatDEConnectivity
{
    public class PatientOperation
    {
        private ILocationMgr    _locationMgr;
        /// <summary>
        /// Optional; _SetPatients creates a PatientMgr on first use when none was passed to
        /// Initialize.
        /// </summary>
        private IPatientMgr     _patientMgr;
        /// <summary>
        /// Set by _ChangeState before it runs the new state's action, so changes made inside that
        /// action overwrite it.
        /// </summary>
        private Operation       _currentState = Operation.Idle;
        public Operation CurrentState { get { return _currentState; } }
        private IDEWebServiceConsumer _deWebServiceConsumer;

        /// <summary>
        /// Raised by Stop with the state being left: SetPatientsCompleted after a normal run, Error
        /// after a failure.
        /// </summary>
        public event Action<Operation> OperationStoppedEvent;

        /// <summary>
        /// Emptied each time the machine enters Idle; otherwise it changes only through the public
        /// setter.
        /// </summary>
        private string _lastOperationError;
        public string LastOperationError
        {
            get { return _lastOperationError; }
            set { _lastOperationError = value; }
        }

        /// <summary>
        /// Stores the collaborators and forces Idle, which empties LastOperationError, before
        /// subscribing to the consumer's completion and error events. A null consumer leaves those
        /// events unwired.
        /// </summary>
        public void Initialize(IDEWebServiceConsumer deConsumer, ILocationMgr lMgr = null, IPatientMgr pMgr = null)
        {
            _locationMgr   = lMgr;
            _patientMgr    = pMgr;
            _currentState = Operation.Idle;
            _deWebServiceConsumer = deConsumer;
            _ChangeState(_currentState);
            
            if (_deWebServiceConsumer != null)
            {
                _deWebServiceConsumer.SetPatientsAllCompleted += _deWebServiceConsumer_SetPatientsAllCompleted;
                _deWebServiceConsumer.Error += _deWebServiceConsumer_Error;
            }
        }

        /// <summary>
        /// Unsubscribes first so no later consumer callback can drive the machine. Stop then
        /// reports the current state to listeners, and the consumer reference is dropped.
        /// </summary>
        public void UnInitialize()
        {
            if (_deWebServiceConsumer != null)
            {
                _deWebServiceConsumer.SetPatientsAllCompleted -= _deWebServiceConsumer_SetPatientsAllCompleted;
                _deWebServiceConsumer.Error -= _deWebServiceConsumer_Error;
            }

            Stop();
            _deWebServiceConsumer = null;
            _ChangeState(Operation.Idle);
        }


        #region APIs and related methods
        /// <summary>
        /// Sets the state, then runs that state's action synchronously. Actions call back in here,
        /// so one call can pass through several states. Any exception from an action, including the
        /// one rethrown by _SetPatients, goes to HandleOperationException with the state current
        /// when it was caught. obj carries the DEError for the Error state.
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

                    case Operation.SetPatients:
                        _SetPatients();
                        break;

                    case Operation.SetPatientsCompleted:
                        _SetPatientsCompleted();
                        break;

                    case Operation.Error:
                        // Logs under the "PatientOperation" category; Stop then reports Error to
                        // listeners.
                        CommonOperation.LogDEError("PatientOperation", obj);
                        Stop();
                        break;
                }
            }
            catch (Exception e)
            {
                _deWebServiceConsumer.HandleOperationException(e, _currentState);
            }
        }

        /// <summary>
        /// Reached from the consumer's completion event or when no send was started; Stop reports
        /// SetPatientsCompleted to listeners.
        /// </summary>
        private void _SetPatientsCompleted()
        {
            Stop();
        }

        private void _SetPatients()
        {
            // Throw the exception. Transactional startalgorithm will take care of it.
            _patientMgr = _patientMgr ?? new PatientMgr();
            List<PatientADTDTO> pList = _patientMgr.LoadPatientADT4DE();
            PatientList plist = new PatientList();
	    DataRow dr;
            // A failure while building rows is logged and rethrown, so no partial list is sent and
            // _ChangeState's catch receives it while the state is SetPatients.
            try
            {
                foreach (PatientADTDTO p in pList)
                {
                    dr = plist.Patient.NewRow();
                    dr[plist.Patient.InstitutionColumn.Ordinal] = p.InstitutionName; 
                    dr[plist.Patient.IDColumn.Ordinal]     = p.PatientID;
                    // Names are cut to 32 characters and the middle name to 1, so a middle name
                    // "Lee" is sent as "L".
                    dr[plist.Patient.FNameColumn.Ordinal]  = this._ValidateName(p.FName, 32);
                    dr[plist.Patient.MIColumn.Ordinal]     = this._ValidateName(p.MName,  1); 
                    dr[plist.Patient.LNameColumn.Ordinal]  = this._ValidateName(p.LName, 32);
                    var dob = p.DOB;
                    // Patients without a DOB are still sent, with DBNull in the DOB column, rather
                    // than being skipped.
                    if(!dob.HasValue)
                    {
                        TraceLog.LogInfo(ObjectName.DECategory, p.InstitutionName + " Patient ID:" + p.PatientID +" does not have DOB. DE will not accept this Patient.");
                        dr[plist.Patient.DOBColumn.Ordinal]          = System.DBNull.Value;
                    }
                    else
                    dr[plist.Patient.DOBColumn.Ordinal]    = dob;
                    dr[plist.Patient.GenderColumn.Ordinal] = p.Gender;
                    plist.Patient.Rows.Add(dr);
                    TraceLog.LogInfo(ObjectName.DECategory, p.InstitutionName +" Patient list item to DE ==>: Patient ID:" +
                                                    p.PatientID + " Name:" + p.FName + " " + p.MName + " " + p.LName + " DOB:" +
                                                    dob +" -"+ p.Gender );
                }
            }
            catch (Exception ex) { TraceLog.LogException(ObjectName.DECategory, ex); throw ex; }
           
            // Records whether a send was started. Only then does completion arrive later through
            // the consumer's event; otherwise the machine completes here at once.
            bool bStartedSet = false;

            if (plist != null)
            {
                // An empty but non-null list is still sent, as a table with no rows.
                if (pList != null)
                {
                    TraceLog.LogInfo(ObjectName.DECategory, "Sending patients to i-STATDE: Total patients=" + pList.Count().ToString());
                    // Error Handling will take care of failure cases.
                    bStartedSet = true;
                    // The outcome comes back through the consumer's SetPatientsAllCompleted or
                    // Error event, both subscribed in Initialize.
                    _deWebServiceConsumer.SetPatients(plist);
                }
            }

            if(!bStartedSet)
            {
                TraceLog.LogInfo(ObjectName.DECategory, "No patients to Send to DE");
                _ChangeState(Operation.SetPatientsCompleted);
            }
        }


        /// <summary>
        /// Acts only when Idle, so a Start during a run does nothing beyond the log line.
        /// _ChangeState handles action failures itself; this catch turns anything that escapes it
        /// into the Error state.
        /// </summary>
        public void Start()
        {
            TraceLog.LogInfo(ObjectName.DECategory, "Patient Operations Started...");

            // Run State Machine
            try
            {
                if (_currentState == Operation.Idle)
                {
                    _ChangeState(Operation.SetPatients);
                }
            }
            catch (Exception exc) //we must have missed checking all objects in realm
            {
                _ChangeState(Operation.Error,
                    new DEError()
                    {
                        ExceptionOriginal = exc,
                        ErrorCode         = IStatDeErrorCode.Operation,
                        ErrorText         = "Error in Start()",
                        ExceptionDetails  = exc.Message
                    });
            }
        }

        /// <summary>
        /// Listeners get the state being left, which is Idle if nothing was running. The following
        /// change to Idle empties LastOperationError.
        /// </summary>
        public void Stop()
        {
            Operation stopState = _currentState;
            _FireOperationStoppedEvent(stopState);
            _ChangeState(Operation.Idle);
        }

        private void _Clear()
        {
            _lastOperationError = string.Empty;
        }

        private void _FireOperationStoppedEvent(Operation stopState)
        {
            if (OperationStoppedEvent != null)
            {
                OperationStoppedEvent(stopState);
            }
        }

        private void _deWebServiceConsumer_SetPatientsAllCompleted()
        {
            _ChangeState(Operation.SetPatientsCompleted);
        }

        /// <summary>
        /// Every consumer error moves straight to Error, which logs it through
        /// CommonOperation.LogDEError and stops the run; this class does no retry of its own.
        /// </summary>
        private void _deWebServiceConsumer_Error(DEError errInfo)
        {
            /********************************************************************
                Refer to Error handling routine in Deconsumer (_deWebServiceConsumer_Error)

                Rule govening error handling:
                    1. If error occurs in IDLE, ERROR and COMPLETED state, log error, no retry
                    2. Everywhere else, log error and retry call
            *********************************************************************/

            _ChangeState(Operation.Error, errInfo);
        }
        #endregion
        #region Private Helpers
        /// <summary>
        /// Replaces a null or empty name with a single space and truncates longer names to max
        /// characters. For example, ("Jonathan", 1) gives "J", and (null, 32) gives " ".
        /// </summary>
        private string _ValidateName(string name, int max)
        {
            string trimedName = !string.IsNullOrEmpty(name) ? name : " ";
            if( trimedName.Length > max)
            {
                trimedName = trimedName.Substring(0, max);
            } 
            return trimedName;
        }
        #endregion
    }
}
