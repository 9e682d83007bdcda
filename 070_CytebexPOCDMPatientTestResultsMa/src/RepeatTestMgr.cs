/*
 * Holds patient test results back while repeats of the same test may still arrive, and lets them
 * go once a wait in minutes, set per cartridge type and optionally per location, has passed. One
 * shared instance from GetInstance works on a static dictionary of held tests keyed by record ID
 * and a static cache of hold intervals, and the repeat-test entry points touch these only inside
 * one static lock. Initialize rebuilds the held set from records already flagged as repeats,
 * ProcessIncomingTest decides whether a new result starts or joins a hold, and ProcessOnHoldTests
 * releases expired originals with their repeats, clears their database flags and returns the
 * released original IDs. Grace-period calls are passed to a new GracePeriodMgr each time.
 */
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using System;
using System.Collections.Generic;
using System.Data.Objects;

namespace Cytebex.POC.DM.PatientTestResultsManagement
{

    public class RepeatTestMgr : IRepeatTestMgr
    {

        /// <summary>
        /// Creates the shared instance on the first call and returns that same object on later
        /// calls; the constructor reads the repeat keyword from system configuration at that
        /// moment, so a later change to that setting is not seen by this instance.
        /// </summary>
        public static RepeatTestMgr GetInstance()
        {
            if (_RepeatTestMgr == null)
            {
                _RepeatTestMgr = new RepeatTestMgr();
            }
            return _RepeatTestMgr;
        }

        /// <summary>
        /// Rebuilds the in-memory held set from the database, so tests flagged as repeats before a
        /// restart keep being watched and are later released by ProcessOnHoldTests.
        /// </summary>
        public void Initialize()
        {
            int threadId;

            // Setup thread blocking.  Only executes if the System has RepeatTest enabled, otherwise
            // this function would not be called since RepeatTestMgr Class is not instantiated to start with.
            lock (lockObj)
            {
                threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
                try
                {
                    // _IsRepeatTestOn returns true, so this body runs on every call.
                    if (_IsRepeatTestOn())
                    {
                        // Fetch any unreleased repeat tests.
                        string tracelogText = "REPEATTEST: THREAD (" + threadId + ") :Entering RepeatTestMgr.Initialize at " + DateTime.Now.ToLongTimeString();
                        TraceLog.LogInfo("RepeatTestMgr", tracelogText);

                        _ProcessUnReleasedTests();

                        tracelogText = "REPEATTEST: THREAD (" + threadId + ") :Exited RepeatTestMgr.Initialize at " + DateTime.Now.ToLongTimeString();
                        TraceLog.LogInfo("RepeatTestMgr", tracelogText);
                    }
                }
                catch (Exception ex)
                {
                    string tracelogText = "REPEATTEST: THREAD (" + threadId + ") :CRASH during RepeatTestMgr.Initialize at " + DateTime.Now.ToLongTimeString();
                    TraceLog.LogInfo("RepeatTestMgr", tracelogText);
                    TraceLog.LogException("RepeatTestMgr", ex);
                }
            }
        }

        /// <summary>
        /// Replaces the cached interval table under the lock, so later hold and release decisions
        /// use the current database rows; if the load fails partway, the partial or empty table is
        /// installed, and an empty table makes every interval 0, so no test is held.
        /// </summary>
        public void LoadRepeatIntervals()
        {
            lock (lockObj)
            {
                _repeatIntervalsBuffer = _LoadRepeatIntervals();
            }
        }

        /// <summary>
        /// Returns true only when this call put the test on hold. It returns false for a null
        /// record, a record without a test type, training tests, records lacking the data
        /// _GetTestInfo needs, a cartridge and location whose interval is 0, a test already held,
        /// or any exception.
        /// </summary>
        public bool ProcessIncomingTest(TestRecordDO rec)
        {
            bool result = false;

            // Setup thread blocking.  Only executes if the System has RepeatTest enabled, otherwise
            // this function would not be called since RepeatTestMgr Class is not instantiated to start with.
            lock (lockObj)
            {
                int threadId = 0;
                threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
                try
                {
                    // Training tests never take part in repeat holding.
                    if (_IsRepeatTestOn() && rec != null && rec.TestType != null && rec.TestType.Name != "TRAINING")
                    {
                        String tracelogText = "REPEATTEST: THREAD (" + threadId + ") :Entering RepeatTestMgr.ProcessIncomingTest (" + rec.ID + ", " + rec.RecordKey + ") at " + DateTime.Now.ToLongTimeString();
                        TraceLog.LogInfo("RepeatTestMgr", tracelogText);

                        PatientTestInfo patientTest = _GetTestInfo(rec);

                        // A positive interval for this cartridge and location is what turns
                        // holding on; an interval of 0 sends the test through untouched.
                        if (patientTest != null && _IsRepeatTestEnabled(patientTest.CartridgeTypePKID, patientTest.LocationPKID))
                        {
                            result = _AddNewTest(patientTest);
                        }
                        tracelogText = "REPEATTEST: THREAD (" + threadId + ") :Exited from RepeatTestMgr.ProcessIncomingTest (" + rec.ID + ", " + rec.RecordKey + ") at " + DateTime.Now.ToLongTimeString();
                        TraceLog.LogInfo("RepeatTestMgr", tracelogText);
                    }
                }
                catch (Exception ex)
                {
                    String tracelogText = "REPEATTEST: THREAD (" + threadId + ") :CRASH during RepeatTestMgr.ProcessIncomingTest at " + DateTime.Now.ToLongTimeString();
                    TraceLog.LogInfo("RepeatTestMgr", tracelogText);
                    TraceLog.LogException("RepeatTestMgr", ex);
                }
                return result;
            }
        }

