/*
 * Every 15 seconds, a timer reclassifies the active lots of active cartridge types by setting each
 * lot's RCM tracking status, and sometimes its RCMStatus, from its expiration, usage and QC dates.
 * Each run loads the lots with a fresh DataAccessor and applies the rules in order, saving each
 * lot as soon as a rule changes it. Status names are turned into IDs through a static cache that
 * is filled on the first run and kept for the life of the process. The timer field, the lock, the
 * init flag and that cache are static, so one processor serves the whole process.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using System.Threading;

using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.InventoryManagement
{
    public class RCMTrackingStatusProcessor
    {
        /// <summary>
        /// Assigned only in StartTimer, so StopTimer must not be called before StartTimer has run.
        /// </summary>
        private static System.Timers.Timer aTimer;
        private static object _ThreadLock = new object();
        /// <summary>
        /// Set once _Init has filled _RCMTrackingStatusElements, which is never reloaded after
        /// that. Status rows added later are not seen while the process keeps running.
        /// </summary>
        private static bool _INITED = false;
        private static List<BaseElement> _RCMTrackingStatusElements = new List<BaseElement>();

        public static void StartTimer()
        {
            aTimer = new System.Timers.Timer();
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            // Interval is in milliseconds, so 15 * 1000 gives a tick every 15 seconds.
            aTimer.Interval = 15 * 1000;
            aTimer.Enabled = true;
            aTimer.Start();
        }

        public static void StopTimer()
        {
            aTimer.Stop();
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so a run that takes longer
        /// than 15 seconds can still be going when the next tick arrives.
        /// </summary>
        private static void OnTimedEvent(object source, ElapsedEventArgs e)
        {
            Process();
        }

        public static void Process()
        {
			// Serializes overlapping ticks and manual calls so that no two runs update the same
			// lots, or fill the status cache, at the same time.
			lock (_ThreadLock)
            {
                ExceptionStatusDO status = new ExceptionStatusDO();
                DMExceptionMgr.Process(() =>
                {
                    DataAccessor da = new DataAccessor();

                    _process(da);

                    da.Dispose();
                }, status, null);
            }
        }

        /// <summary>
        /// The rules run in a fixed order for each lot: expiration, then usage date, then the
        /// initial and periodic QC windows. A rule that ends in continue skips every later rule for
        /// that lot, and every change is saved right away.
        /// </summary>
        public static void _process(DataAccessor da)
        {
            _Init(da);

            // OverwriteChanges reloads the values from the database over any cached entity values,
            // so each tick sees the current lot data.
            List<CartridgeLotDO> lots = da.LoadQuery<CartridgeLotDO>(
                System.Data.Objects.MergeOption.OverwriteChanges)
                .Where(x => x.CartridgeType.Active == true && x.Active == true)
                .ToList();

            foreach (CartridgeLotDO lot in lots)
            {
                // This snapshot is taken once per lot and never refreshed, so later rules compare
                // against the status the lot had when it was loaded, not one a rule has just
                // saved.
                var trackingStatus = lot.RCMTrackingStatus != null ? lot.RCMTrackingStatus.Name : string.Empty;
                // rule #0
                if (trackingStatus == "AcceptancePending")
                {
                }
                else // other tracking status
                {
                    // rule #1 - lot expiration
                    if (lot.ExpirationDate == null)
                    {
                        // A lot with no expiration date is saved here as Received, and then the
                        // expired check below also matches it, saving it as ManufExpired with
                        // EXCLUDE and skipping the remaining rules.
                        lot.RCMTrackingStatusPKID = _GetRCMTrackingStatusID("Received");
                        lot.SetState(DOState.U);
                        da.SaveChanges(lot);
                    }
                    else if (lot.ExpirationDate != null &&
                       ( trackingStatus == "ManufExpired"
                        && lot.ExpirationDate.Value.Date > DateTime.Now.Date)
                        )
                    {
                        // A lot marked ManufExpired whose expiration date is now later than today
                        // is reopened as Untested and Received. Later rules still see the old
                        // snapshot "ManufExpired".
                        lot.RCMStatus = RCMStatus.Untested.ToString();
                        lot.RCMTrackingStatusPKID = _GetRCMTrackingStatusID("Received");
                        lot.SetState(DOState.U);
                        da.SaveChanges(lot);
                    }

                    // lot expired
                    if (lot.ExpirationDate == null || ( lot.ExpirationDate.Value.Date <= DateTime.Now.Date 
                        && trackingStatus != "ManufExpired" )
                        )
                    {
                        // Only a lot that is not already ManufExpired is changed here. An expired
                        // lot that is already ManufExpired falls through to the rules below.
                        lot.RCMStatus = "EXCLUDE";
                        lot.RCMTrackingStatusPKID = _GetRCMTrackingStatusID("ManufExpired");
                        lot.SetState(DOState.U);
                        da.SaveChanges(lot);

                        continue;
                    }
                }

                // rule #1-2 - Lot Usage Date (aka RM Expire Date)
                if (lot.UDExpirationDate != null && lot.ExpirationDate != null &&
                    lot.UDExpirationDate != DateTimeOffset.MinValue &&
                    lot.UDExpirationDate.Value.Date <= DateTime.Now.Date && lot.ExpirationDate.Value.Date > DateTime.Now.Date &&
                    trackingStatus != "RMTempExpQCOnly" &&
                    lot.RCMStatus == RCMStatus.Untested.ToString())
                {
                    // The usage date has passed but the lot itself has not expired, so an Untested
                    // lot is limited to QC only. The else branch sends it back to Received once
                    // its usage date lies in the future again.
                    lot.RCMTrackingStatusPKID = _GetRCMTrackingStatusID("RMTempExpQCOnly");
                    lot.SetState(DOState.U);
                    da.SaveChanges(lot);

                    continue;
                }
                else if (lot.UDExpirationDate != null && 
                    lot.UDExpirationDate.Value.Date > DateTime.Now.Date && trackingStatus == "RMTempExpQCOnly" &&
                    lot.RCMStatus == RCMStatus.Untested.ToString())
                {
                    lot.RCMTrackingStatusPKID = _GetRCMTrackingStatusID("Received");
                    lot.SetState(DOState.U);
                    da.SaveChanges(lot);
                }

                ///////////////////////////////
                // rile #1-3-1 Init Test Windows
                if (lot.RCMStatus != RCMStatus.Failed.ToString() && lot.RCMStatus != "Quarantined")
                {
                    // A lot with no in-service date is still in its initial QC phase, and the lot
                    // is timed from its oldest open QC record, one that is neither complete nor
                    // credited.
                    if (lot.InServiceDate == null)
                    {
                        var q = da.LoadQuery<RCMQCRecordDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                            .Where(c => c.CartridgeLot.ID == lot.ID
                            && c.CompleteDate == null && c.Credited == null)
                            .OrderBy(c => c.QCTestTime);

                        RCMQCRecordDO initQC = q.FirstOrDefault();
                        if (initQC != null)
                        {
                            // Example: an open QC test from 2.5 days ago with InitialQCTimeWindow
                            // 3 gives InitProgress, while the same test 4 days ago gives
                            // InitQCOnly. With no window set, neither branch is taken.
                            TimeSpan elapsedQC = DateTime.Now - DateUtilities.ConvertToDateTime(initQC.QCTestTime);
                            double totalElapsedDays = elapsedQC.TotalDays;

                            // #1-3-1
                            if (totalElapsedDays <= lot.CartridgeType.InitialQCTimeWindow && lot.CartridgeType.InitialQCTimeWindow != null
                                && lot.RCMStatus == RCMStatus.Untested.ToString() && trackingStatus != "InitProgress"
                                )
                            {
                                lot.RCMTrackingStatusPKID = _GetRCMTrackingStatusID("InitProgress");
                                lot.SetState(DOState.U);
                                da.SaveChanges(lot);
                            }
                            ////////////////////////////////////////
                            // rile #1-3-2 Init Test Windows exceeded
                            else if (totalElapsedDays > lot.CartridgeType.InitialQCTimeWindow && lot.CartridgeType.InitialQCTimeWindow != null
                                && lot.RCMStatus == RCMStatus.Untested.ToString() && trackingStatus != "InitQCOnly"
                                )
                            {
                                lot.RCMTrackingStatusPKID = _GetRCMTrackingStatusID("InitQCOnly");
                                lot.SetState(DOState.U);
                                da.SaveChanges(lot);
                            }   // #1-3-2                       
                        }   // if (initQC != null)
                    } 
                    else
                    {
                        // A null setup flag counts as false, so periodic QC rules apply only when
                        // the flag is explicitly true.
                        bool testingCurrently = lot.CartridgeType.RCMPeriodicCriteriaSetupActive ?? false;
                        if (testingCurrently)
                        {
                            // Example: if QC is due on day 10 at noon, with QCDueWarning 2 and
                            // GracePeriodHours 24, then from day 8 noon to day 10 noon the lot
                            // becomes PeriodicVerifyQC, until day 11 noon it becomes
                            // GracePeriodQCVerify, both as Due, and after that it becomes
                            // GracePeriodQCOnly as Untested.
                            if (lot.NextQCDueDate != null)
                            {
                                // #1-2
                                var qcDueWindow = lot.NextQCDueDate.Value.AddDays(
                                    Convert.ToDouble(lot.CartridgeType.QCDueWarning * -1));

                                var gracePeriodHours = lot.NextQCDueDate.Value.AddHours(
                                    Convert.ToDouble(lot.CartridgeType.GracePeriodHours));

                                if (DateTime.Now >= qcDueWindow
                                    && DateTime.Now <= lot.NextQCDueDate.Value
                                    && trackingStatus != "PeriodicVerifyQC")
                                    
                                {
                                    lot.RCMStatus = RCMStatus.Due.ToString();
                                    lot.RCMTrackingStatusPKID = _GetRCMTrackingStatusID("PeriodicVerifyQC");
                                    lot.SetState(DOState.U);
                                    da.SaveChanges(lot);
                                    continue;
                                }

                                if (DateTime.Now <= gracePeriodHours 
                                    && DateTime.Now > lot.NextQCDueDate.Value 
                                    && trackingStatus != "GracePeriodQCVerify")
                                {
                                    lot.RCMStatus = RCMStatus.Due.ToString();
                                    lot.RCMTrackingStatusPKID = _GetRCMTrackingStatusID("GracePeriodQCVerify");
                                    lot.SetState(DOState.U);
                                    da.SaveChanges(lot);
                                    continue; // #1-2
                                }

                                if (DateTime.Now > gracePeriodHours && trackingStatus != "GracePeriodQCOnly")
                                {
                                    lot.RCMStatus = RCMStatus.Untested.ToString();
                                    lot.RCMTrackingStatusPKID = _GetRCMTrackingStatusID("GracePeriodQCOnly");
                                    lot.SetState(DOState.U);
                                    da.SaveChanges(lot);
                                }
                            }   // if NextQCDueDate
                        } // testingCurrently
                    }   // if lot.InServiceDate else
                } // if (lot.RCMStatus ==
            }   // foreach

        } // _process


        /// <summary>
        /// The name must exactly match the name of a status loaded by _Init, compared
        /// case-sensitively. If no name matches, FirstOrDefault returns null and reading its ID
        /// throws.
        /// </summary>
        private static long _GetRCMTrackingStatusID(string name)
        {
            var q = _RCMTrackingStatusElements.Where(c => c.Name == name);
            BaseElement r = q.FirstOrDefault();
            return r.ID;
        }

        private static void _Init(DataAccessor da)
        {
            // Once the flag is set, later calls return at once and the cache stays as it was first
            // loaded.
            if (_INITED) return;

            var q1 = da.LoadQuery<RCMTrackingStatusDO>(
                System.Data.Objects.MergeOption.OverwriteChanges);
            
            foreach(RCMTrackingStatusDO o in q1)
            {
                _RCMTrackingStatusElements.Add(new BaseElement 
                { ID = o.ID, Name = o.Name });
            }
            _INITED = true;
        }

    } // class

    /// <summary>
    /// A pair of ID and name copied from each tracking-status row, so that the rules can look up
    /// IDs by name without querying the database again.
    /// </summary>
    class BaseElement
    {
        public long ID { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// A plain data holder in which every field, the expiration date included, is stored as given,
    /// with no parsing or validation.
    /// </summary>
    public class RevisedControlLotDO
    {
        public string LotNum { get; set; }
        public string LotType { get; set; }
        public string ControlLevel { get; set; }
        public string ExpirationDate { get; set; }
        public string Manufacturer { get; set; }
        public string DeviceModel { get; set; }
        public Boolean Active { get; set; }
    }
}
