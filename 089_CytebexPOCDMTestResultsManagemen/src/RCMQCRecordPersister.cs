/*
 * Records one incoming control test result against a cartridge lot. Once every control setup for
 * the lot's phase has enough replicate results, it credits those results, moves the lot's status
 * forward and works out the next due date. Save is the entry point: it keeps the input in a static
 * field and drops results for unknown, excluded, expired or fully replicated lots. It then picks
 * the phase, which is Initial until the lot has an in-service date and Periodic after that, and
 * calls CreateNewRCMQCRecord followed by ProcessCredit. ProcessCredit reads the device model from
 * that static field, so Save must run first. Due dates and frequency labels both come from the
 * cartridge type's serialized schedule string.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.Utilities.Serialization;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System;
using System.Linq;

namespace Cytebex.POC.DM.TestResultsManagement
{
    /// <summary>
    /// All members are static, so every caller shares the one input field below.
    /// </summary>
    public class RCMQCRecordPersister
    {
        /// <summary>
        /// Set at the start of Save and read by ProcessCredit for the device model key on history
        /// rows. A direct call to ProcessCredit sees whatever the last Save stored here.
        /// </summary>
        public static RCMQCRecordInputDTO _rcmQCRecordinputDTO;
        /// <summary>
        /// Every rejection is a bare return with nothing reported, so the caller cannot tell a
        /// skipped result from a stored one.
        /// </summary>
        public static void Save(RCMQCRecordInputDTO rcmQCRecordinputDTO)
        {
            _rcmQCRecordinputDTO = rcmQCRecordinputDTO;
            var da = new DataAccessor();

            // OverwriteChanges makes each query replace any cached entity values with the stored
            // ones. When lot numbers repeat, the first match is used. An unknown lot number ends
            // processing.
            var cartLot = da.LoadQuery<Cytebex.POC.Framework.CartridgeLotDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.LotNum == rcmQCRecordinputDTO.CartridgeLotNum).FirstOrDefault();
            if (cartLot == null)
            {
                return;
            }

            var inputcontrolName = "";
            // Both the enum name and the upper-case literal are checked, so either spelling stored
            // on the lot stops processing.
            if (cartLot.RCMStatus == Cytebex.POC.Framework.RCMStatus.Exclude.ToString() || cartLot.RCMStatus == "EXCLUDE")
            {
                return;
            }
            // A lot with no tracking status gets an empty name, so neither of the names below
            // matches it.
            var cartName = cartLot.RCMTrackingStatus != null ? cartLot.RCMTrackingStatus.Name : "";
            if (cartName == "RMTempExpQCOnly" || cartName == "ManufExpired")
            {
                return;
            }
            // Only the date parts are compared, so a lot expiring today is already rejected. For
            // example, expiry on 10 Mar with the current time 10 Mar 15:00 gives 10 Mar <= 10 Mar,
            // and Save returns.
            if (cartLot.ExpirationDate != null && cartLot.ExpirationDate.Value.Date <= DateTime.Now.Date)
            {
                return;
            }
            // DateTimeOffset.MinValue is treated like null, meaning no user-defined expiry.
            if (cartLot.UDExpirationDate != null && cartLot.UDExpirationDate != DateTimeOffset.MinValue
                && cartLot.UDExpirationDate.Value.Date <= DateTime.Now.Date)
            {
                return;
            }

            // The control type is matched by exact name. Its name and ID are kept for the setup
            // lookup and for ProcessCredit.
            var controlType = da.LoadQuery<Cytebex.POC.Framework.ControlTypeDO>(System.Data.Objects.MergeOption.OverwriteChanges).FirstOrDefault(x => x.Name == rcmQCRecordinputDTO.ControlName);
            long controlTypePKID;
            if (controlType != null)
            {
                inputcontrolName = controlType.Name;
                controlTypePKID = controlType.ID;
            }
            else
            {
                return;
            }


            // A lot with no in-service date has never been accepted, so its results count toward
            // the Initial phase.
            var phase = cartLot.InServiceDate == null ? "Initial" : "Periodic";


            // The setup is keyed by the cartridge type ID from the input, not from the lot,
            // together with the control name and the phase. With no setup, the control is not
            // tracked in this phase.
            var rcmQCSetup = da.LoadQuery<Cytebex.POC.Framework.RCMQCSetupDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.CartridgeType.ID == rcmQCRecordinputDTO.CartridgeTypePKID
                           && c.ControlType.Name == inputcontrolName && c.RCMPhase == phase).FirstOrDefault();

            if (rcmQCSetup == null)
            {
                return;
            }

            // Counts only open records for this setup and lot, meaning no complete date and
            // Credited still null.
            var qCRecords = da.LoadQuery<RCMQCRecordDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                            .Where(x => x.RCMQCSetup.ID == rcmQCSetup.ID && x.CartridgeLot.ID == cartLot.ID && x.CompleteDate == null && x.Credited == null).Count();

            // A full set of replicates blocks the result only when the lot is already Accepted or
            // PendingAcceptance. For example, with ReplicaCount 2, two open records and status
            // InitProgress, processing continues and a third record is added.
            if (qCRecords >= rcmQCSetup.ReplicaCount)
            {
                if (cartLot.RCMTrackingStatus?.Name == "Accepted" || cartLot.RCMTrackingStatus?.Name == "PendingAcceptance")
                {
                    return;
                }
            }
            switch (phase)
            {
                case "Initial":
                    // The width of the initial credit window, in days.
                    var qDays = Convert.ToInt32(cartLot.CartridgeType.InitialQCTimeWindow);
                    // The newest open record for the lot across every setup, not just this one.
                    var latestRecord = da.LoadQuery<RCMQCRecordDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.CartridgeLot.ID == cartLot.ID
                    && c.CompleteDate == null && c.Credited == null)
                        .OrderByDescending(c => c.QCTestTime).FirstOrDefault();
                    if (latestRecord != null)
                    {
                        // Rejects a result that is older than the newest open record by more than
                        // the window's whole days. With a 3-day window and the newest record at 10
                        // Mar 00:00, a test at 6 Mar 12:00 gives 3 days and is kept. A test at 5
                        // Mar 23:00 gives 4 days and is rejected.
                        if (rcmQCRecordinputDTO.TestTime.DateTime < latestRecord.QCTestTime && (latestRecord.QCTestTime.Value - rcmQCRecordinputDTO.TestTime.DateTime).Days > qDays)
                        {
                            return;
                        }
                    }
                    if (cartLot.RCMTrackingStatus?.Name == "InitQCOnly")
                    {
                        //invalid old InitQCOnly records
                        var QCDueDate = rcmQCRecordinputDTO.TestTime.DateTime.AddDays(qDays * -1);
                        // The cutoff is the test time minus the window; for example, a test on 20
                        // Mar with 3 days gives 17 Mar. The query selects open records older than
                        // the cutoff whose Credited is not false, oldest first, so logs[0] is the
                        // earliest.
                        var logs = da.LoadQuery<RCMQCRecordDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                       .Where(x => x.CartridgeLot.ID == cartLot.ID && x.CompleteDate == null && (x.Credited != false || x.Credited == null) && x.QCTestTime < QCDueDate).OrderBy(x => x.QCTestTime).ToList();
                        // The history object is always created, but it is filled in and marked
                        // Created only when stale records exist. It is never passed to SaveChanges
                        // itself; it is attached only through the records below.
                        var history = new RCMHistoryDO();
                        if (logs.Count > 0)
                        {
                            var now = DateTime.Now;
                            history.Phase = phase;
                            history.DeviceModelPKID = _rcmQCRecordinputDTO.DeviceModelPKID;
                            history.CreateTime = now;
                            history.Frequency = getQCfrequency(cartLot.CartridgeType.RCMSchedule);
                            history.CreditWindow = cartLot.CartridgeType.InitialQCTimeWindow;
                            history.GracePeriod = cartLot.CartridgeType.GracePeriodHours;
                            history.SequenceNum = Guid.NewGuid();
                            // The window start comes from the oldest stale record, and the due
                            // time is that start plus the window days.
                            history.CreditWindowStartDTT = logs[0].QCTestTime;
                            if (logs[0].QCTestTime != null && cartLot.CartridgeType.InitialQCTimeWindow != null)
                            {
                                history.QCDueDTT = logs[0].QCTestTime?.AddDays(qDays);
                            }
                            history.SetState(DOState.Created);
                        }
                        // Each stale record is completed, credited, linked to the history and
                        // saved on its own.
                        foreach (var log in logs)
                        {
                            log.CompleteDate = DateTime.Now;
                            log.RCMHistory = history;
                            log.Credited = true;
                            log.SetState(DOState.Modified);
                            da.SaveChanges(log);
                        }
                        // Recounts open records for this setup now that the stale ones are closed.
                        // If a full replicate set is still open, the new result is dropped.
                        var latestRecords = da.LoadQuery<RCMQCRecordDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(x => x.RCMQCSetup.ID == rcmQCSetup.ID && x.CartridgeLot.ID == cartLot.ID
                            && x.CompleteDate == null && x.Credited == null).Count();
                        if (latestRecords >= rcmQCSetup.ReplicaCount)
                        {
                            return;
                        }
                    }
                    // The new record is saved before ProcessCredit runs, so it counts toward the
                    // replicate check there.
                    CreateNewRCMQCRecord(rcmQCRecordinputDTO, cartLot, rcmQCSetup, da);

                    ProcessCredit(cartLot, da, phase, controlTypePKID);

                    // ProcessCredit may already have replaced the tracking status with Accepted or
                    // AcceptancePending on this same object. In that case this check no longer
                    // matches, and InitProgress is not applied.
                    if (cartLot.RCMTrackingStatus?.Name == "Received" || cartLot.RCMTrackingStatus?.Name == "InitQCOnly")
                    {
                        var rcmTrackingStatus = da.LoadQuery<Cytebex.POC.Framework.RCMTrackingStatusDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.Name == "InitProgress").FirstOrDefault();
                        if (rcmTrackingStatus != null)
                        {
                            cartLot.RCMTrackingStatus = rcmTrackingStatus;
                            cartLot.SetState(DOState.Modified);
                            da.SaveChanges(cartLot);
                        }
                    }
                    break;
                case "Periodic":
                    // A null flag counts as inactive, and then periodic results are never stored.
                    if (cartLot.CartridgeType.RCMPeriodicCriteriaSetupActive ?? false)
                    {
                        // A periodic result is taken only for a lot that has passed before, has
                        // status BEPOverdue or PENDINGQC, and has a due date.
                        if (cartLot.LastQCPassDate != null && (cartLot.RCMStatus == RCMStatus.BEPOverdue.ToString() || cartLot.RCMStatus == RCMStatus.PENDINGQC.ToString()) && cartLot.NextQCDueDate != null)
                        {
                            // The window opens QCDueWarning days before the due date. A due date
                            // of 20 Mar with a warning of 2 opens on 18 Mar, so a test on 17 Mar
                            // is dropped.
                            var nextQCDueTime = cartLot.NextQCDueDate.Value.AddDays((cartLot.CartridgeType.QCDueWarning ?? 0) * -1);
                            if (rcmQCRecordinputDTO.TestTime.DateTime < nextQCDueTime)
                            {
                                return;
                            }
                            CreateNewRCMQCRecord(rcmQCRecordinputDTO, cartLot, rcmQCSetup, da);

                            ProcessCredit(cartLot, da, phase, controlTypePKID);
                        }
                    }
                    break;
                default:
                    break;
            }
            da.Dispose();
        }
        /// <summary>
        /// The new record starts open, with no complete date and Credited null, so the open-record
        /// queries in Save and ProcessCredit count it. The operator name is the three parts joined
        /// by single spaces, so an empty middle name gives two spaces in a row. QCResultStatus is
        /// always true, and SequenceNum is always Guid.Empty.
        /// </summary>
        private static void CreateNewRCMQCRecord(RCMQCRecordInputDTO rcmQCRecordinputDTO, CartridgeLotDO cartLot,
                                        RCMQCSetupDO rcmQCSetup, DataAccessor da)
        {
            var newQCRecord = new RCMQCRecordDO()
            {
                CartridgeLot = cartLot,
                QCTestTime = rcmQCRecordinputDTO.TestTime.DateTime,
                OperatorName = rcmQCRecordinputDTO.OperatorFirstName + " " + rcmQCRecordinputDTO.OperatorMiddleName + " " + rcmQCRecordinputDTO.OperatorLastName,
                RCMQCSetup = rcmQCSetup,
                DeviceSerialNum = rcmQCRecordinputDTO.SerialID,
                QCResultStatus = true,
                CreateTime = DateTime.Now,
                SequenceNum = Guid.Empty
            };
            newQCRecord.SetState(DOState.Created);
            da.SaveChanges(newQCRecord);
        }
        /// <summary>
        /// Credits results only when every setup of the cartridge type for this phase has at least
        /// its replica count inside the active window. It then updates the lot's status and dates,
        /// writes a history row, closes the open records and saves the lot.
        /// </summary>
        public static void ProcessCredit(CartridgeLotDO cartLot, DataAccessor da, string phase, long controlTypePKID)
        {
            //check replica and credit status
            DateTime latestQCTestTime = DateTime.Now;
            // Takes the newest record for the lot in any state. The current time is used when
            // there are none.
            var latestRecord1 = da.LoadQuery<RCMQCRecordDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.CartridgeLot.ID == cartLot.ID).OrderByDescending(c => c.QCTestTime).FirstOrDefault();
            DateTime activeQCStartDateTime = DateTime.Now;
            if (latestRecord1 != null && latestRecord1.QCTestTime != null)
            {
                latestQCTestTime = latestRecord1.QCTestTime.Value;
            }

            if (phase == "Initial")
            {
                int qDays = cartLot.CartridgeType.InitialQCTimeWindow != null ? Convert.ToInt32(cartLot.CartridgeType.InitialQCTimeWindow) : 0;
                // The Initial window runs back from the newest test time; for example, a newest
                // test on 15 Mar with a 3-day window starts it on 12 Mar. A null window gives 0
                // days, so the window starts at the newest test itself.
                activeQCStartDateTime = latestQCTestTime.AddDays(-1 * qDays);
            }
            if (phase == "Periodic")
            {
                // The Periodic window starts QCDueWarning days before the lot's due date, or
                // before the current time when there is no due date.
                int QCDueWarning1 = cartLot.CartridgeType.QCDueWarning != null ? Convert.ToInt32(cartLot.CartridgeType.QCDueWarning) : 0;
                var nextQCDate = cartLot.NextQCDueDate;
                var nextQCDueTime = DateTime.Now;
                if (nextQCDate != null)
                {
                    nextQCDueTime = nextQCDate.Value.DateTime;
                }
                activeQCStartDateTime = nextQCDueTime.AddDays(-1 * QCDueWarning1);
            }
            // This count includes completed and credited records, so replicates that were already
            // credited inside the window still count.
            var qcRecords = da.LoadQuery<RCMQCRecordDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                .Where(c => c.CartridgeLot.ID == cartLot.ID && c.QCTestTime >= activeQCStartDateTime).ToList();

            var rcmSetups = da.LoadQuery<RCMQCSetupDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                            .Where(c => c.CartridgeType.ID == cartLot.cartridgeTypePKID && c.RCMPhase == phase).ToList();

            // The first setup that falls short returns with nothing changed. For example, setups
            // needing 2 and 3 with 2 and 2 records stop at the second. An empty setup list passes
            // straight through.
            foreach (var rcmSetup in rcmSetups)
            {
                int validRecordCount = qcRecords.Where(c => c.RCMQCSetup.ID == rcmSetup.ID).Count();
                if (validRecordCount < rcmSetup.ReplicaCount)
                {
                    return;
                }
            }


            var latestRecords = da.LoadQuery<RCMQCRecordDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                .Where(c => c.CartridgeLot.ID == cartLot.ID && c.CompleteDate == null && c.Credited == null).ToList();
            // The newest open record gives the pass dates set below.
            var latestRecord = latestRecords.OrderByDescending(c => c.QCTestTime).First();

            //RCM Status
            if (phase == "Initial")
            {
                cartLot.LastQCPassDate = latestRecord.QCTestTime != null ? latestRecord.QCTestTime.Value : (DateTimeOffset?)null;
                cartLot.InitialPassDate = latestRecord.QCTestTime != null ? latestRecord.QCTestTime.Value : (DateTimeOffset?)null;
                // With temperature monitoring required, a lot is Accepted only if its receiving
                // strip is Pass and the type auto-activates. Without it, auto-activation alone
                // decides. Every other case becomes AcceptancePending.
                bool Certification = cartLot.CartridgeType.TemperatureMonitorRequired ?? false;
                string temperatuerStatus = "";
                if (Certification)
                {
                    if (cartLot.ReceivingTemperatureStrip == "Pass")
                    {
                        if (cartLot.CartridgeType.AfterInitialPassAction == "AutoActivate")
                            temperatuerStatus = "Accepted";
                        else
                            temperatuerStatus = "AcceptancePending";
                    }
                    else
                        temperatuerStatus = "AcceptancePending";
                }
                else if (cartLot.CartridgeType.AfterInitialPassAction == "AutoActivate")
                {
                    temperatuerStatus = "Accepted";
                }
                else
                    temperatuerStatus = "AcceptancePending";


                if (temperatuerStatus == "Accepted")
                {
                    // Acceptance makes the lot Active and sets its in-service date, so later
                    // results for this lot take the Periodic path in Save.
                    cartLot.RCMStatus = RCMStatus.Active.ToString();
                    cartLot.InServiceDate = latestRecord.QCTestTime != null ? latestRecord.QCTestTime.Value : (DateTimeOffset?)null;
                    var rcmtrackingstatus = da.LoadQuery<RCMTrackingStatusDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.Name == "Accepted").FirstOrDefault();
                    if (rcmtrackingstatus != null)
                    {
                        cartLot.RCMTrackingStatus = rcmtrackingstatus;
                    }
                }
                else
                {
                    // RCMStatus and the in-service date stay as they were, so the lot remains in
                    // the Initial phase.
                    var rcmtrackingstatus = da.LoadQuery<RCMTrackingStatusDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.Name == "AcceptancePending").FirstOrDefault();
                    if (rcmtrackingstatus != null)
                    {
                        cartLot.RCMTrackingStatus = rcmtrackingstatus;
                    }
                }
            }
            else if (phase == "Periodic")
            {
                // A periodic pass always reactivates the lot and re-marks it Accepted.
                cartLot.RCMStatus = RCMStatus.Active.ToString();
                cartLot.LastQCPassDate = latestRecord.QCTestTime != null ? latestRecord.QCTestTime.Value : (DateTimeOffset?)null;
                var rcmtrackingstatus = da.LoadQuery<RCMTrackingStatusDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.Name == "Accepted").FirstOrDefault();
                if (rcmtrackingstatus != null)
                {
                    cartLot.RCMTrackingStatus = rcmtrackingstatus;
                }
            }

            DateTimeOffset? newNextDueDate = null;
            // The old due date is captured before any recalculation, because the periodic history
            // below records it.
            var nextQCDueDate = cartLot.NextQCDueDate;
            if (cartLot.InServiceDate != null)
            {
                if (cartLot.CartridgeType.RCMPeriodicCriteriaSetupActive ?? false)
                {
                    // The computed date is stored only when a testing due time is configured.
                    // Otherwise it is discarded, and NextQCDueDate is left unchanged.
                    newNextDueDate = CalculateNextQCDueDate(cartLot);
                    if (!string.IsNullOrEmpty(cartLot.CartridgeType.TestingDueTime) && newNextDueDate != null)
                    {
                        // Accepts "H:mm" or "h:mm AM/PM". For "2:30 PM", the parts are "2" and "30
                        // PM", the minutes become 30, and the hours become 2 % 12 + 12 = 14.
                        // "12:15 PM" gives 12. An AM time keeps its hour as written, so "9:05 AM"
                        // gives 9:05.
                        var value = cartLot.CartridgeType.TestingDueTime.Split(':');
                        var hours = Convert.ToInt32(value[0].Trim());
                        int minutes;
                        if (cartLot.CartridgeType.TestingDueTime.ToUpper().Contains("AM") || cartLot.CartridgeType.TestingDueTime.ToUpper().Contains("PM"))
                        {
                            var minTemp = "0";
                            if (cartLot.CartridgeType.TestingDueTime.ToUpper().Contains("AM"))
                            {
                                minTemp = value[1].ToUpper().Replace("AM", "");
                            }
                            if (cartLot.CartridgeType.TestingDueTime.ToUpper().Contains("PM"))
                            {
                                minTemp = value[1].ToUpper().Replace("PM", "");
                            }
                            minutes = Convert.ToInt32(minTemp);
                            if (cartLot.CartridgeType.TestingDueTime.Contains("PM"))
                            {
                                hours = (hours % 12) + 12;
                            }
                        }
                        else
                        {
                            minutes = Convert.ToInt32(value[1].Trim());
                        }
                        // Keeps the calculated day and replaces its time of day with the
                        // configured time and zero seconds.
                        newNextDueDate = new DateTime(newNextDueDate.Value.Year, newNextDueDate.Value.Month, newNextDueDate.Value.Day, hours, minutes, 0);
                        cartLot.NextQCDueDate = newNextDueDate;
                    }
                }
            }

            // While acceptance is pending, no history is written and the records stay open, so a
            // later credit can still claim them. The lot itself is still saved at the end.
            if (cartLot.RCMTrackingStatus.Name != "AcceptancePending")
            {
                //history
                var now = DateTime.Now;
                // The history row is saved first so the credited records can reference it.
                var rcmHistory = new RCMHistoryDO
                {
                    Phase = phase,
                    DeviceModelPKID = _rcmQCRecordinputDTO.DeviceModelPKID,
                    CreateTime = now,
                    Frequency = getQCfrequency(cartLot.CartridgeType.RCMSchedule),
                    CreditWindow = phase == "Initial" ? cartLot.CartridgeType.InitialQCTimeWindow : cartLot.CartridgeType.QCDueWarning,
                    GracePeriod = cartLot.CartridgeType.GracePeriodHours,
                    SequenceNum = Guid.NewGuid()
                };
                rcmHistory.SetState(DOState.Created);
                da.SaveChanges(rcmHistory);

                // m marks the first record credited across all setups. Only that record sets the
                // window start and due time, which come from the earliest open record of whichever
                // setup is handled first.
                var m = 0;
                foreach (var rcmSetup in rcmSetups)
                {
                    var replicaCredits = da.LoadQuery<RCMQCRecordDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                        .Where(c => c.CartridgeLot.ID == cartLot.ID && c.RCMQCSetup.ID == rcmSetup.ID && c.CompleteDate == null && c.Credited == null)
                        .OrderBy(c => c.QCTestTime)
                        .ToList();
                    foreach (var replicaCredit in replicaCredits)
                    {
                        replicaCredit.Credited = true;
                        replicaCredit.CompleteDate = now;
                        if (m == 0)
                        {
                            rcmHistory.CreditWindowStartDTT = replicaCredit.QCTestTime;
                            if (replicaCredit.QCTestTime != null)
                            {
                                if (cartLot.CartridgeType.InitialQCTimeWindow != null && phase == "Initial")
                                {
                                    var qDays = Convert.ToInt32(cartLot.CartridgeType.InitialQCTimeWindow);
                                    rcmHistory.QCDueDTT = replicaCredit.QCTestTime.Value.AddDays(qDays);
                                }
                            }
                            if (phase == "Periodic")
                            {
                                // For Periodic, the due time recorded is the lot's due date from
                                // before this recalculation.
                                rcmHistory.QCDueDTT = nextQCDueDate.Value.DateTime;
                            }
                            m++;
                        }
                        replicaCredit.RCMHistory = rcmHistory;

                        replicaCredit.SetState(DOState.Modified);

                        da.SaveChanges(replicaCredit);
                    }
                }
            }

            // Saves the lot in every case that got past the replicate check, including pending
            // acceptance.
            da.SaveChanges(cartLot);
        }

        /// <summary>
        /// Starts from the current due date, or from the last pass date when there is none, and
        /// advances one schedule step. If the result is still in the past, it steps from now
        /// instead. For example, with a daily schedule, a base of 1 Mar and now 10 Mar, the first
        /// step gives 2 Mar, and the second gives 11 Mar at the current time.
        /// </summary>
        public static DateTimeOffset? CalculateNextQCDueDate(CartridgeLotDO cartLot)
        {
            DateTimeOffset? nextDate = cartLot.NextQCDueDate == null ? cartLot.LastQCPassDate : cartLot.NextQCDueDate;
            nextDate = getQCDueDate(nextDate, cartLot);
            if (nextDate != null && nextDate < DateTime.Now)
            {
                nextDate = getQCDueDate(DateTime.Now, cartLot);
            }
            return nextDate;
        }


        /// <summary>
        /// Advances a date by one step of the cartridge type's schedule. An empty schedule or an
        /// unrecognized type returns the input unchanged.
        /// </summary>
        public static DateTimeOffset? getQCDueDate(DateTimeOffset? nextQCDueDate, CartridgeLotDO cartLot)
        {
            if (!string.IsNullOrEmpty(cartLot.CartridgeType.RCMSchedule))
            {
                var rcmSchedule = cartLot.CartridgeType.RCMSchedule;
                RCMSchedular param = Serializer.SerializeFromString<RCMSchedular>(rcmSchedule);
                if (param.Type == ScheduleType.Daily)
                {
                    nextQCDueDate = nextQCDueDate.Value.AddDays(1);
                }
                else if (param.Type == ScheduleType.Weekly)
                {
                    nextQCDueDate = GetNextWeekday(nextQCDueDate, param.WeekDay);
                }
                else if (param.Type == ScheduleType.Monthly)
                {
                    // Moves to the next month, then picks the configured nth weekday of that
                    // month.
                    nextQCDueDate = GetNthWeekofMonth(nextQCDueDate.Value.AddMonths(1), param.weekOfMonth, param.WeekDay);
                }
                else if (param.Type == ScheduleType.DaysInterval)
                {
                    nextQCDueDate = nextQCDueDate.Value.AddDays(param.DayInterval);
                }
            }
            return nextQCDueDate;
        }

        /// <summary>
        /// WeekDay is cast to DayOfWeek by numeric value, and the time of day is dropped. When
        /// today falls earlier in the week than the target, the search starts a week ahead.
        /// Otherwise it starts tomorrow. Monday to Wednesday gives nine days later, Friday to
        /// Wednesday gives five, and Wednesday to Wednesday gives seven.
        /// </summary>
        static DateTime GetNextWeekday(DateTimeOffset? currdate, WeekDay weekday)
        {
            DayOfWeek dayOfWeek = (DayOfWeek)weekday;
            DateTime resultDate = new DateTime(currdate.Value.DateTime.Year, currdate.Value.DateTime.Month, currdate.Value.DateTime.Day);
            if (currdate.Value.DateTime.DayOfWeek < dayOfWeek)
                resultDate = resultDate.AddDays(7);
            else
                resultDate = resultDate.AddDays(1);
            while (resultDate.DayOfWeek != dayOfWeek)
                resultDate = resultDate.AddDays(1);
            return resultDate;
        }

        /// <summary>
        /// Finds the first matching weekday of the month, then adds whole weeks. In a month
        /// starting on Tuesday, the second Monday is the 1st plus 6 days, giving the 7th, plus 7
        /// days, giving the 14th.
        /// </summary>
        public static DateTimeOffset? GetNthWeekofMonth(DateTimeOffset? currdate, WeekOfMonth weekOfMonth, WeekDay weekday)
        {
            var date = new DateTime(currdate.Value.DateTime.Year, currdate.Value.DateTime.Month, 1);
            DayOfWeek dayOfTheWeek = (DayOfWeek)weekday;
            int nth = (int)weekOfMonth;
            return FindNext(date, dayOfTheWeek).Value.DateTime.AddDays((nth - 1) * 7);
        }

        private static DateTimeOffset? FindNext(DateTimeOffset? date, DayOfWeek dayOfWeek)
        {
            // Gives an offset of 0 to 6 days, wrapping by a week when the target day comes earlier
            // in the week than the date.
            return date.Value.DateTime.AddDays((dayOfWeek < date.Value.DateTime.DayOfWeek ? 7 : 0) + dayOfWeek - date.Value.DateTime.DayOfWeek);
        }

        /// <summary>
        /// Builds the display label for a schedule string and returns an empty string when there is
        /// no schedule. Each known type replaces the enum name with a localized label, and any
        /// other type keeps its enum name.
        /// </summary>
        public static string getQCfrequency(string RCMSchedule)
        {
            string frequency = "";
            if (!string.IsNullOrEmpty(RCMSchedule))
            {
                RCMSchedular param = Serializer.SerializeFromString<RCMSchedular>(RCMSchedule);
                frequency = param.Type.ToString();
                if (param.Type == ScheduleType.Weekly)
                {
                    frequency = LabelMgr.GetParameterizedLabel("WeeklyFrequency_1", LabelMgr.GetRuntimeLabel(param.WeekDay.ToString()));
                }
                if (param.Type == ScheduleType.Monthly)
                {
                    frequency = LabelMgr.GetParameterizedLabel("MonthlyFrequency_2", LabelMgr.GetRuntimeLabel(param.weekOfMonth.ToString()), LabelMgr.GetRuntimeLabel(param.WeekDay.ToString()));
                }
                if (param.Type == ScheduleType.DaysInterval)
                {
                    frequency = LabelMgr.GetParameterizedLabel("DaysInterval_1", param.DayInterval.ToString());
                }
                if (param.Type == ScheduleType.Daily)
                {
                    frequency = InventoryLabelConstants.Daily;
                }
            }
            return frequency;
        }
    }
}