        /// <summary>
        /// Called on a schedule to release held tests; the returned list holds only IDs of original
        /// tests, never of the repeats released with them.
        /// </summary>
        public List<Int64> ProcessOnHoldTests()
        {
            bool _isDebugMode = false;

            if (_isDebugMode)
                _TraceLogConfigValues();

            List<long> removedTestIDs = new List<long>();

            // Setup thread blocking.  Only executes if the System has RepeatTest enabled, otherwise
            // this function would not be called since RepeatTestMgr Class is not instantiated to start with.
            lock (lockObj)
            {
                int threadId = 0;
                threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;

                try
                {
                    // With _IsRepeatTestOn returning true this runs on every call, even when
                    // nothing is held.
                    if (_IsRepeatTestOn() || _onHoldTests.Count() > 0)
                    {
                        string tracelogText = "REPEATTEST: THREAD (" + threadId + ") :Entering _ProcessRepeatTests at " + DateTime.Now.ToLongTimeString();
                        TraceLog.LogInfo("RepeatTestMgr", tracelogText);

                        // Removed old tests and any original for which we have more recent repeats
                        removedTestIDs = _RemoveOldTests();

                        tracelogText = "REPEATTEST: THREAD (" + threadId + ") :Exiting _ProcessRepeatTests at " + DateTime.Now.ToLongTimeString();
                        TraceLog.LogInfo("RepeatTestMgr", tracelogText);
                    }
                }
                catch (Exception ex)
                {
                    String tracelogText = "REPEATTEST: THREAD (" + threadId + ") :CRASH during RepeatTestMgr.ProcessOnHoldTests() at " + DateTime.Now.ToLongTimeString();
                    TraceLog.LogInfo("RepeatTestMgr", tracelogText);
                    TraceLog.LogException("RepeatTestMgr", ex);
                }

                // IDs removed before any failure are still returned, since _RemoveOldTests reports
                // what it has already taken out of _onHoldTests.
                return removedTestIDs;
            }
        }

        /// <summary>
        /// Each grace-period method below builds a fresh GracePeriodMgr, so any state between calls
        /// lives in that class or the database, not here; none of them takes lockObj.
        /// </summary>
        public void InitializeGracePeriod() 
        {

            if (_IsGracePeriodEnabled())
            {
                GracePeriodMgr gracePeriodMgr = new GracePeriodMgr();
                gracePeriodMgr.Initialize();
            }
        }

        /// <summary>
        /// Maps the configured grace period to a wait mode returned as an int: a negative period
        /// gives NEVER, 0 gives NO_WAIT, and a positive one, such as 5, gives WAIT.
        /// </summary>
        public int GetGracePeriodWaitMode()
        {
            if (_IsGracePeriodEnabled())
            {
                GracePeriodMgr gracePeriodMgr = new GracePeriodMgr();
                if (gracePeriodMgr.GracePeriod < 0)
                {
                    return (int)GracePeriodWaitMode.NEVER;
                }
                else if (gracePeriodMgr.GracePeriod == 0)
                {
                    return (int)GracePeriodWaitMode.NO_WAIT;
                }
                else
                    return (int)GracePeriodWaitMode.WAIT;

            }
            // Reached only when the grace period is disabled; _IsGracePeriodEnabled returns true,
            // so the branch above is always taken.
            return (int)GracePeriodWaitMode.NO_WAIT;
        }

        /// <summary>
        /// Returns the grace period loaded by GracePeriodMgr, or 0 when grace periods are disabled.
        /// </summary>
        public int LoadGracePeriod()
        {

            if (_IsGracePeriodEnabled())
            {
                GracePeriodMgr gracePeriodMgr = new GracePeriodMgr();
                return gracePeriodMgr.LoadGracePeriod();
            }
            return 0;
        }

        /// <summary>
        /// True when GracePeriodMgr queued the record; false when grace periods are disabled or the
        /// manager declines it.
        /// </summary>
        public bool AddToGracePeriodQueue(TestRecordDO rec)
        {
            if (_IsGracePeriodEnabled())
            {
                GracePeriodMgr gracePeriodMgr = new GracePeriodMgr();
                return gracePeriodMgr.ProcessIncomingTest(rec);
            }
            return false;
        }

