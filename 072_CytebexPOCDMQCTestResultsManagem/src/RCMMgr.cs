/*
 * Tracks quality-control (control test) compliance for cartridge lots and keeps a cached RCM lot
 * table that mirrors each lot's RCM status and next QC due date. A single shared instance serves
 * every caller, and most public operations take one static lock and check the enabled flag before
 * touching the database. Control test records go through UpdateCartridgeLot into _TrackAllTests,
 * which writes an RCMQCRecordDO per test, moves Undefined lots to InProgress, and on cycle
 * completion stamps pass dates and closes open QC records. The cache table is rebuilt in full by
 * Initialize and GetCartridgeLotList, or upserted one lot at a time by the lot-based
 * UpdateCartridgeLot. Near-due and past-due checks drive per-type operator emails, and every
 * database step uses a fresh DataAccessor with OverwriteChanges so reads return stored values
 * rather than stale tracked ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.EMailService;

namespace Cytebex.POC.DM.QCTestResultsManagement
{
    /// <summary>
    /// Implements IRCMMgr as a singleton; callers can only reach it through GetInstance because the
    /// constructor is private.
    /// </summary>
    public class RCMMgr : Cytebex.POC.DM.Framework.IRCMMgr
    {
        #region Singleton construction
        /// <summary>
        /// Lazily created shared instance returned by GetInstance; stays null until the first call.
        /// </summary>
        private static RCMMgr _RCMMgr = null;
        /// <summary>
        /// Gate checked by every locked public operation and by the cache helpers; when false, the
        /// RCMCartridgeLot list getters return RCMCartridgeLot.RCMSampleList instead of querying,
        /// and the other operations return empty, null or nothing.
        /// </summary>
        private static bool _isRCMEnabled = true;

        private RCMMgr() { }

        /// <summary>
        /// Creates the instance on the first call and returns that same object on every later call.
        /// </summary>
        public static RCMMgr GetInstance()
        {
            if (null == _RCMMgr)
            {
                _RCMMgr = new RCMMgr();
            }
            return _RCMMgr;
        }
        #endregion

        #region IRCMMgr implementation


        /// <summary>
        /// Static lock shared by the public operations so cache-table rebuilds, lot status writes
        /// and notification runs do not interleave. SendEmailNotifications calls the per-type
        /// due-list methods while already holding it, which works because a C# lock can be
        /// re-entered by the thread that holds it.
        /// </summary>
        private static object _lockObj = new object();

        /// <summary>
        /// Rebuilds the cache table from scratch: it compiles the current lot list from
        /// CartridgeLotDO rows first, then replaces every cached row with that list.
        /// </summary>
        public void Initialize()
        {
            lock (_lockObj)
            {
                if (_isRCMEnabled)
                {
                    _logInfo("Initialize");

                    //Compile the Lot list first
                    List<RCMCartridgeLot> lotList = _CompileCartridgeLotList();

                    // Full mode deletes all cached rows before inserting, so the list must be
                    // compiled beforehand; an empty compiled list leaves the cache table empty.
                    _UpdateRCMCartridgeLotTable(lotList, true);
                }
            }
        }

        /// <summary>
        /// Format for audit detail strings: month/day/two-digit year, then 24-hour hour without a
        /// leading zero, minutes and seconds. In .NET custom formats "/" and ":" take the current
        /// culture's separators.
        /// </summary>
        private const string DATETIMEFORMAT = "MM/dd/yy H:mm:ss";

        /// <summary>
        /// Returns the cached lot list, rebuilding it when the cache is empty or the caller asks
        /// for a rebuild. After a rebuild the freshly compiled list is returned directly instead of
        /// being read back from the cache table.
        /// </summary>
        public List<RCMCartridgeLot> GetCartridgeLotList(bool rebuild)
        {
            lock (_lockObj)
            {
                List<RCMCartridgeLot> list = new List<RCMCartridgeLot>();

                if (_isRCMEnabled)
                {
                    _logInfo("GetCartridgeLotList");

                    list = _RetrieveRCMCartridgeLotList();

                    // An empty cache also triggers a rebuild, so the first call against an
                    // unpopulated table fills it without an explicit Initialize.
                    if (list.Count == 0 || rebuild)
                    {
                        list = _CompileCartridgeLotList();

                        _UpdateRCMCartridgeLotTable(list, true);
                    }
                }
                else
                {
                    return RCMCartridgeLot.RCMSampleList;
                }

                return list;
            }
        }

        /// <summary>
        /// Finds lots that are not yet expired, still have RCM status Undefined, and whose next QC
        /// due date falls inside the type's warning window, then converts them to RCMCartridgeLot
        /// for the caller.
        /// </summary>
        public List<RCMCartridgeLot> GetCartridgeLotListQCNearDue()
        {
            lock (_lockObj)
            {
                List<RCMCartridgeLot> result = new List<RCMCartridgeLot>();

                if (_isRCMEnabled)
                {
                    _logInfo("GetCartridgeLotListQCNearDue");

                    DateTime todayDate = DateTime.Today;
                    DataAccessor dao = new DataAccessor();
                    // RCMStatus.Undefined.ToString() yields the enum member name "Undefined",
                    // which is what RCMStatus holds. Comparing ExpirationDate against today's
                    // midnight keeps lots that expire later today.
                    var list = dao.LoadQuery<CartridgeLotDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                                  .Where(c => c.ExpirationDate >= todayDate && c.RCMStatus == RCMStatus.Undefined.ToString());

                    foreach (var lot in list)
                    {
                        if (_IsQCNearDue(lot, todayDate))
                        {
                            RCMCartridgeLot rcmLot = _Convert2RCMCartridgeLot(lot);
                            result.Add(rcmLot);
                        }
                    }
                }
                else
                {
                    return RCMCartridgeLot.RCMSampleList;
                }

                return result;
            }
        }

        /// <summary>
        /// Same near-due rule as the parameterless overload, but it filters the type's loaded
        /// CartridgeLots collection instead of querying, and it returns the raw DOs so
        /// SendEmailNotification can read LotNum and NextQCDueDate. When disabled it returns an
        /// empty list rather than sample data.
        /// </summary>
        public List<CartridgeLotDO> GetCartridgeLotListQCNearDue(CartridgeTypeDO type)
        {
            lock (_lockObj)
            {
                List<CartridgeLotDO> result = new List<CartridgeLotDO>();

                if (_isRCMEnabled)
                {
                    DateTime todayDate = DateTime.Today;
                    var list = type.CartridgeLots.Where(c => c.ExpirationDate >= todayDate
                                                          && c.RCMStatus == RCMStatus.Undefined.ToString());

                    foreach (var lot in list)
                    {
                        if (_IsQCNearDue(lot, todayDate))
                        {
                            result.Add(lot);
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Same lot selection as the near-due list, but it keeps lots whose next QC due date is
        /// already before today, as decided by _IsQCPastDue.
        /// </summary>
        public List<RCMCartridgeLot> GetCartridgeLotListQCPastDue()
        {
            lock (_lockObj)
            {
                List<RCMCartridgeLot> result = new List<RCMCartridgeLot>();

                if (_isRCMEnabled)
                {
                    _logInfo("GetCartridgeLotListQCPastDue");

                    DateTime todayDate = DateTime.Today;
                    DataAccessor dao = new DataAccessor();
                    var list = dao.LoadQuery<CartridgeLotDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                                  .Where(c => c.ExpirationDate >= todayDate && c.RCMStatus == RCMStatus.Undefined.ToString());

                    foreach (var lot in list)
                    {
                        if (_IsQCPastDue(lot, todayDate))
                        {
                            RCMCartridgeLot rcmLot = _Convert2RCMCartridgeLot(lot);
                            result.Add(rcmLot);
                        }
                    }
                }
                else
                {
                    return RCMCartridgeLot.RCMSampleList;
                }

                return result;
            }
        }

        /// <summary>
        /// Per-type past-due filter over the type's loaded CartridgeLots; returns raw DOs for the
        /// email body, or an empty list when disabled.
        /// </summary>
        public List<CartridgeLotDO> GetCartridgeLotListQCPastDue(CartridgeTypeDO type)
        {
            lock (_lockObj)
            {
                List<CartridgeLotDO> result = new List<CartridgeLotDO>();

                if (_isRCMEnabled)
                {
                    DateTime todayDate = DateTime.Today;
                    var list = type.CartridgeLots.Where(c => c.ExpirationDate >= todayDate
                                                          && c.RCMStatus == RCMStatus.Undefined.ToString());

                    foreach (var lot in list)
                    {
                        if (_IsQCPastDue(lot, todayDate))
                        {
                            result.Add(lot);
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Processes one test record: logs it as an RCM QC record, moves a not-yet-tracked lot to
        /// InProgress, and checks whether the initial or periodic QC cycle is now complete. Records
        /// of type TRAINING, or with no type, are ignored. It returns a converted lot only when the
        /// lot was newly promoted, or when a cycle completed and the reloaded lot is still
        /// Undefined; otherwise it returns null.
        /// </summary>
        private RCMCartridgeLot _TrackAllTests(TestRecordDO record)
        {
            RCMCartridgeLot updatedRCMCartridgeLot = null;
            if (record != null && record.TestType != null && record.TestType.Name != "TRAINING")
            {
                CartridgeLotDO updatedLot = null;

                CartridgeLotDO lot = record.CartridgeLot;
                // A lot stays in the Initial phase until InitialPassDate is set; after that every
                // test counts toward the Periodic phase.
                string rcmPhase = "Initial";
                if (_HasInitialQCAlreadyCompleted(lot))
                {
                    rcmPhase = "Periodic";
                }

                // The QC record is saved before the status and completion steps, so any completion
                // check that reads the lot's records already sees this test.
                _CreateRCMProfileEntry(rcmPhase, record);

                // Uses the lot object carried by the record, not a reloaded one, so an Undefined
                // status on that in-memory copy decides promotion.
                bool lotUpdated = _IsNewlyAdded(lot);

                if (lotUpdated)
                {
                    if (lot.RCMStatus != RCMStatus.InProgress.ToString())
                    {
                        // _UpdateCartridgeLotStatus reloads the lot and returns the reloaded row,
                        // which is what gets converted and returned when the lot was newly
                        // promoted.
                        updatedLot = _UpdateCartridgeLotStatus(lot, RCMStatus.InProgress.ToString());
                        _Audit(lot.ID.ToString(), "New Lot", RCMStatus.InProgress.ToString(), "DM.Connectivity");
                    }
                }

                bool cycleUpdated = false;

                if (rcmPhase == "Initial")
                {
                    List<RCMQCRecordDO> compliedTests = _CheckForInitialQCCompletion(lot);
                    if (compliedTests != null)
                    {
                        cycleUpdated = true;
                        // MeasureEndTime is a nullable DateTimeOffset; its local clock time marks
                        // cycle completion, and a missing end time falls back to today's midnight.
                        DateTime cycleCompletionTime = record.MeasureEndTime != null ? record.MeasureEndTime.Value.DateTime : DateTime.Today;
                        updatedLot = _MarkInitialQCCycleComplete(lot, cycleCompletionTime, compliedTests);
                        _Audit(lot.ID.ToString(), "Initial QC Completion", cycleCompletionTime.ToString(DATETIMEFORMAT), "DM.Connectivity");
                    }
                }
                else
                {
                    List<RCMQCRecordDO> compliedTests = _CheckForPeriodicQCCompletion(lot);
                    if (compliedTests != null)
                    {
                        cycleUpdated = true;
                        DateTime cycleCompletionTime = record.MeasureEndTime != null ? record.MeasureEndTime.Value.DateTime : DateTime.Today;
                        updatedLot = _MarkPeriodicQCCycleComplete(lot, cycleCompletionTime, compliedTests);
                        _Audit(lot.ID.ToString(), "Periodic QC Completion", cycleCompletionTime.ToString(DATETIMEFORMAT), "DM.Connectivity");
                    }
                }

                // updatedLot is set by whichever step above ran last: promotion, cycle completion,
                // or both, in which case the completion result wins.
                if (lotUpdated || (cycleUpdated && updatedLot.RCMStatus == RCMStatus.Undefined.ToString()))
                {
                    // Generate updated RCMCartridgeLot object to be returned to caller.
                    updatedRCMCartridgeLot = _Convert2RCMCartridgeLot(updatedLot);
                }
            }

            return updatedRCMCartridgeLot;
        }

        // return updated CartridgeLotDO
        private CartridgeLotDO _UpdateCartridgeLotStatus(CartridgeLotDO lot, string status)
        {
            // Reloads the lot by ID and writes the status only when it differs from the stored
            // value, so repeated calls with the same status make no save. Returns the reloaded
            // row, or null when no row has that ID.
            DataAccessor dao = new DataAccessor();
            var updatedLot = dao.LoadQuery<CartridgeLotDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                                .Where(c => c.ID == lot.ID).FirstOrDefault();
            if (updatedLot != null && updatedLot.RCMStatus != status)
            {
                updatedLot.RCMStatus = status;
                updatedLot.SetState(DOState.DIRTY, true);
                dao.SaveChanges(updatedLot);
            }
            return updatedLot;
        }

        /// <summary>
        /// Records the first successful QC cycle: InitialPassDate and LastQCPassDate get the same
        /// completion time, NextQCDueDate is derived from LastQCPassDate, and then all open QC
        /// records for the lot are closed. Once InitialPassDate is set, later tests fall into the
        /// Periodic phase.
        /// </summary>
        private CartridgeLotDO _MarkInitialQCCycleComplete(CartridgeLotDO lot, DateTime initialQCCompTime, List<RCMQCRecordDO> compliedTests)
        {
            DataAccessor dao = new DataAccessor();
            var updatedLot = dao.LoadQuery<CartridgeLotDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                                .Where(c => c.ID == lot.ID).FirstOrDefault();
            if (updatedLot != null)
            {
                // new DateTimeOffset(DateTime) takes the offset from the value's Kind: Utc gives a
                // zero offset, while Local or Unspecified gets the machine's local offset.
                updatedLot.InitialPassDate = new DateTimeOffset(initialQCCompTime);
                updatedLot.LastQCPassDate = new DateTimeOffset(initialQCCompTime);

                int intervalDays = 0;
                // NextQCDueDate is LastQCPassDate's clock time plus intervalDays; with
                // intervalDays at 0 it equals the pass time.
                DateTime nextQCDueDate = updatedLot.LastQCPassDate.Value.DateTime.AddDays(intervalDays);
                updatedLot.NextQCDueDate = new DateTimeOffset(nextQCDueDate);

                updatedLot.SetState(DOState.DIRTY, true);
                dao.SaveChanges(updatedLot);

                // Runs after the lot is saved, using the saved LastQCPassDate as the completion
                // time for every open QC record.
                _MarkRCMProfileComplete(updatedLot, updatedLot.LastQCPassDate.Value.DateTime, compliedTests);
            }
            return updatedLot;
        }

        /// <summary>
        /// Periodic counterpart of _MarkInitialQCCycleComplete: it updates LastQCPassDate and
        /// NextQCDueDate but leaves InitialPassDate untouched, then closes the open QC records with
        /// the same completion time.
        /// </summary>
        private CartridgeLotDO _MarkPeriodicQCCycleComplete(CartridgeLotDO lot, DateTime cycleCompletionTime, List<RCMQCRecordDO> compliedTests)
        {
            DataAccessor dao = new DataAccessor();
            var updatedLot = dao.LoadQuery<CartridgeLotDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                                .Where(c => c.ID == lot.ID).FirstOrDefault();
            if (updatedLot != null)
            {
                updatedLot.LastQCPassDate = new DateTimeOffset(cycleCompletionTime);

                int intervalDays = 0;
                DateTime nextQCDueDate = updatedLot.LastQCPassDate.Value.DateTime.AddDays(intervalDays);
                updatedLot.NextQCDueDate = new DateTimeOffset(nextQCDueDate);

                updatedLot.SetState(DOState.DIRTY, true);
                dao.SaveChanges(updatedLot);

                _MarkRCMProfileComplete(updatedLot, cycleCompletionTime, compliedTests);
            }
            return updatedLot;
        }

        /// <summary>
        /// Entry point for incoming test results. Only records of type CONTROL that carry a
        /// cartridge lot reach _TrackAllTests; anything else returns null.
        /// </summary>
        public RCMCartridgeLot UpdateCartridgeLot(TestRecordDO record)
        {
             lock (_lockObj)
            {
            RCMCartridgeLot updatedCartridgeLot = null;

            if (_isRCMEnabled)
            {
                if (record != null && record.CartridgeLot != null && record.TestType != null && record.TestType.Name == "CONTROL")
                {
                    _logInfo("UpdateCartridgeLot via TestRecordDO");

                    updatedCartridgeLot = _TrackAllTests(record);
                }
            }

            return updatedCartridgeLot;
            }
        }

        /// <summary>
        /// Syncs one lot into the cache table. The lot is reloaded by LotNum, because the cache is
        /// keyed by LotNum through RCMCartridgeLot.ID, then compared with its cached entry. The
        /// converted lot is returned when nothing differs, or when the lot is new, its status
        /// changed, or its lockout date changed while its status is Undefined. Null is returned
        /// when disabled, when the input or stored lot is missing, or when only the lockout date
        /// changed on a lot that is not Undefined.
        /// </summary>
        public RCMCartridgeLot UpdateCartridgeLot(CartridgeLotDO cartridgeLot, string userID)
        {
            lock (_lockObj)
            {
            RCMCartridgeLot rcmCartridgeLot = null;

            if (_isRCMEnabled)
            {
                if (cartridgeLot != null)
                {
                    _logInfo("UpdateCartridgeLot via CartridgeLotDO");

                    DataAccessor dao = new DataAccessor();
                    var lot = dao.LoadQuery<CartridgeLotDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                                 .Where(c => c.LotNum == cartridgeLot.LotNum).FirstOrDefault();
                    if (lot != null)
                    {
                        rcmCartridgeLot = _Convert2RCMCartridgeLot(lot);
                        // Each of these three checks reads the whole cache table separately; a lot
                        // absent from the cache makes all three true.
                        bool isStatusChanged = _IsRCMCartridgeLotStatusChanged(rcmCartridgeLot);
                        bool isLockoutChanged = _IsRCMCartridgeLotLockoutDateChanged(rcmCartridgeLot);
                        bool isMissing = _IsRCMCartridgeLotMissing(rcmCartridgeLot);

                        if (isStatusChanged || isLockoutChanged || isMissing)
                        {
                            if (isStatusChanged)
                                _Audit(lot.ID.ToString(), "Lot Status Updated", rcmCartridgeLot.Status, userID);

                            if (isLockoutChanged)
                            { 
                                if (rcmCartridgeLot.LockoutDate != null)
                                {
                                    // Cast is safe only because the null check above has passed.
                                    DateTimeOffset additionalTimeInDays = (DateTimeOffset)rcmCartridgeLot.LockoutDate;
                                    _Audit(lot.ID.ToString(), "QC Due Date Updated", additionalTimeInDays.ToString(DATETIMEFORMAT), userID);

                                }
                            }

                            if (isMissing)
                            {
                                if (lot.ExpirationDate != null)
                                {
                                    //Do not Log all instances, only if its within date to prevent filling up the database
                                    if ((lot.ExpirationDate.Value.DateTime >= DateTime.Today))
                                    {
                                        _Audit(lot.ID.ToString(), "Add RCM Lot#", rcmCartridgeLot.ID, userID);
                                    }
                                }
                            }

                            List<RCMCartridgeLot> rcmLotList = new List<RCMCartridgeLot>();
                            rcmLotList.Add(rcmCartridgeLot);
                            // Partial mode upserts just this lot and leaves every other cached row
                            // alone.
                            _UpdateRCMCartridgeLotTable(rcmLotList, false);

                            // Despite its name, notif = true means the result is suppressed: only
                            // a lockout-only change on a lot whose status is not Undefined reaches
                            // the assignment to null.
                            bool notif = true;
                            if (isMissing || isStatusChanged || (isLockoutChanged && rcmCartridgeLot.Status == RCMStatus.Undefined.ToString()))
                                notif = false;

                            if (notif)
                            {
                                rcmCartridgeLot = null;
                            }
                        }
                    }
                }
            }

            return rcmCartridgeLot;
        }
            }

        /// <summary>
        /// For each cartridge type, it emails the type's operators one list of near-due lots and a
        /// separate list of past-due lots, skipping any list that is empty. The two lists cannot
        /// overlap: near-due needs a due date on or after today, past-due needs one before today.
        /// </summary>
        public void SendEmailNotifications()
        {
            lock (_lockObj)
            {
                if (!_isRCMEnabled)
                {
                    return;
                }

                List<CartridgeTypeDO> types = _LoadCartridgeTypes();

                foreach (CartridgeTypeDO type in types)
                {
                    List<CartridgeLotDO> nearDueList = GetCartridgeLotListQCNearDue(type);
                    if (nearDueList != null && nearDueList.Count > 0)
                    {
                        SendEmailNotification(type.Name + ": Cartridge Lots - Near Due", type, nearDueList);
                    }

                    List<CartridgeLotDO> pastDueList = GetCartridgeLotListQCPastDue(type);
                    if (pastDueList != null && pastDueList.Count > 0)
                    {
                        SendEmailNotification(type.Name + ": Cartridge Lots - Past Due", type, pastDueList);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a plain-text body with one "LotNum: due date" line per lot and queues one email
        /// job per operator linked to the type who has a non-empty address. An operator linked to
        /// the type more than once gets one job per link.
        /// </summary>
        public void SendEmailNotification(string subject, CartridgeTypeDO type, List<CartridgeLotDO> lotList)
        {
            lock (_lockObj)
            {
                if (!_isRCMEnabled)
                {
                    return;
                }

                if (lotList != null && lotList.Count > 0)
                {
                    // Example body for lot A1 with a due date and lot B2 without one: "Next QC Due
                    // Dates", then "A1: " followed by the short date, then "B2: " with nothing
                    // after the colon, each line ending in CRLF.
                    string emailContent = "Next QC Due Dates\r\n";
                    foreach (CartridgeLotDO lot in lotList)
                    {
                        string dueString = string.Empty;
                        if (lot.NextQCDueDate != null)
                        {
                            dueString = lot.NextQCDueDate.Value.DateTime.ToShortDateString();
                        }
                        emailContent += lot.LotNum + ": " + dueString + "\r\n";
                    }

                    if (type.CartridgeTypeByOperators != null && type.CartridgeTypeByOperators.Count > 0)
                    {
                        var operatorList = type.CartridgeTypeByOperators.Select(c => c.Operator);
                        foreach (OperatorDO op in operatorList)
                        {
                            if (!string.IsNullOrEmpty(op.Email))
                            {
                                EMailServiceMgr.Instance.CreateSingleEmailJobRequest(new EmailDTO()
                                {
                                    To = op.Email,
                                    Subject = subject,
                                    Content = emailContent,
                                    NotificationType = "RCM"
                                });
                            }
                        }
                    }
                }
            }
        }        

        /// <summary>
        /// lotid is parsed as the numeric CartridgeLot.ID; non-numeric input returns an empty list.
        /// "Recent" means QC records dated at or after the lot's RCMCreditWindowStartDTT; rows
        /// where either value is null fail the comparison in a database query.
        /// </summary>
        public List<RCMQCRecordDO> LoadQCRecentActivity(string lotid)
        {
            DataAccessor dao = new DataAccessor();
            long id;
            bool lotidExist = Int64.TryParse(lotid, out id);
            if (lotidExist)
            {
                return dao.LoadQuery<RCMQCRecordDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                          .Where(c => c.CartridgeLot.ID == id && c.CartridgeLot.RCMCreditWindowStartDTT <= c.QCTestTime).ToList();
            }
            return new List<RCMQCRecordDO>();
        }

        /// <summary>
        /// Returns QC records dated strictly before the lot's credit window start, so it never
        /// overlaps LoadQCRecentActivity. Records are sorted newest first and materialized, then
        /// grouped in memory by exact QCTestTime; GroupBy keeps first-appearance order, so the
        /// groups also come newest first.
        /// </summary>
        public List<IGrouping<DateTime?, RCMQCRecordDO>> LoadQCHistoryActivity(string lotid)
        {
            DataAccessor dao = new DataAccessor();
            long id;
            bool lotidExist = Int64.TryParse(lotid, out id);
            if (lotidExist)
            {
                var list = dao.LoadQuery<RCMQCRecordDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                              .Where(c => c.CartridgeLot.ID == id && c.CartridgeLot.RCMCreditWindowStartDTT > c.QCTestTime);

                return list.OrderByDescending(c => c.QCTestTime).ToList<RCMQCRecordDO>().GroupBy(c => c.QCTestTime).ToList();
            }
            return new List<IGrouping<DateTime?, RCMQCRecordDO>>();
        }

        // non-interface methods
        private bool _IsRCMCartridgeLotStatusChanged(RCMCartridgeLot rcmLot)
        {
            bool retResult = false;
            // Looks up the cached entry whose ID matches the lot's LotNum; a lot with no cached
            // entry counts as changed.
            List<RCMCartridgeLot> rcmLotList = _RetrieveRCMCartridgeLotList();
            if (rcmLotList != null)
            {
                RCMCartridgeLot matchedRCMLot = rcmLotList.Where(c => c.ID == rcmLot.ID).FirstOrDefault();
                if (matchedRCMLot != null)
                {
                    retResult = (rcmLot.Status != matchedRCMLot.Status);
                }
                else
                {
                    // new lot
                    retResult = true;
                }
            }

            return retResult;
        }

        /// <summary>
        /// Compares nullable DateTimeOffset values: both null are equal, null against a value
        /// differs, and two values are equal when they are the same instant, whatever their
        /// offsets.
        /// </summary>
        private bool _IsRCMCartridgeLotLockoutDateChanged(RCMCartridgeLot rcmLot)
        {
            bool retResult = false;
            List<RCMCartridgeLot> rcmLotList = _RetrieveRCMCartridgeLotList();
            if (rcmLotList != null)
            {
                RCMCartridgeLot matchedRCMLot = rcmLotList.Where(c => c.ID == rcmLot.ID).FirstOrDefault();
                if (matchedRCMLot != null)
                {
                    retResult = (rcmLot.LockoutDate != matchedRCMLot.LockoutDate);
                }
                else
                {
                    // new lot
                    retResult = true;
                }
            }

            return retResult;
        }

        /// <summary>
        /// True only when the lot has no cached entry at all; status and date differences are
        /// ignored here.
        /// </summary>
        private bool _IsRCMCartridgeLotMissing(RCMCartridgeLot rcmLot)
        {
            bool retResult = false;
            List<RCMCartridgeLot> rcmLotList = _RetrieveRCMCartridgeLotList();
            if (rcmLotList != null)
            {
                RCMCartridgeLot matchedRCMLot = rcmLotList.Where(c => c.ID == rcmLot.ID).FirstOrDefault();
                if (matchedRCMLot == null)
                {
                    // new lot
                    retResult = true;
                }
            }

            return retResult;
        }

        /// <summary>
        /// Compares the RCM Cartridge Lot list to see if anything changed
        /// </summary>
        private bool _IsRCMCartridgeLotChanged(RCMCartridgeLot rcmLot)
        {
            bool retResult = false;
            // Combines the ID, status and lockout comparison of _AreRCMCartridgeLotsSame into one
            // check against the cached entry; a lot missing from the cache counts as changed.
            List<RCMCartridgeLot> rcmLotList = _RetrieveRCMCartridgeLotList();

            if (rcmLotList != null)
            {
                RCMCartridgeLot matchedRCMLot = rcmLotList.Where(c => c.ID == rcmLot.ID).FirstOrDefault();

                if (matchedRCMLot != null)
                {
                    retResult = !_AreRCMCartridgeLotsSame(rcmLot, matchedRCMLot);
                                                         
                }
                else
                {
                    // new lot
                    retResult = true;
                }
            }

            return retResult;
        }

        /// <summary>
        /// Two lots count as the same when ID, Status and LockoutDate all match; Name, Method and
        /// the expiration dates are ignored.
        /// </summary>
        private bool _AreRCMCartridgeLotsSame(RCMCartridgeLot rcmLot1, RCMCartridgeLot rcmLot2)
        {
            bool retResult = true;

            if (rcmLot1.ID != rcmLot2.ID)
            {
                retResult = false;
            }
            else if ((rcmLot1.Status != rcmLot2.Status) || (rcmLot1.LockoutDate != rcmLot2.LockoutDate))
            {
                retResult = false;
            }

            return retResult;
        }

        /// <summary>
        /// Maps a lot to its cache row: ID becomes LotID, and status, lockout date and method are
        /// copied. Name and expiration dates are not stored in the cache table. Null input gives
        /// null.
        /// </summary>
        private RCMCartridgeLotDO _Convert2RCMCartridgeLotDO(RCMCartridgeLot lot)
        {
            RCMCartridgeLotDO lotDO = null;
            if (lot != null)
            {
                lotDO = new RCMCartridgeLotDO()
                {   
                    LotID = lot.ID,
                    Status = lot.Status,
                    LockoutDate = lot.LockoutDate,
                    Method = lot.Method
                };
            }
            return lotDO;
        }

        /// <summary>
        /// Builds a lot from a cache row. LockoutDate keeps only the row's clock time and takes the
        /// local offset, because DateTimeOffset.DateTime has Unspecified kind. For example, 08:00
        /// +00:00 read on a machine at +02:00 becomes 08:00 +02:00.
        /// </summary>
        private RCMCartridgeLot _Convert2RCMCartridgeLot(RCMCartridgeLotDO lot)
        {
            RCMCartridgeLot result = null;
            if (lot != null)
            {
                result = new RCMCartridgeLot()
                {
                    ID = lot.LotID,
                    Status = lot.Status,
                    Method = lot.Method                    
                };

                if (lot.LockoutDate != null)
                    result.LockoutDate = new DateTimeOffset(lot.LockoutDate.Value.DateTime);
            }
            return result;
        }

        /// <summary>
        /// Maps a stored lot to the RCM view: LotNum becomes the ID, the type name becomes the
        /// Name, RCMStatus becomes the Status, and NextQCDueDate becomes the LockoutDate. Method is
        /// an empty string when the type has no named method.
        /// </summary>
        private RCMCartridgeLot _Convert2RCMCartridgeLot(CartridgeLotDO lot)
        {
            RCMCartridgeLot rcmLot = null;
            if (lot != null)
            {
                string methodName = "";
                if (lot.CartridgeType != null && lot.CartridgeType.Method != null && !string.IsNullOrEmpty(lot.CartridgeType.Method.Name))
                {
                    methodName = lot.CartridgeType.Method.Name;
                }

                DateTimeOffset? nextQCDueDate = lot.NextQCDueDate;
                DateTimeOffset? expirationDate = lot.ExpirationDate;
                DateTimeOffset? customerExpirationDate = lot.UDExpirationDate;

                rcmLot = new RCMCartridgeLot()
                {
                    ID = lot.LotNum,
                    Name = lot.CartridgeType.Name,
                    Status = lot.RCMStatus,
                    LockoutDate = nextQCDueDate,
                    Method = methodName,
                    ExpirationDate = expirationDate,
                    CustomerExpirationDate = customerExpirationDate
                };
            }
            return rcmLot;
        }

        /// <summary>
        /// Reads every cache row and converts it; the result is never null and is empty when
        /// disabled or when the table has no rows.
        /// </summary>
        private List<RCMCartridgeLot> _RetrieveRCMCartridgeLotList()
        {
            List<RCMCartridgeLot> retVal = new List<RCMCartridgeLot>();
            if (_isRCMEnabled)
            {
                _logInfo("_RetrieveRCMCartridgeLotList");

                DataAccessor dao = new DataAccessor();
                var cachedLotList = dao.LoadQuery<RCMCartridgeLotDO>(System.Data.Objects.MergeOption.OverwriteChanges);
                // Count() on the query runs its own count before the foreach enumerates the rows.
                if (cachedLotList != null && cachedLotList.Count() > 0)
                {
                    foreach (RCMCartridgeLotDO lotDO in cachedLotList)
                    {
                        RCMCartridgeLot lot = _Convert2RCMCartridgeLot(lotDO);
                        if (lotDO.LockoutDate != null)
                            lot.LockoutDate = new DateTimeOffset(lotDO.LockoutDate.Value.DateTime);

                        retVal.Add(lot);
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Writes lots to the cache table in one of two modes. Full mode deletes every cached row
        /// in one save, then inserts the given list in a second save. Partial mode updates the
        /// matching row by LotID, or inserts a new one, for each given lot, then saves them all
        /// together.
        /// </summary>
        private void _UpdateRCMCartridgeLotTable(List<RCMCartridgeLot> rcmLotList, bool isFullMode)
        {
            if (_isRCMEnabled)
            {
                _logInfo("_UpdateRCMCartridgeLotList with fullMode = " + isFullMode.ToString());

                DataAccessor dao = new DataAccessor();
                List<BaseDO> updatedLotList = null;

                if (isFullMode)
                {
                    var cachedLotList = dao.LoadQuery<RCMCartridgeLotDO>(System.Data.Objects.MergeOption.OverwriteChanges);
                    if (cachedLotList != null && cachedLotList.Count() > 0)
                    {
                        updatedLotList = new List<BaseDO>();
                        foreach (RCMCartridgeLotDO lotdo in cachedLotList)
                        {
                            lotdo.SetState(DOState.DELETED, true);
                            updatedLotList.Add(lotdo);                            
                        }
                        dao.SaveChanges(updatedLotList);
                    }

                    // A null or empty list in full mode still leaves the table cleared by the
                    // deletion above.
                    if (rcmLotList != null && rcmLotList.Count > 0)
                    {
                        updatedLotList = new List<BaseDO>();
                        foreach (RCMCartridgeLot lot in rcmLotList)
                        {
                            RCMCartridgeLotDO lotdo = _Convert2RCMCartridgeLotDO(lot);
                            lotdo.SetState(DOState.NEW, true);
                            updatedLotList.Add(lotdo);
                        }
                        dao.SaveChanges(updatedLotList);
                    }
                }
                else
                {
                    if (rcmLotList != null && rcmLotList.Count > 0)
                    {
                        updatedLotList = new List<BaseDO>();
                        foreach (var dto in rcmLotList)
                        {
                            // One lookup query runs per lot, keyed on LotID, which holds the
                            // LotNum.
                            RCMCartridgeLotDO lotdo = dao.LoadQuery<RCMCartridgeLotDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                                                         .Where(c => c.LotID == dto.ID).FirstOrDefault();
                            if (lotdo != null)
                            {
                                lotdo.Status = dto.Status;
                                // Existing rows get only Status and LockoutDate; a changed Method
                                // is not carried over to a row that already exists.
                                lotdo.LockoutDate = dto.LockoutDate;
                                lotdo.SetState(DOState.DIRTY, true);
                            }
                            else
                            {
                                lotdo = _Convert2RCMCartridgeLotDO(dto);
                                lotdo.SetState(DOState.NEW, true);
                            }

                            updatedLotList.Add(lotdo);
                        }
                        dao.SaveChanges(updatedLotList);
                    }
                }
            }
        }

        /// <summary>
        /// Compiles the list used for full cache rebuilds: lots that expire after the current
        /// moment, have an RCM status other than "Undefined", and are Enabled. Because it compares
        /// with DateTime.Now, a lot that expired earlier today is left out.
        /// </summary>
        private List<RCMCartridgeLot> _CompileCartridgeLotList()
        {
            List<RCMCartridgeLot> list = new List<RCMCartridgeLot>();

            if (_isRCMEnabled)
            {
                _logInfo("GetCartridgeLotList");

                DataAccessor dao = new DataAccessor();
                var cachedLotList = dao.LoadQuery<CartridgeLotDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                                       .Where(c => c.ExpirationDate >= DateTime.Now &&
                                                   c.RCMStatus != "Undefined" &&
                                                   c.Enabled == true);

                if (cachedLotList != null)
                {
                    foreach (CartridgeLotDO lot in cachedLotList)
                    {
                        RCMCartridgeLot rcmLot = _Convert2RCMCartridgeLot(lot);
                        list.Add(rcmLot);
                    }
                }                
            }
            
            return list;
        }

        /// <summary>
        /// Writes a trace line under the class name. With managed thread 7 and subject Initialize
        /// it reads "RCM: THREAD (7): Initialize; " followed by the long local time.
        /// </summary>
        private void _logInfo(string subject)
        {
            int threadID = System.Threading.Thread.CurrentThread.ManagedThreadId;
            String info = "RCM: THREAD (" + threadID + "): " + subject + "; " + DateTime.Now.ToLongTimeString();
            TraceLog.LogInfo(this.GetType().Name, info);
        }

        /// <summary>
        /// A lot with RCM status Undefined has not been picked up by RCM tracking yet;
        /// _TrackAllTests promotes it to InProgress.
        /// </summary>
        private bool _IsNewlyAdded(CartridgeLotDO cartridgeLot)
        {
            return cartridgeLot.RCMStatus == RCMStatus.Undefined.ToString();
        }

        /// <summary>
        /// The initial QC phase counts as done exactly when InitialPassDate has a value.
        /// </summary>
        private bool _HasInitialQCAlreadyCompleted(CartridgeLotDO cartridgeLot)
        {
            return (cartridgeLot.InitialPassDate == null ? false : true);
        }

        /// <summary>
        /// The cycle start is the test's measurement end time if present, otherwise the lot's
        /// creation time, otherwise the current time.
        /// </summary>
        private DateTime _GetQCCycleStartTime(CartridgeLotDO lot, TestRecordDO record)
        {
            DateTime qcCycleStartTime = DateTime.Now;

            if (record != null && record.MeasureEndTime != null)
            {
                qcCycleStartTime = record.MeasureEndTime.Value.DateTime;
            }
            else if (lot.CreateTime != null)
            {
                qcCycleStartTime = lot.CreateTime.Value.DateTime;
            }

            return qcCycleStartTime;
        }

        /// <summary>
        /// Goes back intervalDays from timeNow, but never to a point earlier than cutoffTime. For
        /// example, noon on day 10 with 7 days gives noon on day 3; a cutoff on day 5 moves the
        /// start to day 5.
        /// </summary>
        private DateTime _GetTimeWindowStartTime(DateTime timeNow, int intervalDays, DateTime? cutoffTime)
        {
            DateTime dateTime = timeNow.AddDays(-intervalDays);
            if (cutoffTime != null && cutoffTime > dateTime)
            {
                dateTime = cutoffTime.Value;
            }
            return dateTime;
        }

        /// <summary>
        /// Picks the CONTROL test with the latest MeasureEndTime. In LINQ to Objects, null sorts
        /// lowest, so tests without an end time come last in descending order.
        /// </summary>
        private TestRecordDO _GetLastestTest(CartridgeLotDO cartridgeLot)
        {
            TestRecordDO lastestTest = null;

            if (cartridgeLot != null && cartridgeLot.TestRecords != null && cartridgeLot.TestRecords.Count > 0)
            {
                lastestTest = cartridgeLot.TestRecords.Where(c => c.TestType.Name == "CONTROL").OrderByDescending(c => c.MeasureEndTime).FirstOrDefault();
            }

            return lastestTest;
        }

        /// <summary>
        /// Check if latest QC cycle has completed successfully for the given cartridge lot.
        /// </summary>
        /// <param name="cartridgeLot">Cartridge lot to process.</param>
        /// <returns>Relevant QC records, if any.</returns>
        private List<RCMQCRecordDO> _CheckForInitialQCCompletion(CartridgeLotDO cartridgeLot)
        {
            return _CheckForQCCompletionPerProfile(cartridgeLot, "Initial");
        }

        private List<RCMQCRecordDO> _CheckForPeriodicQCCompletion(CartridgeLotDO cartridgeLot)
        {
            return _CheckForQCCompletionPerProfile(cartridgeLot, "Periodic");
        }

        /// <summary>
        /// Saves one RCMQCRecordDO for the test against a freshly reloaded copy of the lot. The
        /// record holds the test time, device label, operator name, a pass flag and Credited set to
        /// false. Records left with a null CompleteDate are the ones _MarkRCMProfileComplete later
        /// stamps when a cycle completes.
        /// </summary>
        private void _CreateRCMProfileEntry(string rcmPhase, TestRecordDO record)
        {
            CartridgeLotDO lot = record.CartridgeLot;

            if (lot != null)
            {
                DataAccessor dao = new DataAccessor();
                var refreshedLot = dao.LoadQuery<CartridgeLotDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                                      .Where(c => c.ID == lot.ID).FirstOrDefault();
                if (refreshedLot != null)
                {
                    DateTime qcCycleStartTime = _GetQCCycleStartTime(refreshedLot, record);
                    var testTime = _GetTestTime(record);

                    DateTime? completionTime = null;
                    if (testTime != null && testTime < qcCycleStartTime)
                    {
                        if (lot.RCMQCRecords != null && lot.RCMQCRecords.Count > 0)
                        {
                            var latestQCRecord = lot.RCMQCRecords
                                                    .Where(c => c.QCTestTime <= testTime)
                                                    .OrderByDescending(c => c.QCTestTime).FirstOrDefault();
                            if (latestQCRecord != null)
                            {
                                completionTime = latestQCRecord.CompleteDate;
                            }
                        }
                    }
                    
                    RCMQCRecordDO qcRecord = new RCMQCRecordDO()
                    {
                        CartridgeLot = refreshedLot,
                        QCTestTime = testTime,
                        DeviceSerialNum = _GetDeviceSerialNum(record),
                        OperatorName = _GetOperatorName(record),
                        QCResultStatus = record.Status == "Passed",
                        CompleteDate = completionTime,
                        Credited = false
                    };
                    
                    qcRecord.SetState(DOState.NEW, true);
                    dao.SaveChanges(qcRecord);
                }
            }
        }

        /// <summary>
        /// Closes every open QC record for the lot (CompleteDate null) by stamping it with the
        /// cycle completion time, all in one save. Records that are already closed keep their
        /// earlier completion date.
        /// </summary>
        private void _MarkRCMProfileComplete(CartridgeLotDO cartridgeLot, DateTime cycleCompleteTime, List<RCMQCRecordDO> compliedTests)
        {
            if (cartridgeLot != null)
            {
                DataAccessor dao = new DataAccessor();
                var records = dao.LoadQuery<RCMQCRecordDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                                 .Where(c => c.CartridgeLot.ID == cartridgeLot.ID && c.CompleteDate == null);
                if (records != null && records.Count() > 0)
                {
                    var updatedList = new List<BaseDO>();
                    foreach (RCMQCRecordDO rec in records)
                    {
                        rec.CompleteDate = cycleCompleteTime;
                        rec.SetState(DOState.DIRTY, true);
                        updatedList.Add(rec);
                    }
                    if (updatedList.Count > 0)
                    {
                        dao.SaveChanges(updatedList);
                    }
                }                
            }
        }

        /// <summary>
        /// Near due means the due date falls between today's midnight and today plus the type's
        /// QCDueWarning days, both ends included. With a warning of 3 days and today D, a due date
        /// of D+2 is near due, D+4 is not yet, and D-1 is past due instead. Lots with no due date,
        /// no type, or no warning setting are never near due.
        /// </summary>
        private bool _IsQCNearDue(CartridgeLotDO lot, DateTime todayDate)
        {
            bool retVal = false;
            if (lot != null)
            {
                if(lot.NextQCDueDate != null && lot.CartridgeType != null && lot.CartridgeType.QCDueWarning != null)
                {
                    int warningInDays = lot.CartridgeType.QCDueWarning.Value;
                    DateTimeOffset warningDate = todayDate.AddDays(warningInDays);
                    if (warningDate >= lot.NextQCDueDate)
                    {
                        DateTimeOffset dueDate = todayDate;
                        if (dueDate <= lot.NextQCDueDate)
                        {
                            retVal = true;
                        }
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Past due means the next QC due date is strictly before today's midnight, so a lot due at
        /// any time today is not past due. Lots whose type has no QCDueWarning are never reported
        /// here either, because of the guard below.
        /// </summary>
        private bool _IsQCPastDue(CartridgeLotDO lot, DateTime todayDate)
        {
            bool retVal = false;
            if (lot != null)
            {
                if (lot.NextQCDueDate != null && lot.CartridgeType != null && lot.CartridgeType.QCDueWarning != null)
                {
                    DateTimeOffset todayTime = todayDate;
                    if (todayTime > lot.NextQCDueDate)
                    {
                        retVal = true;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Loads every cartridge type; returns an empty list when there are none.
        /// </summary>
        private List<CartridgeTypeDO> _LoadCartridgeTypes()
        {
            List<CartridgeTypeDO> list = new List<CartridgeTypeDO>();

            DataAccessor dao = new DataAccessor();
            IQueryable<CartridgeTypeDO> cartridgeTypes = dao.LoadQuery<CartridgeTypeDO>(System.Data.Objects.MergeOption.OverwriteChanges);

            if (cartridgeTypes != null && cartridgeTypes.Count() > 0)
            {
                list = cartridgeTypes.ToList();
            }

            return list;
        }

        private bool _CheckForInitialQCCompletionPerCriteria(CartridgeLotDO cartridgeLot)
        {
            bool isQCCompleted = false;

            return isQCCompleted;
        }

        private bool _CheckForPeriodicQCCompletionPerCriteria(CartridgeLotDO cartridgeLot)
        {
            bool isQCCompleted = false;

            return isQCCompleted;
        }

        private bool _CheckQCTestsAgainstCriteria(List<RCMQCRecordDO> qcTests, List<QCLevelDO> liquids)
        {
            bool isQCCompleted = false;

            return isQCCompleted;
        }

        private List<RCMQCRecordDO> _CheckForQCCompletionPerProfile(CartridgeLotDO lot, string rcmPhase)
        {
            List<RCMQCRecordDO> compliedQCRecords = null;

            return compliedQCRecords;
        }


        private bool _CheckForInitialQCCompletionPerProfile(CartridgeLotDO lot)
        {
            bool retVal = false;

            return retVal;
        }

        /// <summary>
        /// True when the span from startTime to endTime is at most the type's InitialQCTimeWindow
        /// in days, which counts as 0 when unset. With a 3-day window, a 2.5-day span passes and a
        /// 3.1-day span fails; a negative span always passes.
        /// </summary>
        private bool _IsInInitialWindow(DateTime startTime, DateTime endTime, CartridgeTypeDO type)
        {
            bool retVal = false;

            int intervalDays = type.InitialQCTimeWindow != null ? type.InitialQCTimeWindow.Value : 0;
            if ((endTime - startTime).TotalDays <= intervalDays)
                retVal = true;
            return retVal;
        }

        private bool _IsInPeriodicWindow(DateTime startTime, DateTime endTime, CartridgeTypeDO type)
        {
            bool retVal = false;

            int intervalDays = type.InitialQCTimeWindow != null ? type.InitialQCTimeWindow.Value : 0;
            if ((endTime - startTime).TotalDays <= intervalDays)
                retVal = true;
            return retVal;
        }

        private void _Audit(string lotID, string eventDesc, string detailInfo, string userID)
        {
            
        }

        /// <summary>
        /// Returns the QC level name for the file, or "-" when there is no file, no level, or an
        /// empty name.
        /// </summary>
        private string _GetQCFluidName(QCFileDefDO qcFile)
        {
            string qcName = "-";
            if (qcFile != null)
            {
                if (qcFile.QCLevelRef != null && !string.IsNullOrEmpty(qcFile.QCLevelRef.Name))
                {
                    qcName = qcFile.QCLevelRef.Name;
                }
            }
            return qcName;
        }

        /// <summary>
        /// Builds "first last" for the test's operator, putting "??" in place of a missing part,
        /// for example "&lt;first&gt; ??". It returns "-" when there is no operator or both names
        /// are empty.
        /// </summary>
        private string _GetOperatorName(TestRecordDO record)
        {
            string opName = "-";
            if (record.Operator != null)
            {
                if (!string.IsNullOrEmpty(record.Operator.FirstName) || !string.IsNullOrEmpty(record.Operator.LastName))
                {
                    string firstName = (string.IsNullOrEmpty(record.Operator.FirstName) ? "??" : record.Operator.FirstName);
                    string lastName = (string.IsNullOrEmpty(record.Operator.LastName) ? "??" : record.Operator.LastName);
                    opName = firstName + " " + lastName;
                }
            }
            return opName;
        }

        /// <summary>
        /// Produces "&lt;model name&gt; &lt;serial&gt;" or just the serial when the model name is
        /// missing, and "-" when the device or its serial ID is missing.
        /// </summary>
        private string _GetDeviceSerialNum(TestRecordDO record)
        {
            string deviceSerialNum = "-";
            if (record.Device != null && !string.IsNullOrEmpty(record.Device.SerialID))
            {
                deviceSerialNum = "";
                if (record.Device.DeviceModel != null && !string.IsNullOrEmpty(record.Device.DeviceModel.Name))
                {
                    deviceSerialNum += record.Device.DeviceModel.Name + " ";
                }
                deviceSerialNum += record.Device.SerialID;
            }
            return deviceSerialNum;
        }

        /// <summary>
        /// Returns the local clock time of MeasureEndTime with its offset dropped, or null when the
        /// test has no end time.
        /// </summary>
        private DateTime? _GetTestTime(TestRecordDO record)
        {
            DateTime? testTime = null;
            if (record.MeasureEndTime != null)
            {
                testTime = record.MeasureEndTime.Value.DateTime;
            }
            return testTime;
        }

        /// <summary>
        /// Lists lots usable on the given device: same device model as the reloaded device,
        /// expiring after the current moment, RCM status other than "Undefined", and both Enabled
        /// and Active. The device is reloaded by ID so its current DeviceModel is used.
        /// </summary>
        public List<RCMCartridgeLot> GetCartridgeLotList(DeviceDO _deviceDO)
        {
            List<RCMCartridgeLot> list = new List<RCMCartridgeLot>();


            _logInfo("GetCartridgeLotList");

            DataAccessor dao = new DataAccessor();
            DeviceDO device = dao.LoadQuery<DeviceDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                                 .Where(c => c.ID == _deviceDO.ID).FirstOrDefault();

            var cachedLotList = dao.LoadQuery<CartridgeLotDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                                    .Where(c => c.ExpirationDate > DateTime.Now  && 
                                                c.CartridgeType.DeviceModel.ID == device.DeviceModel.ID && 
                                                c.RCMStatus != "Undefined" &&
                                                c.Enabled == true &&
                                                c.Active == true);
            
            if (cachedLotList != null)
            {
                foreach (CartridgeLotDO lot in cachedLotList)
                {
                    RCMCartridgeLot rcmLot = _Convert2RCMCartridgeLot(lot);
                    list.Add(rcmLot);
                }
            }

            return list;
        }


        /// <summary>
        /// Stores lots received for a device, one save per lot. An existing lot, matched by LotNum,
        /// gets its status, next QC due date and both expiration dates overwritten. An unknown lot
        /// is created with a cartridge type found by name and method, or with a new type built from
        /// that method and the device's model.
        /// </summary>
        public void SaveCartridgeLots(List<RCMCartridgeLot> list, DeviceDO device)
        {
            DataAccessor dao = new DataAccessor();

            foreach (RCMCartridgeLot lot in list)
            {
                CartridgeLotDO cartridgeLot = dao.LoadQuery<CartridgeLotDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                                                   .Where(c => c.LotNum == lot.ID).FirstOrDefault();


                MethodDO method = dao.LoadQuery<MethodDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                                           .Where(c => c.Name == lot.Method).FirstOrDefault();


                DeviceModelDO devicemodel = dao.LoadQuery<DeviceModelDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                                                   .Where(c => c.Name == device.DeviceModel.Name).FirstOrDefault();

                // The type is matched on both lot name and method ID, so the same name under a
                // different method counts as a different type.
                CartridgeTypeDO cartridgeType = dao.LoadQuery<CartridgeTypeDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                                            .Where(c => c.Name == lot.Name && c.Method.ID == method.ID).FirstOrDefault();


                // The found or newly built type is only attached to newly created lots; an
                // existing lot keeps the type it already has.
                if (cartridgeType == null)
                {
                    cartridgeType = new CartridgeTypeDO();
                    cartridgeType.Name = lot.Name;                    
                    cartridgeType.Method = method;
                    cartridgeType.DeviceModel = devicemodel;
                }


                if (cartridgeLot != null)
                {
                    cartridgeLot.RCMStatus = lot.Status;
                    cartridgeLot.NextQCDueDate = lot.LockoutDate;
                    cartridgeLot.ExpirationDate = lot.ExpirationDate;
                    cartridgeLot.UDExpirationDate = lot.CustomerExpirationDate;
                    cartridgeLot.SetState(DOState.DIRTY, true);
                    dao.SaveChanges(cartridgeLot);
                }
                else
                {
                    cartridgeLot = new CartridgeLotDO();
                    cartridgeLot.LotNum = lot.ID;
                    cartridgeLot.RCMStatus = lot.Status;
                    cartridgeLot.CartridgeType = cartridgeType;
                    cartridgeLot.NextQCDueDate = lot.LockoutDate;
                    cartridgeLot.ExpirationDate = lot.ExpirationDate;
                    cartridgeLot.UDExpirationDate = lot.CustomerExpirationDate;
                    cartridgeLot.SetState(DOState.NEW, true);
                    dao.SaveChanges(cartridgeLot);
                }
            }

        }
        #endregion
    }
}
