/*
 * Sends the devices of two model names to a web service consumer as one two-table DataSet, driven
 * by a small state machine. Start moves an idle instance into SetLocationsInstruments, which
 * builds and fills the tables and hands them to the consumer. The consumer's completion or error
 * event then re-enters _ChangeState, and either path ends in Stop. Stop raises
 * OperationStoppedEvent with the state being left and returns to Idle, which clears the last error
 * text. Initialize must run before Start so that the consumer is stored and its events are wired.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.iStatDEConnectivity
{
    public class LocationsInstrumentsOperation
    {
        #region Member variables

        /// <summary>
        /// Optional injected manager. When it is null, SetLocationsInstruments creates a
        /// LocationMgr on first use and keeps it for later runs.
        /// </summary>
        private Cytebex.POC.DM.Framework.ILocationMgr _locationMgr;
        private IDEWebServiceConsumer _deWebServiceConsumer;

        /// <summary>
        /// Raised by Stop with the state that was current when stopping, so a listener can tell
        /// success (SetLocationsInstrumentsCompleted) from failure (Error).
        /// </summary>
        public event Action<Operation> OperationStoppedEvent;
        private string _lastOperationError;

        // operation state variable
        private Operation _currentState;

        #endregion

        #region Properties
        public string LastOperationError
        {
            get { return _lastOperationError; }
            set { _lastOperationError = value; }
        }

        public Operation CurrentState
        {
            get { return _currentState; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Enters Idle through _ChangeState so the error text is cleared, then subscribes to the
        /// consumer's completion and error events. With a null consumer nothing is subscribed.
        /// </summary>
        public void Initialize(IDEWebServiceConsumer deConsumer, Cytebex.POC.DM.Framework.ILocationMgr lMgr = null)
        {
            _locationMgr = lMgr;

            // init operation state
            _currentState = Operation.Idle;

            // store deConsumer and state change handler
            _deWebServiceConsumer = deConsumer;

            // rollout clear state
            _ChangeState(_currentState);

            if (_deWebServiceConsumer != null)
            {
                _deWebServiceConsumer.SetLocationsInstrumentsCompleted += _deWebServiceConsumer_SetLocationsInstrumentsCompleted;
                _deWebServiceConsumer.Error += _deWebServiceConsumer_Error;
            }
        }

        /// <summary>
        /// Unsubscribes first so that no further consumer events drive this instance. Stop then
        /// raises OperationStoppedEvent with whatever state is current (Idle if nothing is running)
        /// before the consumer is dropped.
        /// </summary>
        public void UnInitialize()
        {
            // unregister state change handler
            if (_deWebServiceConsumer != null)
            {
                _deWebServiceConsumer.SetLocationsInstrumentsCompleted -= _deWebServiceConsumer_SetLocationsInstrumentsCompleted;
                _deWebServiceConsumer.Error -= _deWebServiceConsumer_Error;
            }

            Stop();

            _deWebServiceConsumer = null;

            _ChangeState(Operation.Idle);
        }

        /// <summary>
        /// Single entry point for state moves. The field is set before the switch because the
        /// handlers, Stop in particular, read _currentState. Handlers re-enter this method: Error
        /// calls Stop, which calls back with Idle, so one call can end in a different state than
        /// newState. An exception in any handler goes to the consumer's HandleOperationException
        /// together with the state current at that moment.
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
                   
                    case Operation.SetLocationsInstruments:
                        SetLocationsInstruments();
                        break;

                    case Operation.SetLocationsInstrumentsCompleted:
                        SetLocationsInstrumentsCompleted();
                        break;

                    case Operation.Error:
                        CommonOperation.LogDEError("LocationInstrumentsOperation", obj);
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
     
        private void SetLocationsInstrumentsCompleted()
        {
            Stop();
        }

        /// <summary>
        /// Row values are written by position, so the indices must follow the column order in
        /// _CreateLocationsInstrumentsTable. A string longer than a column's MaxLength makes the
        /// DataRow assignment throw ArgumentException; _ChangeState passes it to the consumer and
        /// nothing is sent. The filled set goes to the consumer, and the outcome arrives later
        /// through SetLocationsInstrumentsCompleted or Error.
        /// </summary>
        private void SetLocationsInstruments()
        {
            // convert data in dataset
            DataSet dataSet = _CreateLocationsInstrumentsTable();
            // Tables[0] and [1] are the location and instrument tables, in the order the DataSet
            // initializer adds them.
            DataTable locationTable = dataSet.Tables[0];
            DataTable instrumentTable = dataSet.Tables[1];
            DataRow dataRow;

            _locationMgr = _locationMgr ?? new Cytebex.POC.DM.LocationManagement.LocationMgr();

            // Download POCT to interface
            // query instruments
           List<DeviceDO> poctDownloaders = DeviceManager.FindDevicesByModelName("i-STATDL");
            foreach (DeviceDO idDevice in poctDownloaders)
            {
                dataRow = locationTable.NewRow();
                // Location row: ComputerName goes to LocationCode, the device's location name to
                // LocationName, and the owning facility's name to Institution.
                dataRow[0] = idDevice.ComputerName;
                dataRow[1] = idDevice.Location.Name;
                dataRow[2] = _locationMgr.FindOwningFacility(idDevice.Location).Name;
                locationTable.Rows.Add(dataRow);
                TraceLog.LogInfo(ObjectName.DECategory, "Location (downloaders) list item to DE ==>: Downloader IP: = " + idDevice.ComputerName + "  to location: "
                    + dataRow[2] + " - " + dataRow[1]);
            }

            List<DeviceDO> Instruments = DeviceManager.FindDevicesByModelName("i-STAT300");
            foreach (DeviceDO idDevice in Instruments)
            {
                dataRow = instrumentTable.NewRow();
                dataRow[0] = idDevice.SerialID;
                // MethodID is always sent as 0, and ReportingType must fit the Int32 column.
                dataRow[1] = 0;
                dataRow[2] = idDevice.Location.Name;
                dataRow[3] = idDevice.ReportingType;
                dataRow[4] = _locationMgr.FindOwningFacility(idDevice.Location).Name;
                instrumentTable.Rows.Add(dataRow);
                TraceLog.LogInfo(ObjectName.DECategory, "Instrument list item to DE ==>: Serial #: = " + dataRow[0] + "  to Location: "
                    + dataRow[4] + " - " + dataRow[2] +" Report type: " +dataRow[3]);
             }

            //call web service to set data
            _deWebServiceConsumer.SetLocationsInstruments(dataSet);
         }

        /// <summary>
        /// Builds an empty schema. Location has LocationCode 20, LocationName 20 and Institution 32
        /// characters. Instrument has SerialNumber 16, MethodID int, LocationName 20, ReportingType
        /// int and Institution 32. Column positions come from the AddRange order and are relied on
        /// by index when rows are filled.
        /// </summary>
        private DataSet _CreateLocationsInstrumentsTable()
        {
            DataTable locationTable = new DataTable("Location");
            DataColumn column;

            // location column
            column = new DataColumn("LocationCode", typeof(System.String));
            column.MaxLength = 20;
            DataColumn locationCode = column;

            // location column
            column = new DataColumn("LocationName", typeof(System.String));
            column.MaxLength = 20;
            DataColumn locationName = column;

            column = new DataColumn("Institution", typeof(System.String));
            column.MaxLength = 32;
            DataColumn institution = column;

            locationTable.Columns.AddRange(new DataColumn[] { locationCode, locationName, institution });

            // instrument table holds generic instrument information
            DataTable instrumentTable = new DataTable("Instrument");

            // instrument column
            column = new DataColumn("SerialNumber", typeof(System.String));
            column.MaxLength = 16;
            DataColumn serialNumber = column;

            DataColumn methodID = new DataColumn("MethodID", typeof(System.Int32));

            column = new DataColumn("LocationName", typeof(System.String));
            column.MaxLength = 20;
            DataColumn instrumentLocationName = column;

            DataColumn reportingType = new DataColumn("ReportingType", typeof(System.Int32));

            column = new DataColumn("Institution", typeof(System.String));
            column.MaxLength = 32;
            DataColumn instrumentInstitution = column;
            
            instrumentTable.Columns.AddRange(new DataColumn[] { serialNumber, methodID,  instrumentLocationName, reportingType,instrumentInstitution });

            return new DataSet("LocationInstrumentData") { Tables = { locationTable, instrumentTable } };
        }

        /// <summary>
        /// Ignored unless the state is Idle, so a second Start while an upload is pending does
        /// nothing.
        /// </summary>
        public void Start()
        {
            try
            {
                // start execution
                if (_currentState == Operation.Idle)
                {
                    _ChangeState(Operation.SetLocationsInstruments);
                }
            }
            catch (Exception ex)
            {
                _ChangeState(Operation.Error, new DEError{ExceptionOriginal = ex, ErrorCode = IStatDeErrorCode.Operation, ErrorText = "Error in Start()", ExceptionDetails = ex.Message });
            }

        }

        /// <summary>
        /// The event is raised before the return to Idle, so listeners still see CurrentState equal
        /// to the stopping state. The Idle step then clears LastOperationError.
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

        private void _FireOperationStoppedEvent(Operation stopState)
        {
            if (OperationStoppedEvent != null)
            {
                OperationStoppedEvent(stopState);
            }
        }

        private void _Clear()
        {
            _lastOperationError = string.Empty;
        }

        /// <summary>
        /// Consumer completion maps to SetLocationsInstrumentsCompleted, which only calls Stop, so
        /// the listener receives that state.
        /// </summary>
        private void _deWebServiceConsumer_SetLocationsInstrumentsCompleted()
        {
            _ChangeState(Operation.SetLocationsInstrumentsCompleted);
        }

        /// <summary>
        /// A consumer error enters Error, which logs errInfo and calls Stop, so listeners receive
        /// Error.
        /// </summary>
        private void _deWebServiceConsumer_Error(DEError errInfo)
        {
            _ChangeState(Operation.Error, errInfo);
        }
        #endregion
    }
}