        /// <summary>
        /// Returns the IDs GracePeriodMgr releases from its queue, or an empty list when grace
        /// periods are disabled.
        /// </summary>
        public List<Int64> ProcessGracePeriodQueuedTests()
        {
            if (_IsGracePeriodEnabled())
            {
                GracePeriodMgr gracePeriodMgr = new GracePeriodMgr();
                return gracePeriodMgr.ProcessQueuedTests();
            }
            return new List<Int64>();
        }

        /// <summary>
        /// Removes a record from the grace-period queue, for example once it has been sent.
        /// </summary>
        public void RemoveTestFromGracePeriodQueue(Int64 recordID)
        {

            if (_IsGracePeriodEnabled())
            {
                GracePeriodMgr gracePeriodMgr = new GracePeriodMgr();
                gracePeriodMgr.RemoveTestFromQueue(recordID);
            }
        }

        /// <summary>
        /// True only when AutoReleaseDefaultRecord parses to 2 or more; a value of 1, a missing row
        /// or non-numeric text all give false.
        /// </summary>
        public bool IsConfiguredToSendLast()
        {
            return (this._TimeoutValue("AutoReleaseDefaultRecord") > 1);
        }

        #region constructors and private methods

        /// <summary>
        /// Private so that instances come only through GetInstance; the keyword falls back to
        /// "Repeat" when the configuration row is missing or blank.
        /// </summary>
        private RepeatTestMgr() 
        {
            this._RepeatTestKeyWord = this._SysConfigValue("RepeatTestKeyword");
            if (string.IsNullOrEmpty(this._RepeatTestKeyWord)) 
            {
                this._RepeatTestKeyWord = "Repeat";
            }

            this._testRecordMgr = new PatientTestRecordMgr();
        }

        /// <summary>
        /// Returns true, so every grace-period wrapper always delegates to GracePeriodMgr.
        /// </summary>
        private bool _IsGracePeriodEnabled()
        {
            return true;
        }

        /// <summary>
        /// Snapshot of the fields of a test record needed for hold decisions. OriginalTestPKID is 0
        /// for an original and holds the original's record ID for a repeat; HoldingStatus mirrors
        /// the record's Repeat flag in the database.
        /// </summary>
        private class PatientTestInfo
        {
            public Int64 TestPKID { get; set; }
            public String PatientID { get; set; }
            public String TestPanelIdentifier { get; set; }
            public DateTime TestTime { get; set; }
            public Int64 CartridgeTypePKID { get; set; }
            public Int64 LocationPKID { get; set; }
            public Int64 OriginalTestPKID { get; set; }
            public bool IsMarkedAsToRepeat { get; set; }
            public bool HoldingStatus { get; set; }
        }

        /// <summary>
        /// Hold intervals in minutes for one cartridge type: DefaultInterval applies unless
        /// IntervalsByLocation has an entry for the test's location ID.
        /// </summary>
        private class IntervalInfo
        {
            public Int64 CartridgeTypePKID { get; set; }
            public int DefaultInterval { get; set; }
            public Dictionary<Int64, int> IntervalsByLocation { get; set; }
        }

        /// <summary>
        /// Writes the Repeat flag of records as tests start and stop being held.
        /// </summary>
        private PatientTestRecordMgr _testRecordMgr;

        /// <summary>
        /// Annotation text that, when sent by the device, marks a test to be held for a repeat; the
        /// match is exact and case-sensitive.
        /// </summary>
        private string _RepeatTestKeyWord;

        /// <summary>
        /// Static so that every caller, whatever the instance, serialises on the same object.
        /// </summary>
        private static object lockObj = new object();

        private static RepeatTestMgr _RepeatTestMgr = null;

        /// <summary>
        /// Tests currently held, keyed by record ID; originals and their repeats sit side by side,
        /// linked through OriginalTestPKID.
        /// </summary>
        private static Dictionary<long, PatientTestInfo> _onHoldTests = new Dictionary<long, PatientTestInfo>();

        // this is an internal list, since the cartridge types and location rarely changes, it will be loaded only
        // when the system is initialized.
        private static Dictionary<long, IntervalInfo> _repeatIntervalsBuffer = null;

        // note that one could just access the collection property, and if not in memory then it will load it from the database, we just
        // want to make sure there are no changes in the database since we are trying to do a repeat test.
        private Dictionary<long, IntervalInfo> _RepeatIntervals
        {
            get
            {
                // Loaded on first use only; after that the table changes only when
                // LoadRepeatIntervals replaces it.
                if (_repeatIntervalsBuffer == null)
                {
                    _repeatIntervalsBuffer = _LoadRepeatIntervals();
                }
                return _repeatIntervalsBuffer;
            }
        }

