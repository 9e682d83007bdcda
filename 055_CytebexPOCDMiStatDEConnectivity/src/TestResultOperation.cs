/*
 * Pulls unsent test records from the DE service, hands them to listeners for saving, and
 * acknowledges them back, all as a state machine run through _ChangeState. Start asks for the
 * unsent count; a non-zero count leads to a fetch sized by FetchMode. The fetched DataSet is
 * translated and raised through TestResultsReadyEvent while the machine waits in
 * WaitingResultsSave. The listener answers by calling ProcessResultAck, which sends an ack table
 * to DE; each record acked false is then marked unsent, one consumer call at a time. Each step
 * after a request resumes from a consumer completion event, and every run ends in _Stop, which
 * reports the final state to OperationStoppedEvent.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Cytebex.POC.DM.iStatDEConnectivity
{
    public class TestResultOperation
    {
        #region Properties
        #region Public Data
        /// <summary>
        /// AllUnsentTestRecords fetches in batches of maxRecordsEachFetch and loops while DE
        /// reports unsent records. SpecificQty fetches the quantity given to Start once and then
        /// stops.
        /// </summary>
        public enum FetchMode { AllUnsentTestRecords, SpecificQty }
        public Operation            CurrentState {get { return _currentState; }}
        #endregion end of Public Data  
        #region Private Data

        /// <summary>
        /// Zero-count polls are logged only once per this many calls; see _LogUnsentQuantity.
        /// </summary>
        private const int           LOG_COUNT_MODULUS = 60;


        private FetchMode           _fetchMode          = FetchMode.AllUnsentTestRecords;
        private Operation           _currentState      = Operation.Idle;
        /// <summary>
        /// Batch size for AllUnsentTestRecords mode; SpecificQty ignores it.
        /// </summary>
        private int                 _maxRecordsEachFetch;
        private int                 _qtyCurrentFetch;        // Could only be the number for specific qty
        private int                 _qtyUnsentAvailable;    // Number of Unsent Records returned from DE
        private IDEWebServiceConsumer _deWebServiceConsumer;
        private DETranslator        _deTranslator;

        //NOTE: For iSTAT-DE #2: Remember the latest recordSet
        private DataSet             _currentTestResultSet = null;
        /// <summary>
        /// Holds only the records acked false for the current batch, using the ack table's ID and
        /// Status columns. _SetTestRecordUnsent works through it from the front, and entering Idle
        /// clears it.
        /// </summary>
        private DataTable           _dtTestResultAcks           = new DataTable();
        /// <summary>
        /// Starts at the modulus so the first count poll is logged even when it returns 0.
        /// </summary>
        private int                 _lastLogCount               = LOG_COUNT_MODULUS;
        #endregion end of Private Data
        #endregion end of properties

        #region APIs and related methods
        #region event handling methods
        /// <summary>
        /// Raised once per fetched batch after translation. The machine stays in WaitingResultsSave
        /// until ProcessResultAck is called with the acknowledgement.
        /// </summary>
        public event Action<DETestRecordsISMessageDO> TestResultsReadyEvent;
        /// <summary>
        /// Gets the state being left when a run ends. Examples: GetNumUnsentCompleted when DE has
        /// nothing unsent, SetTestRecordUnsentCompleted after a SpecificQty batch, or Error.
        /// </summary>
        public event Action<Operation>  OperationStoppedEvent;

        private string _lastOperationError;
        public string LastOperationError
        {
            get { return _lastOperationError; }
            set { _lastOperationError = value; }
        }
        #endregion

        #region state machine methods
        /// <summary>
        /// Creates a fresh translator, stores the batch size and forces Idle before subscribing the
        /// five consumer events. A null consumer leaves those events unwired.
        /// </summary>
        public void Initialize(IDEWebServiceConsumer deConsumer, int maxRecordsEachFetch)
        {
            _deTranslator = new DETranslator();
            _maxRecordsEachFetch = maxRecordsEachFetch;
            _currentState = Operation.Idle;
            _deWebServiceConsumer = deConsumer;

            _ChangeState(_currentState);
            
            if (_deWebServiceConsumer != null)
            {
                _deWebServiceConsumer.GetNumUnsentTestRecordsCompleted  += _deWebServiceConsumer_GetNumUnsentTestRecordsCompleted;
                _deWebServiceConsumer.GetXUnsentTestRecordsCompleted    += _deWebServiceConsumer_GetXUnsentTestRecordsCompleted;
                _deWebServiceConsumer.SetTestRecordsAckCompleted        += _deWebServiceConsumer_SetTestRecordsAckCompleted;
                _deWebServiceConsumer.SetTestRecordUnsentCompleted      += _deWebServiceConsumer_SetTestRecordUnsentCompleted;
                _deWebServiceConsumer.Error                             += _deWebServiceConsumer_Error;
            }

            TraceLog.LogInfo(ObjectName.DECategory, "DDM setting for maxRecordsEachFetch = " + maxRecordsEachFetch.ToString());
        }

        /// <summary>
        /// Unsubscribes first so no later consumer callback restarts the machine. _Stop then
        /// reports the current state, and the consumer is dropped.
        /// </summary>
        public void UnInitialize()
        {
            if (_deWebServiceConsumer != null)
            {
                _deWebServiceConsumer.GetNumUnsentTestRecordsCompleted  -= _deWebServiceConsumer_GetNumUnsentTestRecordsCompleted;
                _deWebServiceConsumer.GetXUnsentTestRecordsCompleted    -= _deWebServiceConsumer_GetXUnsentTestRecordsCompleted;
                _deWebServiceConsumer.SetTestRecordsAckCompleted        -= _deWebServiceConsumer_SetTestRecordsAckCompleted;
                _deWebServiceConsumer.SetTestRecordUnsentCompleted      -= _deWebServiceConsumer_SetTestRecordUnsentCompleted;
                _deWebServiceConsumer.Error                             -= _deWebServiceConsumer_Error;
            }
            _Stop();
            _deWebServiceConsumer = null;
            _ChangeState(Operation.Idle);
        }


        /// <summary>
        /// Logs the new state while recording is on, sets it, then runs that state's action
        /// synchronously. Actions chain by calling back in. For example, a zero count passes
        /// through GetNumUnsentCompleted and then Idle via _Stop within one call. Exceptions from
        /// any action go to HandleOperationException with the state current when caught.
        /// </summary>
        private void _ChangeState(Operation newState, object obj = null)
        {
            CommonOperation.LogIfRecording("TestResultOperation new state = " + newState.ToString());

            try
            {
                _currentState = newState;
                switch (_currentState)
                {
                    case Operation.Idle:
                        _Clear();
                        break;

                    case Operation.GetNumUnsent:
                        _GetNumUnsentTestRecords();
                        break;

                    case Operation.GetNumUnsentCompleted:
                        // obj must hold a boxed int here; otherwise the cast throws and the catch
                        // below handles it.
                        int count= (int)obj;
                        _GetNumUnsentTestRecordsCompleted(count);
                        break;

                    case Operation.GetXUnsentTestResults:
                        _GetXUnsentTestResults();
                        break;

                    case Operation.GetXUnsentTestResultsCompleted:
                        _GetXUnsentTestRecordsCompleted(obj as DataSet);
                        break;

                    case Operation.SetTestRecordsAck:
                        _SetTestRecordsAck(obj as DataSet);
                        break;

                    case Operation.SetTestRecordUnsent:
                        // _SetTestRecordUnsent takes the record ID from _dtTestResultAcks, not
                        // from this argument.
                        _SetTestRecordUnsent(null);
                        break;

                    case Operation.SetTestRecordsAckCompleted:
                        _SetTestRecordsAckCompleted();
                        break;

                    case Operation.SetTestRecordUnsentCompleted:
                        _SetTestRecordUnsentCompleted();
                        break;

                    case Operation.Error:
                        CommonOperation.LogDEError("TestResultOperation", obj);
                        // Resetting the counter makes the first count poll after an error get
                        // logged, even if it returns 0.
                        _lastLogCount = LOG_COUNT_MODULUS;
                        _Stop();
                        break;
                    #region others
                    // These states have no action; entering one only records it.
                    case Operation.GetNumPendingTestRecords:
                        break;

                    case Operation.SetPendingTestRecordsUnsent:
                        break;

                    case Operation.GetNumPendingRecords:
                        break;

                    case Operation.GetNumAllTestRecords:
                        break;

                    // Parks the machine after a batch is raised; nothing moves on until
                    // ProcessResultAck is called.
                    case Operation.WaitingResultsSave:
                        break;
                    #endregion others
                }
            }
            catch (Exception e)
            {
                _deWebServiceConsumer.HandleOperationException(e, _currentState);
            }
        }


        /// <summary>
        /// Ignored unless Idle, so a call during a run changes neither the mode nor the quantity.
        /// qty matters only for SpecificQty; with the default 0 the fetch asks DE for 0 records.
        /// The catch sees only what escapes _ChangeState's own handler.
        /// </summary>
        public void Start(FetchMode mode, int qty = 0)
        {
            try
            {
                if (_currentState == Operation.Idle)
                {
                    _fetchMode       = mode;
                    _qtyCurrentFetch = qty;
                    _ChangeState(Operation.GetNumUnsent);
                }
            }
            catch (Exception exc) //we must have missed checking all objects in realm
            {
                _ChangeState(Operation.Error,
                    new DEError()
                    {
                        ExceptionOriginal = exc,
                        ErrorCode = IStatDeErrorCode.Operation,
                        ErrorText = "Error in Start()",
                        ExceptionDetails = exc.Message
                    });
            }
        }

        public void Stop()
        {
            _Stop();
        }

        /// <summary>
        /// Fires the event before going Idle so listeners see the state being left. The Idle change
        /// then empties LastOperationError and the NAK table.
        /// </summary>
        private void _Stop()
        {
            Operation stopState = _currentState;

            // Set operation state and then announce completion to listeners
            _FireOperationStoppedEvent(stopState);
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
            _dtTestResultAcks.Clear();
        }

        #endregion

        #region SessRecords Recept & Acknowdgement
        /// <summary>
        /// Builds the NAK list before sending, so it is ready when the ack completion event
        /// arrives.
        /// </summary>
        private void _SetTestRecordsAck(DataSet  ds)
        {
            _InitNakList(ds);
            _deWebServiceConsumer.SetTestRecordsAck(ds);
        }

        /// <summary>
        /// Once DE has taken the ack table, the records acked false are marked unsent, one per
        /// round trip.
        /// </summary>
        private void _SetTestRecordsAckCompleted()
        {
            _ChangeState(Operation.SetTestRecordUnsent);
        }

        /// <summary>
        /// Copies the ack table only for its schema, then keeps the rows whose Status is false. It
        /// writes the ID to column 0 and false to column 1, so it relies on ProcessResultAck's
        /// column order of ID then Status. Example: acks {A:true, B:false, C:false} leave rows B
        /// and C.
        /// </summary>
        private void _InitNakList(DataSet ds)
        {
            _dtTestResultAcks.Clear();
            DataTable dtAck                 = ds.Tables[0].Copy();
            _dtTestResultAcks               = ds.Tables[0].Copy();
            _dtTestResultAcks.Clear();

            for (int i = 0; i < dtAck.Rows.Count; i++)
            {
                bool Status = (bool)dtAck.Rows[i]["Status"];
                string ID   = dtAck.Rows[i]["ID"].ToString();

                if (Status == false)
                {
                    var nakRow = _dtTestResultAcks.NewRow();
                    nakRow[0]  = ID;
                    nakRow[1]  = false;
                    _dtTestResultAcks.Rows.Add(nakRow);
                }
            }
        }


        /// <summary>
        /// Every row in _dtTestResultAcks has Status false, so the loop stops at row 0 and sends
        /// that record's ID. With an empty table, status stays true and the unsent step completes
        /// at once. The incoming testRecordID is overwritten before use.
        /// </summary>
        private void _SetTestRecordUnsent(string testRecordID)
        {
            bool status = true;

            for(int i = 0; i < _dtTestResultAcks.Rows.Count; i++)
            {
                testRecordID = _dtTestResultAcks.Rows[i]["ID"].ToString();
                status = (bool)_dtTestResultAcks.Rows[i]["Status"];
                if (status == false)
                {
                    break;
                }
            }

            if (status == false)
            {
                TraceLog.LogInfo("TestResultOperation",
                    ">>> SetTestRecordUnsent called for record ID = " + testRecordID);
                _deWebServiceConsumer.SetTestRecordUnsent(testRecordID);
            }
            else
            {
                _ChangeState(Operation.SetTestRecordUnsentCompleted);
            }
        }

        /// <summary>
        /// Deletes the head row, which was just marked unsent, and goes round again while rows
        /// remain. With NAKs B and C the order is: unsent(B), delete B, unsent(C), delete C, then
        /// the end-of-batch check below.
        /// </summary>
        private void _SetTestRecordUnsentCompleted()
        {
            if (_dtTestResultAcks.Rows.Count > 0)
            {
                _dtTestResultAcks.Rows[0].Delete();
                if (_dtTestResultAcks.Rows.Count > 0)
                {
                    _ChangeState(Operation.SetTestRecordUnsent);
                    return;
                }
            }
            // _qtyUnsentAvailable is the count from before this batch. The round restarts with a
            // fresh count and ends when that count is 0.
            if (_fetchMode == FetchMode.AllUnsentTestRecords &&
                _qtyUnsentAvailable > 0)
            {
                _ChangeState(Operation.GetNumUnsent);
                return;
            }
            _Stop();
        }
        #endregion

        #endregion

        #region Private State Processing Methods
        private void _GetXUnsentTestResults()
        {
            // SpecificQty asks for the quantity passed to Start; the other mode asks for the
            // configured batch size, whatever the unsent count is.
            int numToGet = _fetchMode == FetchMode.SpecificQty ? _qtyCurrentFetch : _maxRecordsEachFetch;
            _deWebServiceConsumer.GetXUnsentTestRecords(numToGet);
        }

        private void _GetNumUnsentTestRecords()
        {
            _deWebServiceConsumer.GetNumUnsentTestRecords();
        }

        /// <summary>
        /// Stores the count for the loop check in _SetTestRecordUnsentCompleted; 0 ends the run,
        /// and any other count starts a fetch.
        /// </summary>
        private void _GetNumUnsentTestRecordsCompleted(int count)
        {
            _LogUnsentQuantity(count);

            _qtyUnsentAvailable = count;
            if (count == 0)
            {
                _Stop();
            }
            else
            {
                _ChangeState(Operation.GetXUnsentTestResults);
            }
        }

        /// <summary>
        /// Keeps the raw DataSet, translates it and wraps the result with a fresh GUID and
        /// timestamp. The state becomes WaitingResultsSave before the event fires; in the other
        /// order, the later WaitingResultsSave could overwrite states that a handler reached by
        /// acking inside the event. A null translation ends the run as Error.
        /// </summary>
        private void _GetXUnsentTestRecordsCompleted(DataSet ds)
        {
            _currentTestResultSet = ds;

            Dictionary<string, BaseDO> convertedObjs = _deTranslator.TranslateTestRecords(ds);
            // Starts empty; any IDs added to it before ProcessResultAck is called are acked false.
            List    <string> nakList        = new List<string>();
            if (convertedObjs != null)
            {
                DETestRecordsISMessageDO result = new DETestRecordsISMessageDO
                {
                    Source                  = ISName.ISTATDE,
                    ConvertedTestRecords    = convertedObjs,
                    OriginalDEResultDataSet = ds,
                    NakList                 = nakList,
                    UniqueID                = Guid.NewGuid().ToString(),
                    CreationTime            = DateTime.Now
                };

                _ChangeState(Operation.WaitingResultsSave);
                FireTestResultsReadyEvent(result);
            }
            else
            {
                _ChangeState(Operation.Error,
                    new DEError() { ErrorCode = IStatDeErrorCode.Operation, ErrorText = "_deTranslator.TranslateTestRecords() returns NULL" }
                    );
            }
        }
        #endregion

        #region delegate handling methods
        /// <summary>
        /// Consumer callbacks only turn into state changes; the work happens in _ChangeState.
        /// </summary>
        private void _deWebServiceConsumer_GetNumUnsentTestRecordsCompleted(int count)
        {
            _ChangeState(Operation.GetNumUnsentCompleted, count);
        }

        private void _deWebServiceConsumer_GetXUnsentTestRecordsCompleted(DataSet ds)
        {
            _ChangeState(Operation.GetXUnsentTestResultsCompleted, ds);
        }

        /// <summary>
        /// The returned DataSet is not used; only completion matters.
        /// </summary>
        private void _deWebServiceConsumer_SetTestRecordsAckCompleted(DataSet obj)
        {
            _ChangeState(Operation.SetTestRecordsAckCompleted);
        }

        private void _deWebServiceConsumer_SetTestRecordUnsentCompleted()
        {
            _ChangeState(Operation.SetTestRecordUnsentCompleted);
        }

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

        private void FireTestResultsReadyEvent(DETestRecordsISMessageDO msg)
        {
            if (TestResultsReadyEvent != null)
            {
                TestResultsReadyEvent(msg);
            }
        }
        #endregion

        #region Public Helpers
        /// <summary>
        /// Builds a one-table DataSet with an ID (at most 24 characters) and a Status for each
        /// translated record. Status is true only when the ID is not in NakList and the translated
        /// object is non-null. Example: A ok, B in NakList and C null give A:true, B:false,
        /// C:false. Sending it moves the machine to SetTestRecordsAck.
        /// </summary>
        public void ProcessResultAck(DETestRecordsISMessageDO resultRecs)
        {
            DataTable recordAckTable = new DataTable("TestRecordAck");
            DataColumn colID = new DataColumn("ID", typeof(string));
            colID.MaxLength = 24;
            DataColumn colStatus = new DataColumn("Status", typeof(bool));
            recordAckTable.Columns.AddRange(new DataColumn[] { colID, colStatus });
            DataSet ds = new DataSet("TestRecordAck DataSet");

            foreach(KeyValuePair<string, BaseDO> kvp in resultRecs.ConvertedTestRecords)
            {
                bool ackStatus = true;

                bool nakStatus = true;
                string id   = kvp.Key;
                if(resultRecs.NakList.Contains(id))
                {
                    ackStatus = false;
                    TraceLog.LogInfo("TestResultOperation",
                        ">>>>> Test Result NAK to DE for ID = " + id);
                }
                if(kvp.Value == null)
                {
                    nakStatus = false;
                }
                DataRow dr = recordAckTable.NewRow();
                dr[0] = id;
                dr[1] = ackStatus && nakStatus;
                recordAckTable.Rows.Add(dr);
            }
            ds.Tables.Add(recordAckTable);
            _ChangeState(Operation.SetTestRecordsAck, ds);
        }

        #endregion

        #region Private Helpers
        /// <summary>
        /// Logs every non-zero count, but a zero count only when the counter is a multiple of 60.
        /// Starting from 60, call 1 logs (counter 60), zero-count calls 2 to 60 stay silent, and
        /// call 61 logs (counter 120). The counter wraps back to 60 instead of overflowing.
        /// </summary>
        private void _LogUnsentQuantity(int count)
        {
            bool log = (_lastLogCount % LOG_COUNT_MODULUS == 0) || (count > 0);
            _lastLogCount = (_lastLogCount >= Int32.MaxValue) ? LOG_COUNT_MODULUS :
                            _lastLogCount + 1;
            if (log)
            {
                TraceLog.LogInfo("TestResultOperation",
                    string.Format(">>>> DE service call:GetNumUnsentTestRecords returned {0} test records.", count.ToString()));
            }

        }
        #endregion
    }
}
