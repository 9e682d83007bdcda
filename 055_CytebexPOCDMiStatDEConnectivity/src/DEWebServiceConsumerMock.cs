/*
 * Stands in for the DE web service consumer by answering each interface call locally and raising
 * the matching completed event synchronously, before the call returns. Initialize must run first:
 * it picks the XML playback file under a fixed folder and sets the unsent-record counter that
 * drives the rest. Each GetXUnsentTestRecords call loads the whole file and lowers the counter by
 * the requested amount. GetNumUnsentTestRecords reports the counter, and SetTestRecordsAck
 * publishes a DERecordsAcked communicator event once the counter is zero or below. In endless mode
 * the counter is refilled so playback keeps cycling.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Cytebex.POC.Common.ClientComm;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.iStatDEConnectivity.localhost;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.iStatDEConnectivity
{
    /// <summary>
    ///     Mock DE web service consumer.
    /// </summary>
    public class DEWebServiceConsumerMock : IDEWebServiceConsumer
    {
        /// <summary>
        /// Default backlog, used when Initialize gets no record count; endless mode also refills
        /// the counter to this value.
        /// </summary>
        private const int TEST_RECORD_UNSENT_COUNT = 75;
        /// <summary>
        /// Simulated unsent-record backlog. GetXUnsentTestRecords lowers it by the requested
        /// amount, so it can go negative until a count query clamps it to 0.
        /// </summary>
        private int _testRecordUnsentCount;
        /// <summary>
        /// Full path of the playback XML, set by Initialize. The file is read again on every data
        /// request, so it can be replaced between calls.
        /// </summary>
        private string _simFilePath;
        private string _dataPlayType;

        #region IDeWebServiceConsumer Members

        public event Action<string> GetDEVersionCompleted;
        public event Action<string> UninitializeCompleted;
        public event Action<DEPatientUploadSettings> GetDEPatientUploadSettings;
        public event Action<int> GetNumAllTestRecordsCompleted;
        public event Action<int> GetNumUnsentTestRecordsCompleted;
        public event Action<DataSet> GetXUnsentTestRecordsCompleted;
        public event Action<int> GetNumPendingTestRecordsCompleted;
        public event Action SetPendingTestRecordsUnsentCompleted;
        public event Action<DataSet> SetTestRecordsAckCompleted;
        public event Action SetTestRecordUnsentCompleted;
        public event Action<DataSet> GetOperatorsCompleted;
        public event Action<DataSet> GetLocationsInstrumentsCompleted;
        public event Action<DEError> Error;
        public event Action SetOperatorsCompleted;
        public event Action SetPatientsAllCompleted;
        public event Action SetLocationsInstrumentsCompleted;

        public event Action<ConnectivityErrorInfo> WorkerThreadExceptionEvent;

        public event Action<Exception> OperationExceptionEvent;

        public string DataPlayType
        {
            get { return _dataPlayType; }

            set { _dataPlayType = value; }
        }

        public void Initialize(string iStatDEWebServiceURL, string recCount = null)
        {
            const string modeMsg = "DE PLAYBACK MODE ENABLED !!!!";

            TraceLog.LogInfo("DE Mock", "*************** " + modeMsg + " *******************************");

            // This special URL turns on endless mode and then plays the AllData file. For example,
            // Initialize("SimulateEndlessDeData") reads C:\SimFiles\AllData.xml with a backlog of
            // 75.
            if (iStatDEWebServiceURL == "SimulateEndlessDeData")
            {
                _endlessLoop = true;
                iStatDEWebServiceURL = "AllData";
            }

            string iStatDataArchiveFolder = @"C:\SimFiles";
            {
                // A null count keeps the default of 75. Otherwise the string must parse as an
                // integer, or Convert.ToInt32 throws a FormatException; for example, "30" gives a
                // backlog of 30.
                _testRecordUnsentCount = recCount == null
                                         ? TEST_RECORD_UNSENT_COUNT
                                         : System.Convert.ToInt32(recCount);

                // The URL argument serves only as the file's base name, so "Run1" maps to
                // C:\SimFiles\Run1.xml.
                _simFilePath = Path.Combine(iStatDataArchiveFolder, iStatDEWebServiceURL + ".xml");
                TraceLog.LogInfo(ObjectName.DECategory,
                                 "DE Web Consumer Client Simulator Active: Data Play Set = " +
                                 _simFilePath);
            }
        }

        /// <summary>
        /// Only raises the Disconnected notification; the counter, file path and endless flag stay
        /// as they were.
        /// </summary>
        public void UnInitialize()
        {
            Disconnect();
        }

        /// <summary>
        /// Mimics the service handshake: subscribers first receive version "1.0", then the
        /// pending-reset completion, in that order.
        /// </summary>
        public void Connect()
        {
            TraceLog.LogInfo("DEWebServiceConsumerMock", "Connect called.");

            //raise the DE version event
            if (GetDEVersionCompleted != null)
            {
                GetDEVersionCompleted("1.0");
            }

            SetPendingTestRecordsUnsent();
        }

        public void Disconnect()
        {
            TraceLog.LogInfo("DEWebServiceConsumerMock", "Disconnect called.");

            if (UninitializeCompleted != null)
            {
                UninitializeCompleted("Disconnected");
            }
        }

        public void HandleOperationException(Exception exception, Operation operation)
        {
            if (OperationExceptionEvent != null)
            {
                OperationExceptionEvent(exception);
            }
        }

        /// <summary>
        /// Reports the current unsent counter as the total, not the number of rows in the playback
        /// file.
        /// </summary>
        public void GetNumAllTestRecords()
        {
            if (GetNumAllTestRecordsCompleted != null)
            {
                GetNumAllTestRecordsCompleted(_testRecordUnsentCount);
            }
        }


        /// <summary>
        /// Counting variant that clamps, reports, and then in endless mode refills straight after
        /// reporting 0. For example, a counter of -25 is reported as 0 and becomes 75 at once, with
        /// no extra zero report before the refill.
        /// </summary>
        public void GetNumUnsentTestRecordsOriginal()
        {
            if (_testRecordUnsentCount < 0)
            {
                _testRecordUnsentCount = 0;
            }

            if (GetNumUnsentTestRecordsCompleted != null)
            {
                GetNumUnsentTestRecordsCompleted(_testRecordUnsentCount);
            }

            if (_endlessLoop && _testRecordUnsentCount == 0)
            {
                _testRecordUnsentCount = TEST_RECORD_UNSENT_COUNT;
            }
        }

        /// <summary>
        /// Set only by Initialize for the SimulateEndlessDeData URL; it allows the counter to be
        /// refilled.
        /// </summary>
        private bool _endlessLoop;
        /// <summary>
        /// Records that the previous count query saw a counter of zero or below; only then may the
        /// next query refill it.
        /// </summary>
        private bool _hitMinus25;

        /// <summary>
        /// In endless mode the refill happens one call after the count has reached zero or below. That call
        /// reports the clamped 0, and the next call resets the count to the default backlog. The
        /// clamp below keeps reported counts from going negative.
        /// </summary>
        public void GetNumUnsentTestRecords()
        {
            // Trace with a backlog of 75 and batches of 50: a GetX call leaves 25, which is
            // reported. The next GetX leaves -25, so this query sets the flag, clamps and reports
            // 0. The query after that sees the flag and a zero count, so it refills to 75 and
            // clears the flag. If another GetX ran in between and left -50, the refill waits one
            // more query.
            if (_endlessLoop)
            {
                bool hitMinus25 = _hitMinus25;
                bool countIsZero = (_testRecordUnsentCount == 0);
                if (hitMinus25)
                {
                    if (countIsZero)
                    {
                        _testRecordUnsentCount = TEST_RECORD_UNSENT_COUNT;
                    }
                }

                // Set before the clamp so the raw value can be seen. Once clamped to 0, the next
                // call sees zero and refills the count.
                _hitMinus25 = (_testRecordUnsentCount <= 0);
            }

            // Also applies outside endless mode, where the counter stays at 0 once the backlog is
            // used up.
            if (_testRecordUnsentCount < 0)
            {
                _testRecordUnsentCount = 0;
            }

            if (GetNumUnsentTestRecordsCompleted != null)
            {
                GetNumUnsentTestRecordsCompleted(_testRecordUnsentCount);
            }
        }


        /// <summary>
        /// The requested number only lowers the counter. The DataSet passed to subscribers is
        /// always the whole playback file, however many records were asked for.
        /// </summary>
        public void GetXUnsentTestRecords(int aiNumTestRecords)
        {
            {
                // A missing file throws before the counter changes, so a failed request uses up
                // none of the backlog.
                if (!File.Exists(_simFilePath))
                {
                    TraceLog.LogInfo("Playback", "=================================================");
                    TraceLog.LogInfo("DEWebServiceConsumerMock", "Missing: " + _simFilePath);
                    TraceLog.LogInfo("Playback", "=================================================");
                    throw new Exception("Missing SimulationFile");
                }

                DataSet dataArchive = new DataSet("TestRecords");
                // ReadXml loads the file's schema and rows into a new DataSet on every call.
                dataArchive.ReadXml(_simFilePath);
                {
                    // Subtracted with no floor; for example, 75 minus 100 gives -25, which
                    // GetNumUnsentTestRecords later clamps to 0.
                    _testRecordUnsentCount -= aiNumTestRecords;
                    if (GetXUnsentTestRecordsCompleted != null)
                    {
                        GetXUnsentTestRecordsCompleted(dataArchive);
                    }
                }
            }
        }

        public void GetNumPendingTestRecords()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Holds no pending state to reset; it only signals completion.
        /// </summary>
        public void SetPendingTestRecordsUnsent()
        {
            if (SetPendingTestRecordsUnsentCompleted != null)
            {
                SetPendingTestRecordsUnsentCompleted();
            }
        }

        public void SetTestRecordsAck(DataSet atTestRecordsAck)
        {
            {
                // Once the backlog is used up (counter 0 or below), each ack first publishes
                // DERecordsAckedEvent through a new CommunicatorEventReceiver using the
                // communicator config files. The completed event fires after that.
                if (_testRecordUnsentCount <= 0)
                {
                    var publisherCommunicator = new CommunicatorEventReceiver();
                    publisherCommunicator.PublishEvent(new DERecordsAckedEvent(),
                                                       CommunicatorConfigFiles.Event,
                                                       CommunicatorConfigFiles.Command,
                                                       CommunicatorConfigFiles.Config);

                    TraceLog.LogInfo("DEWebServiceConsumerMock",
                                     "Published communicator event: DERecordsAcked");
                }

                //fire completed event
                if (SetTestRecordsAckCompleted != null)
                {
                    // Passes the incoming DataSet back unchanged as the ack result.
                    SetTestRecordsAckCompleted(atTestRecordsAck);
                }
            }
        }

        public void SetTestRecordUnsent(String testRecordID)
        {
            // raise the event
            if (SetTestRecordUnsentCompleted != null)
            {
                SetTestRecordUnsentCompleted();
            }
        }

        public void GetLocationsInstruments()
        {
            throw new NotImplementedException();
        }

        public void SetLocationsInstruments(DataSet atLocationInstrumentData)
        {
            //fire completed event
            if (SetLocationsInstrumentsCompleted != null)
            {
                SetLocationsInstrumentsCompleted();
            }
        }

        public void GetOperators()
        {
            throw new NotImplementedException();
        }

        public void SetOperators(DataSet atOperatorData)
        {
            //fire completed event
            if (SetOperatorsCompleted != null)
            {
                SetOperatorsCompleted();
            }
        }

        public void SetPatients(PatientList patientList)
        {
            //fire completed event
            if (SetPatientsAllCompleted != null)
            {
                SetPatientsAllCompleted();
            }
        }

        /// <summary>
        /// Constant 10, which Initialize does not change.
        /// </summary>
        public int PatientListInterval
        {
            get { return 10; }
        }

        #endregion

        /// <summary>
        ///     Gets the de test record data set.
        /// </summary>
        /// <returns></returns>
        public DataSet GetDETestRecordDataset()
        {
            // Reads the playback file directly, without raising events or touching the counter.
            // Initialize must set the path first; otherwise File.Exists gets null, returns false,
            // and this throws.
            if (!File.Exists(_simFilePath))
            {
                throw new Exception("Missing SimulationFile");
            }

            DataSet dataArchive = new DataSet("TestRecords");
            dataArchive.ReadXml(_simFilePath);

            return dataArchive;
        }

        /// <summary>
        ///     Creates the de test record is message do.
        /// </summary>
        /// <returns></returns>
        public DETestRecordsISMessageDO CreateDETestRecordsISMessageDO()
        {
            // get datatset with DERecord tables
            DataSet dataArchive = GetDETestRecordDataset();

            var _deTranslator = new DETranslator();
            _deTranslator.TranslateTestRecords(dataArchive);

            // The message carries the records as DETranslator returns them, together with an empty
            // NAK list.
            DETestRecordsISMessageDO messageDO = new DETestRecordsISMessageDO
            {
                ConvertedTestRecords = _deTranslator.TranslateTestRecords(dataArchive),
                NakList = new List<String>()
            };

            return messageDO;
        }

        /// <summary>
        ///     Gets the de qc record DO.
        /// </summary>
        /// <param name="testType">Type of the test.</param>
        /// <returns></returns>
        public QCRecordDO GetDEQCRecordDO(Convert.iSTATTestType testType)
        {
            // get datatset with DERecord tables
            DataSet dataArchive = GetDETestRecordDataset();

            var _deTranslator = new DETranslator();
            Dictionary<string, BaseDO> baseDOs = _deTranslator.TranslateTestRecords(dataArchive);

            QCRecordDO qcRecord = null;

            // Returns the first QCRecordDO that the dictionary enumeration yields, or null when
            // the file translates to no QC record.
            foreach (KeyValuePair<string, BaseDO> keyValuePair in baseDOs)
            {
                BaseDO tempDO = keyValuePair.Value;
                if (tempDO is QCRecordDO)
                {
                    qcRecord = tempDO as QCRecordDO;
                    break;
                }
            }

            return qcRecord;
        }

        /// <summary>
        /// Gets the DE version.
        /// </summary>
        /// <value>
        /// The de version.
        /// </value>
        public string DeVersion
        {
            // Fixed string, separate from the "1.0" that Connect raises through
            // GetDEVersionCompleted.
            get { return "2.6"; }
        }
    }
}