        /// <summary>
        /// _LoadRepeatIntervals fetches the repeat intervals from repeatevaluatorbylocation table
        /// </summary>
        /// <returns>Dictionary of CartridgeTypePKID keys and IntervalInfo values</returns>
        private static Dictionary<long, IntervalInfo> _LoadRepeatIntervals()
        {
            // Builds one IntervalInfo per cartridge type. A null RepeatHoldMint gives a default of
            // 0. Location overrides come from the RepeatHoldType text, and text that does not
            // parse gives 0 because TryParse sets its output to 0 on failure: "15" gives 15, "abc"
            // gives 0. An override of 0 stops holding at that location even when the default is
            // positive, because _RepeatInterval prefers the override. On an exception the entries
            // added so far are returned.
            Dictionary<long, IntervalInfo> result = new Dictionary<long, IntervalInfo>();

            // Add repeat time for each cartridge type
            int threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            try
            {

                String tracelogText = "REPEATTEST: THREAD (" + threadId + ") :Entering RepeatTestMgr.LoadRepeatIntervals at " + DateTime.Now.ToLongTimeString();
                TraceLog.LogInfo("RepeatTestMgr", tracelogText);

                DataAccessor da = new DataAccessor();

                IQueryable<CartridgeTypeDO> allCartridgeTypes = da.LoadQuery<CartridgeTypeDO>(MergeOption.OverwriteChanges);
                if (allCartridgeTypes != null && allCartridgeTypes.Count() > 0)
                {
                    foreach (CartridgeTypeDO type in allCartridgeTypes)
                    {
                        // When cartridge IDs repeat, only the first row is kept.
                        if (!(result.ContainsKey(type.ID)))
                        {
                            int defaultInt = 0;
                            if (type.RepeatHoldMint != null)
                            {
                                defaultInt = type.RepeatHoldMint.Value;
                            }

                            IntervalInfo info = new IntervalInfo
                            {
                                CartridgeTypePKID = type.ID,
                                DefaultInterval = defaultInt,
                                IntervalsByLocation = new Dictionary<Int64, int>()
                            };

                            // Get all the overridded intervals by location for this cartridge type
                            IQueryable<RepeatEvaluatorByLocationDO> allRepeatEvaluatorsByLocation = da.LoadQuery<RepeatEvaluatorByLocationDO>(MergeOption.OverwriteChanges);
                            // The evaluator rows are loaded again for each cartridge type and
                            // filtered to that type's ID.
                            var repeatRecordsForCurrentCartridge = from c in allRepeatEvaluatorsByLocation
                                                                   where c.CartridgeType.ID == type.ID
                                                                   select c;
                            if (repeatRecordsForCurrentCartridge != null && repeatRecordsForCurrentCartridge.Count() > 0)
                            {
                                foreach (RepeatEvaluatorByLocationDO repeatRecord in repeatRecordsForCurrentCartridge)
                                {
                                    int interval = 0;
                                    if ((!string.IsNullOrEmpty(repeatRecord.RepeatHoldType)))
                                    {
                                        int.TryParse(repeatRecord.RepeatHoldType, out interval);
                                    }
                                    // A second row for the same location and cartridge replaces
                                    // the earlier one.
                                    info.IntervalsByLocation[repeatRecord.Location.ID] = interval;
                                }
                            }
                            result.Add(type.ID, info);
                        }
                    }
                }

                tracelogText = "REPEATTEST: THREAD (" + threadId + ") :Exited RepeatTestMgr.LoadRepeatIntervals at " + DateTime.Now.ToLongTimeString();
                TraceLog.LogInfo("RepeatTestMgr", tracelogText);
            }
            catch (Exception ex)
            {
                String tracelogText = "REPEATTEST: THREAD (" + threadId + ") :CRASH during RepeatTestMgr.LoadRepeatIntervals at " + DateTime.Now.ToLongTimeString();
                TraceLog.LogInfo("RepeatTestMgr", tracelogText);
                TraceLog.LogException("RepeatTestMgr", ex);
            }

            return result;
        }
        
        /// <summary>
        /// This function fetches any PATIENT test records that are currently marked as repeat.
        /// This is to recover any missed repeats due to application crash, restart, or severing of
        /// network connection.
        /// </summary>
        private void _ProcessUnReleasedTests()
        {
            // Ordered by measurement end time, oldest first, so an original is added before its
            // later repeats and _FindOriginalTest can link each repeat to it while the held set is
            // rebuilt.
            DataAccessor da = new DataAccessor();
            var testRecords = da.LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges).
                                Where(c => c.TestType.Name == "PATIENT" && c.Repeat == true).
                                OrderBy(c => c.MeasureEndTime);

            if (testRecords != null && testRecords.Count() > 0)
            {
                foreach (TestRecordDO dto in testRecords)
                {
                    if (dto != null && dto.TestType != null && dto.TestType.Name != "TRAINING")
                    {
                        PatientTestInfo patientTest = _GetTestInfo(dto);

                        if (patientTest != null && _IsRepeatTestEnabled(patientTest.CartridgeTypePKID, patientTest.LocationPKID))
                        {
                            _AddNewTest(patientTest);
                        }
                        // A test no longer to be held (its interval has passed or holding is off)
                        // is queued anyway, so the next check releases and sends it.
                        if (patientTest != null && !_onHoldTests.ContainsKey(patientTest.TestPKID))
                        {
                            _onHoldTests.Add(patientTest.TestPKID, patientTest);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when the test was not held before and _CheckForHold chose to hold it;
        /// a test already held returns false and its stored entry is left as it was.
        /// </summary>
        private bool _AddNewTest(PatientTestInfo patientTest)
        {
            bool result = false;

            int threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            String tracelogText = "REPEATTEST: THREAD (" + threadId + ") :There are " + _onHoldTests.Count() + " tests on hold BEFORE processing Incomming test.";
            TraceLog.LogInfo("RepeatTestMgr", tracelogText);
            //Check to see if the incoming test is already on hold, 
            //if not then check to see if the incoming test should be on hold.
            //If so then add to the list of tests to be monitored.
            if (!(_onHoldTests.ContainsKey(patientTest.TestPKID)))
            {
                result = _CheckForHold(patientTest);

                // Determine if we have to start or stop holding, update the database accordingly, if any
                if (result)
                {
                    bool updateNeeded;
                    // Records reloaded at startup already carry Repeat = true, so no database
                    // write is made for them; only a new hold sets the flag.
                    if (patientTest.HoldingStatus != true)
                    {
                        patientTest.HoldingStatus = true;
                        updateNeeded = true;
                    }
                    else
                        updateNeeded = false;

                    if (updateNeeded)
                    {
                        if (_testRecordMgr != null)
                        {
                            _testRecordMgr.UpdateRepeatIndicator(patientTest.TestPKID, patientTest.HoldingStatus);
                        }
                    }
                    _onHoldTests.Add(patientTest.TestPKID, patientTest);
                }
                tracelogText = "REPEATTEST: THREAD (" + threadId + ") :There are " + _onHoldTests.Count() + " tests on hold AFTER processing Incomming test.";
                TraceLog.LogInfo("RepeatTestMgr", tracelogText);
            }

            return result;
        }

        /// <summary>
        /// For each cartridge type, originals at each location that has its own interval are
        /// released against that interval, then originals at every other location are released
        /// against the default. Example: interval 30, time 10:00, so cutoff 09:30; an original
        /// measured at 09:20 leaves with all its repeats. Each release removes entries from
        /// _onHoldTests and clears database flags.
        /// </summary>
        private List<Int64> _RemoveOldTests()
        {
            List<Int64> result = new List<Int64>();
            int threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            string tracelogText = "REPEATTEST: THREAD (" + threadId + ") :There are " + _onHoldTests.Count() + " tests on hold BEFORE processing tests on hold.";
            TraceLog.LogInfo("RepeatTestMgr", tracelogText);

            DateTime currentTime = DateTime.Now;

            try
            {
            if (_onHoldTests.Count() > 0)
            {
                //get repeat intervals per location per cartridge type
                foreach (var cartridgeType in _RepeatIntervals)
                {
                    int defaultInterval = 0;
                    // Replaced in each loop below with a cutoff taken from the current time minus
                    // that interval.
                    DateTime staleTime = currentTime;
                    List<Int64> excludedLocationList = new List<Int64>();

                    if (cartridgeType.Value.IntervalsByLocation.Count() > 0)
                    {
                        foreach (var location in cartridgeType.Value.IntervalsByLocation)
                        {
                            defaultInterval = location.Value;
                            staleTime = DateTime.Now.AddMinutes(-defaultInterval);
                            _RemoveOldTestsByCartridgeTypeAndLocation(cartridgeType.Key, location.Key, staleTime, result);
                            // Locations already handled with their own interval are kept out of
                            // the default pass that follows.
                            excludedLocationList.Add(location.Key);
                        }
                    }

                    // Location 0 is passed, so this is the default interval unless a row overrides
                    // location 0 itself.
                    defaultInterval = _RepeatInterval(cartridgeType.Key, 0);
                    staleTime = DateTime.Now.AddMinutes(-defaultInterval);
                    _RemoveOldTestsByCartridgeType(cartridgeType.Key, staleTime, excludedLocationList, result);
                }

                // With quick detect on, any original with at least one held repeat is released at
                // once, whatever its age.
                if (_IsQuickDetectEnabled())
                {
                    _RemoveTestsHavingRepeats(result);
                }
            }
            }
            catch (Exception ex)
            {
                tracelogText = "REPEATTEST: THREAD (" + threadId + ") :CRASH during RepeatTestMgr._RemoveOldTests at " + DateTime.Now.ToLongTimeString();
                TraceLog.LogInfo("RepeatTestMgr", tracelogText);
                TraceLog.LogException("RepeatTestMgr", ex);
            }

            new PatientTestRecordMgr();

            tracelogText = "REPEATTEST: THREAD (" + threadId + ") :There are " + _onHoldTests.Count() + " tests on hold AFTER processing tests on hold.";
            TraceLog.LogInfo("RepeatTestMgr", tracelogText);


            return result;
        }

        private void _RemoveOldTestsByCartridgeTypeAndLocation(Int64 cartridgeTypePKID, Int64 locationPKID, DateTime timeToCheck, List<Int64> removedIDList)
        {
            // Only originals, those with OriginalTestPKID 0, older than the cutoff are picked;
            // repeats leave together with their original.
            IEnumerable<Int64> testIDS = _onHoldTests.Where(c => c.Value.TestTime < timeToCheck && c.Value.OriginalTestPKID == 0 &&
                                                                     c.Value.CartridgeTypePKID == cartridgeTypePKID && c.Value.LocationPKID == locationPKID)
                                                     .Select(c => c.Key);

            if (testIDS != null && testIDS.Count() > 0)
            {
                // Copied to a list first because each removal changes _onHoldTests, and the lazy
                // query would otherwise read the dictionary while it is being changed.
                List<Int64> removedTests = new List<Int64>(testIDS.ToList());
                foreach (var item in removedTests)
                {
                    _RemoveOriginalTestAndRepeats(item, removedIDList);
                }
            }
        }

        private void _RemoveOldTestsByCartridgeType(Int64 cartridgeTypePKID, DateTime timeToCheck, List<Int64> excludedLocationList, List<Int64> removedIDList)
        {
            // Picks originals of this cartridge type older than the cutoff at locations not
            // handled by an override.
            IEnumerable<Int64> testIDS = _onHoldTests.Where(c => c.Value.TestTime < timeToCheck && c.Value.OriginalTestPKID == 0 &&
                                                                 c.Value.CartridgeTypePKID == cartridgeTypePKID && excludedLocationList != null &&
                                                                 !excludedLocationList.Contains(c.Value.LocationPKID))
                                                     .Select(c => c.Key);

            if (testIDS != null && testIDS.Count() > 0)
            {
                // Copied for the same reason as above: removals change the dictionary the query
                // reads.
                List<Int64> removedTests = new List<Int64>(testIDS.ToList());
                foreach (var item in removedTests)
                {
                    _RemoveOriginalTestAndRepeats(item, removedIDList);
                }
            }
        }

        /// <summary>
        /// Each distinct original ID referenced by a held repeat is released. If that original is
        /// no longer held, its repeats are still removed and unflagged, but nothing is added to the
        /// returned list.
        /// </summary>
        private void _RemoveTestsHavingRepeats(List<Int64> removedIDList)
        {
            IEnumerable<Int64> testIDS = _onHoldTests.Where(c => c.Value.OriginalTestPKID > 0).Select(c => c.Value.OriginalTestPKID).Distinct();

            if (testIDS != null && testIDS.Count() > 0)
            {
                // Copied before removal so the query does not read the dictionary while it
                // changes.
                List<Int64> removedTests = new List<Int64>(testIDS.ToList());
                foreach (var item in removedTests)
                {
                    _RemoveOriginalTestAndRepeats(item, removedIDList);
                }
            }
        }

        /// <summary>
        /// Removes every held repeat of the original and clears its database flag, then does the
        /// same for the original. Only the original's ID is reported, and FlagRepeatTests runs only
        /// when the original itself was still held. Example: original 100 with repeats 101 and 102
        /// gives three removals, three flag updates, 100 added to the list, and
        /// FlagRepeatTests(100, [101, 102], false).
        /// </summary>
        private void _RemoveOriginalTestAndRepeats(Int64 originalTestID, List<Int64> removedIDList)
        {
            IEnumerable<Int64> repeatIDS = _onHoldTests.Where(c => c.Value.OriginalTestPKID == originalTestID).Select(c => c.Key);
            List<Int64> removedRepeats = new List<Int64>();
            if (repeatIDS != null && repeatIDS.Count() > 0)
            {
                removedRepeats = new List<Int64>(repeatIDS.ToList());
                foreach (var item in removedRepeats)
                {
                    if (_onHoldTests.ContainsKey(item))
                    {
                        //Monitoring should stop which means any updates to the test will not trigger the do/dontsend
                        _onHoldTests.Remove(item);
                        //Database should be updated to reflect that this test is no longer being held.
                        if (_testRecordMgr != null)
                        {
                            _testRecordMgr.UpdateRepeatIndicator(item, false);
                        }
                    }
                }
            }
            if (_onHoldTests.ContainsKey(originalTestID))
            {
                //Monitoring should stop which means any updates to the test will not trigger the do/dontsend
                _onHoldTests.Remove(originalTestID);
                //Database should be updated to reflect that this test is no longer being held.
                if (_testRecordMgr != null)
                {
                    _testRecordMgr.UpdateRepeatIndicator(originalTestID, false);
                }

                removedIDList.Add(originalTestID);

                if (removedRepeats.Count > 0)
                {
                    PatientTestRecordMgr patientTestMgr = new PatientTestRecordMgr();
                    patientTestMgr.FlagRepeatTests(originalTestID, removedRepeats, false);
                }
            }
        }

        /// <summary>
        /// An original is another held test with OriginalTestPKID 0, the same patient, analyte
        /// panel and cartridge type, measured no later than this one. When several match, the one
        /// the dictionary enumerates first is chosen.
        /// </summary>
        private PatientTestInfo _FindOriginalTest(PatientTestInfo patientTest)
        {
            PatientTestInfo result = null;

            var origItems = from c in _onHoldTests
                            where c.Value.TestPKID != patientTest.TestPKID &&
                                  c.Value.OriginalTestPKID == 0 &&
                                  c.Value.PatientID == patientTest.PatientID &&
                                  c.Value.TestPanelIdentifier == patientTest.TestPanelIdentifier &&
                                  c.Value.TestTime <= patientTest.TestTime &&
                                  c.Value.CartridgeTypePKID == patientTest.CartridgeTypePKID
                            select c;

            if (origItems.Count() > 0)
            {
                result = (origItems.First()).Value;
            }

            return result;
        }

        /// <summary>
        /// Returns null when the record lacks an ID, patient, cartridge type or end time, or has no
        /// test items; otherwise copies the fields the hold logic needs.
        /// </summary>
        private PatientTestInfo _GetTestInfo(TestRecordDO rec)
        {
            int threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;

            if(rec == null || rec.ID <= 0 || rec.PatientID == null || rec.CartridgeType == null || rec.MeasureEndTime == null)
            {
                string tracelogText2 = "REPEATTEST: THREAD (" + threadId + ") :Not enough Test Info (" + rec.ID + ", " + rec.RecordKey + ") for checking RepeatTest at " + DateTime.Now.ToLongTimeString();
                TraceLog.LogInfo("RepeatTestMgr", tracelogText2);
                return null;
            }

            if (rec.TestItems.Count() == 0)
            {
                string tracelogText2 = "REPEATTEST: THREAD (" + threadId + ") :No results (" + rec.ID + ", " + rec.RecordKey + ") for checking RepeatTest at " + DateTime.Now.ToLongTimeString();
                TraceLog.LogInfo("RepeatTestMgr", tracelogText2);
                return null;
            }

            // Sorted by analyte name so the same analytes in any order give the same panel
            // identifier.
            List<TestItemDO> analytes = rec.TestItems.Where(c => c.Analyte != null).OrderBy(c => c.Analyte.Name).ToList();

            // Get the panel identifier.
            PatientTestInfo pDto = new PatientTestInfo
            {
                TestPKID = rec.ID,
                PatientID = rec.PatientID,
                TestPanelIdentifier = _GetPanelIdentifier(analytes),
                TestTime = rec.MeasureEndTime.Value.DateTime,
                CartridgeTypePKID = rec.CartridgeType.ID
            };


            string tracelogText = "REPEATTEST: Analytes = ";
            if (pDto.TestPanelIdentifier != null)
            {
                tracelogText += pDto.TestPanelIdentifier;
            }
            TraceLog.LogInfo("RepeatTestMgr", tracelogText);

            // A null Repeat flag leaves HoldingStatus false, so a new hold writes the flag.
            if (rec.Repeat.HasValue)
            {
                pDto.HoldingStatus = rec.Repeat.Value;
            }
            // A test with no device or device location keeps LocationPKID 0, so the default
            // interval of its cartridge type applies unless location 0 has its own row.
            if (rec.Device != null && rec.Device.Location != null)
            {
                pDto.LocationPKID = rec.Device.Location.ID;
            }
            // Only annotations sent by the device count; one entered with the same text from
            // elsewhere does not mark the test.
            if (rec.TestAnnotations.Count() > 0)
            {
                pDto.IsMarkedAsToRepeat = rec.TestAnnotations.Any(c => (c.Description == _RepeatTestKeyWord) && (c.FromDevice == true));
            }//if

            return pDto;
        }

        /// <summary>
        /// Joins analyte names, each preceded by "|", skipping null or empty names; an empty list
        /// gives an empty string.
        /// </summary>
        private string _GetPanelIdentifier(List<TestItemDO> testItems)
        {
            string panelIdentifier = string.Empty;
            foreach (TestItemDO item in testItems)
            {
                if (item.Analyte != null && !string.IsNullOrEmpty(item.Analyte.Name))
                {
                    panelIdentifier += "|" + item.Analyte.Name;
                }
            }
            return panelIdentifier;
        }

        /// <summary>
        /// Checks in order: a repeat of a held original is held and linked to it; a test marked by
        /// the device is held; otherwise a test older than its interval is not held. For a recent
        /// test, with _IsSetToHoldAllTest returning false and the mark already known to be false
        /// here, the result is false as well.
        /// </summary>
        private bool _CheckForHold(PatientTestInfo patientTest)
        {
            bool result = false;

            PatientTestInfo orgTest = _FindOriginalTest(patientTest);
            if (orgTest != null)
            {
                patientTest.OriginalTestPKID = orgTest.TestPKID;
                result = true;
            }
            else if (patientTest.IsMarkedAsToRepeat)
            {
                result = true;
            }
            else
            {
                int testInterval = _RepeatInterval(patientTest.CartridgeTypePKID, patientTest.LocationPKID);

                // Cutoff for freshness: with an interval of 30 minutes and a current time of 10:00
                // it is 09:30, and a test measured at 09:20 is too old to hold.
                DateTime currentTime = DateTime.Now.AddMinutes(-testInterval);

                //if you are too old then do not keep waiting for # of Repeat tests
                if (patientTest.TestTime < currentTime)
                {
                    //If the incoming test is too old then do not add it to the list of tests to be monitored
                    result = false;
                }
                else
                {

                    // See if we are set to Hold Test for Repeats
                    bool holdTest;

                    holdTest = _IsSetToHoldAllTest();

                    // If the incoming test is set to hold (RepeatsEnabled) then add it to the list of tests to be 
                    // monitored.
                    if (holdTest)
                    {
                        result = true;
                    }
                    else
                    {
                        result = patientTest.IsMarkedAsToRepeat;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// The location override wins over the cartridge default, and an unknown cartridge gives 0.
        /// Example: cartridge 5 with default 20 and location 7 set to 45 gives 45 at location 7 and
        /// 20 at location 8.
        /// </summary>
        private int _RepeatInterval(Int64 cartridgeTypePKID, Int64 locationPKID)
        {
            int result = 0;

            
            bool debugMode = false;
            if (debugMode)
            {
                DataAccessor da = new DataAccessor();
                CartridgeTypeDO cartType = da.LoadQuery<CartridgeTypeDO>(MergeOption.OverwriteChanges).FirstOrDefault();
                if (cartType != null && cartType.RepeatHoldMint != null)
                {
                    result = cartType.RepeatHoldMint.Value;
                }
                return result;
            }

            // Reading _RepeatIntervals loads the table on first use if LoadRepeatIntervals has not
            // run.
            if (_RepeatIntervals.ContainsKey(cartridgeTypePKID))
            {
                IntervalInfo info = _RepeatIntervals[cartridgeTypePKID];

                if (info.IntervalsByLocation.ContainsKey(locationPKID))
                {
                    result = info.IntervalsByLocation[locationPKID];
                }
                else
                {
                    result = info.DefaultInterval;
                }
            }//if

            return result;
        }

        /// <summary>
        /// Holding is on for a cartridge and location only when their interval is positive.
        /// </summary>
        private bool _IsRepeatTestEnabled(Int64 cartridgeTypePKID, Int64 locationPKID)
        {
            return _RepeatInterval(cartridgeTypePKID, locationPKID) > 0;
        }

        private bool _IsSetToHoldAllTest()
        {
            /////////////////////////////////////////////////////////////////////////////////////////////
            // SetHoldAllRepeats always returns false.  It is retained for possible future enhancement.
            /////////////////////////////////////////////////////////////////////////////////////////////

            return false;
        }

        /// <summary>
        /// On when RepeatDetectToRelease parses to a positive number; missing or non-numeric values
        /// give 0, which leaves it off.
        /// </summary>
        private bool _IsQuickDetectEnabled()
        {
            return (this._TimeoutValue("RepeatDetectToRelease") > 0);
        }

        /// <summary>
        /// Returns true, so every repeat-test entry point that checks it goes ahead.
        /// </summary>
        private bool _IsRepeatTestOn()
        {
            return true;
        }
        /// <summary>
        /// Queries the database on each call; returns an empty string when the row is missing or
        /// its value is blank.
        /// </summary>
        private string _SysConfigValue(string configName)
        {
            string result = string.Empty;

            DataAccessor da = new DataAccessor();
            var itemRec = da.LoadQuery<SysConfigValueDO>(MergeOption.OverwriteChanges).FirstOrDefault(c => c.Name == configName);
            if (itemRec != null && !string.IsNullOrEmpty(itemRec.Value))
            {
                result = itemRec.Value;
            }

            return result;
        }

        /// <summary>
        /// Queries the database on each call; a missing row gives 0, and TryParse sets the result
        /// to 0 for a null or non-numeric value.
        /// </summary>
        private int _TimeoutValue(string timeoutName)
        {
            DataAccessor da = new DataAccessor();

            //If the config value is missing or invalid then return a value of 0.
            //If it exists and is valid then set the proper returnvalue

            int result;
            var itemRec = da.LoadQuery<SysConfigValueDO>(MergeOption.OverwriteChanges).FirstOrDefault(c => c.Name == timeoutName);
            result = 0;
            if (itemRec != null)
            {
                int.TryParse(itemRec.Value, out result);
            }

            return result;
        }

        /// <summary>
        /// Logs the current settings, using cartridge type 1 at location 0 for the interval shown.
        /// </summary>
        private void _TraceLogConfigValues()
        {
            string tracelogvalue = "REPEATTEST Interval: " + _RepeatInterval(1, 0);
            TraceLog.LogInfo("REPEATTEST", tracelogvalue);

            tracelogvalue = "REPEATTEST keyword: " + _SysConfigValue("RepeatTestKeyword");
            TraceLog.LogInfo("REPEATTEST", tracelogvalue);

            tracelogvalue = "REPEATTEST sendlast: " + IsConfiguredToSendLast();
            TraceLog.LogInfo("REPEATTEST", tracelogvalue);

            tracelogvalue = "REPEATTEST quickdetect: " + _IsQuickDetectEnabled();
            TraceLog.LogInfo("REPEATTEST", tracelogvalue);

            tracelogvalue = "REPEATTEST graceperiod: " + _TimeoutValue("RepeatReleaseGracePeriod");
            TraceLog.LogInfo("REPEATTEST", tracelogvalue);
        }

        #endregion
    }
}
