/*
 * Manages cartridge inventory for the data layer: cartridge types and their stock warning levels,
 * cartridge lots with their receiving details and facility assignments, control lots with analyte
 * ranges, and the QC schedule configured per cartridge type. Most public methods take a caller's
 * DataAccessor and load entities with MergeOption.OverwriteChanges, so reads reflect stored values
 * rather than unsaved edits in the same context. Updates follow one pattern: compare each incoming
 * value with the stored one, collect a DetailInfoDTO for every change, mark entities with
 * SetState, call SaveChanges, then write one audit trail entry when any detail was collected. Lot
 * updates also drive the QC acceptance state through MapAcceptanceToRCMStatus and may start a
 * lot's initial QC history and schedule its next QC due date. Static helpers read the
 * CartridgeLotQCEnabled system setting and device model names, and these change which acceptance
 * rules apply.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.Utilities.Serialization;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.TestResultsManagement;
using Cytebex.POC.DM.UserServerUIService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.InventoryManagement
{
    /// <summary>
    /// Holds no fields, so each call depends only on its arguments, the data accessor it uses and
    /// the cached system configuration.
    /// </summary>
    public class InventoryMgr : IInventoryMgr
    {
        /// <summary>
        /// Loads the control lot.
        /// </summary>
        /// <param name="da">The data accessor.</param>
        /// <returns>List is QCFileDefDO.</returns>
        public List<QCFileDefDO> LoadAllControlLot(DataAccessor da)
        {
            // An entry qualifies only when it is active, its device model exists and is active,
            // and its test type exists and is named CONTROL; the null checks keep navigation to a
            // missing model or test type out of the filter.
            return da.LoadQuery<QCFileDefDO>(MergeOption.OverwriteChanges).Where(c => c.Active == true && c.DeviceModel != null && c.DeviceModel.Active == true && c.TestType != null && c.TestType.Name == "CONTROL").ToList();
        }

        /// <summary>
        /// Loads the cartridge type by ID.
        /// </summary>
        /// <param name="PKID">The PKID.</param>
        /// <param name="da">The data accessor.</param>
        /// <returns>A <reference cref="CartridgeTypeDO" /> instance.</returns>
        public CartridgeTypeDO LoadCartridgeTypeByID(long PKID, DataAccessor da)
        {
            // Returns null when no cartridge type has this ID, so callers must check the result.
            return da.LoadQuery<CartridgeTypeDO>(MergeOption.OverwriteChanges).Where(c => c.ID == PKID).FirstOrDefault();
        }

        /// <summary>
        /// Loads the cartridge types.
        /// </summary>
        /// <param name="da">The data accessor.</param>
        /// <returns>List is CartridgeTypeDO.</returns>
        public List<CartridgeTypeDO> LoadCartridgeTypes(DataAccessor da)
        {
            // Inactive cartridge types are left out of the list.
            return da.LoadQuery<CartridgeTypeDO>(MergeOption.OverwriteChanges).Where(c => c.Active == true).ToList();
        }

        /// <summary>
        /// Updatebies the cartridge type ID.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="OverallQuantityThreshold">The overall quantity threshold.</param>
        /// <param name="userid">The userid.</param>
        /// <returns>A <reference cref="CartridgeTypeDO" /> instance.</returns>
        public CartridgeTypeDO UpdatebyCartridgeTypeID(long id, int? OverallQuantityThreshold, string userid)
        {
            // Opens and disposes its own accessor, so the changes here do not join any caller's
            // unit of work.
            using (DataAccessor da = new DataAccessor())
            {
                // First throws when the ID does not exist, so an unknown ID ends the call before
                // anything is changed.
                var updateCartridgeType = da.LoadQuery<CartridgeTypeDO>(MergeOption.OverwriteChanges).Where(c => c.ID == id).First();
                updateCartridgeType.SetState(DOState.Updated);
                // The creation time is overwritten with the current local time on every update,
                // whether or not the threshold changes.
                updateCartridgeType.CreateTime = DateTime.Now;                
                // A null threshold skips the stock warning row and the audit entry; only the time
                // change above is saved.
                if (OverallQuantityThreshold != null)
                {
                    // The warning level lives in a separate InventoryAdminDO row whose
                    // MaterialType holds the cartridge type's name, so renaming a type would
                    // detach it from its row.
                    var dto1 = da.LoadQuery<InventoryAdminDO>(MergeOption.OverwriteChanges).Where(c => c.MaterialType == updateCartridgeType.Name).FirstOrDefault();
                    AuditTrailMgr am = new AuditTrailMgr();
                    List<DetailInfoDTO> detailInfoDTOs = new List<DetailInfoDTO>();
                    // No row yet: one is created and the audit entry records an empty old value
                    // against the new threshold.
                    if (dto1 == null)
                    {
                        InventoryAdminDO tmp = new InventoryAdminDO();
                        tmp.SetState(DOState.UnSaved);
                        tmp.MaterialType = updateCartridgeType.Name;
                        // Convert.ToInt32 on the boxed nullable gives the threshold's value, for
                        // example 25 stays 25.
                        tmp.WarningLevel = Convert.ToInt32(OverallQuantityThreshold);
                        da.SaveChanges(tmp);
                        detailInfoDTOs.Add(am.ConstructDetailDTO(InventoryLabelConstants.InventoryWarningLevel, string.Empty, OverallQuantityThreshold.ToString()));
                    }
                    else
                    {
                        // The audit detail is added only when the stored and incoming levels
                        // differ as text, but the row is saved either way.
                        if (am.HasUpdateOldToNew(dto1.WarningLevel.ToString(), OverallQuantityThreshold.ToString()))
                        {
                            detailInfoDTOs.Add(am.ConstructDetailDTO(InventoryLabelConstants.InventoryWarningLevel, dto1.WarningLevel.ToString(), OverallQuantityThreshold.ToString()));
                        }
                        dto1.SetState(DOState.Updated);
                        dto1.WarningLevel = Convert.ToInt32(OverallQuantityThreshold);
                        da.SaveChanges(dto1);
                    }

                    // The audit entry is keyed by the cartridge type ID and name and is written
                    // before the cartridge type itself is saved below.
                    if (detailInfoDTOs.Count > 0)
                    {
                        am.SaveAuditTrail(AuditTrailFunctionType.Configure, AuditTrailEventName.Configure, false, userid, updateCartridgeType.ID.ToString(), updateCartridgeType.Name, detailInfoDTOs, null);
                    }
                }

                // Saves the time change (and any earlier state) for the cartridge type and returns
                // the tracked entity.
                da.SaveChanges(updateCartridgeType);
                return updateCartridgeType;
            }
        }

        /// <summary>
        /// Loads the detailby cartridge lot ID.
        /// </summary>
        /// <param name="CartridgeLotID">The cartridge lot ID.</param>
        /// <param name="da">The data accessor.</param>
        /// <returns>A <reference cref="CartridgeLotDO" /> instance.</returns>
        public CartridgeLotDO LoadDetailbyCartridgeLotID(string CartridgeLotID, DataAccessor da)
        {
            // long.Parse throws FormatException on a non-numeric ID; a well-formed but unknown ID
            // yields null.
            var carid = long.Parse(CartridgeLotID);
            return da.LoadQuery<CartridgeLotDO>(MergeOption.OverwriteChanges).Where(c => c.ID == carid).FirstOrDefault();
        }

        /// <summary>
        /// Updatebies the cartridge lot ID.
        /// </summary>
        /// <param name="CartridgeLotID">The cartridge lot ID.</param>
        /// <param name="cartridgeLotDTO">The cartridge lot DTO.</param>
        /// <param name="da">The data accessor.</param>
        /// <returns>A <reference cref="CartridgeLotDO" /> instance.</returns>
        public CartridgeLotDO UpdatebyCartridgeLotID(long CartridgeLotID, CartridgeLotDTO cartridgeLotDTO, DataAccessor da)
        {
            // The lot is expected to exist; the helper works on it directly and sets its state
            // first.
            var updateCartridgeLot = da.LoadQuery<CartridgeLotDO>(MergeOption.OverwriteChanges).Where(c => c.ID == CartridgeLotID).FirstOrDefault();
            // The helper saves the lot, its facility links, any QC history, and writes the audit
            // entry, all through the caller's accessor.
            _UpdateCartridgeLot(cartridgeLotDTO, updateCartridgeLot, da);

            return updateCartridgeLot;
        }

        /// <summary>
        /// _s the update cartridge lot.
        /// </summary>
        /// <param name="cartridgeLotDTO">The cartridge lot DTO.</param>
        /// <param name="updateCartridgeLot">The update cartridge lot.</param>
        /// <param name="da">The da.</param>
        /// <returns>A <reference cref="CartridgeLotDO" /> instance.</returns>
        private CartridgeLotDO _UpdateCartridgeLot(CartridgeLotDTO cartridgeLotDTO, CartridgeLotDO updateCartridgeLot, DataAccessor da)
        {
            // Collects one DetailInfoDTO per changed field; they are filtered and written as one
            // audit entry at the end.
            List<DetailInfoDTO> detailInfoDTOs = new List<DetailInfoDTO>();
            AuditTrailMgr am = new AuditTrailMgr();          
            // The lot is marked updated before any field is touched, so it is saved below even
            // when nothing differs.
            updateCartridgeLot.SetState(DOState.Updated, true);

            // A null lot number in the DTO means "leave unchanged" rather than "clear"; the same
            // null rule holds for cartridge type, manufacturer, receiving location, temperature
            // and receiver name.
            if (cartridgeLotDTO.LotNum != null && cartridgeLotDTO.LotNum != updateCartridgeLot.LotNum)
            {
                detailInfoDTOs.Add(new DetailInfoDTO { PropertyName = InventoryLabelConstants.LotNumber, OldValue = updateCartridgeLot.LotNum, NewValue = cartridgeLotDTO.LotNum });
                updateCartridgeLot.LotNum = cartridgeLotDTO.LotNum;
            }

            // Cartridge types are compared by name; a new name is resolved with First, which
            // throws when no type has that name.
            if (cartridgeLotDTO.CartridgeType != null && cartridgeLotDTO.CartridgeType != updateCartridgeLot.CartridgeType.Name)
            {
                detailInfoDTOs.Add(new DetailInfoDTO { PropertyName = InventoryLabelConstants.CartridgeType, OldValue = updateCartridgeLot.CartridgeType.Name, NewValue = cartridgeLotDTO.CartridgeType });
                updateCartridgeLot.CartridgeType = da.LoadQuery<CartridgeTypeDO>(MergeOption.OverwriteChanges).Where(c => c.Name == cartridgeLotDTO.CartridgeType).First();
            }

            // Control range limits are copied without comparison or audit, and only when the lot's
            // device model supports control ranges; the check uses the type chosen above, so a
            // type change applies the new type's rule.
            if (updateCartridgeLot.CartridgeType.DeviceModel.SupportControlRange == true)
            {
                updateCartridgeLot.LowStartLimit = cartridgeLotDTO.LowMin;
                updateCartridgeLot.LowEndLimit = cartridgeLotDTO.LowMax;
                updateCartridgeLot.NormalStartLimit = cartridgeLotDTO.NormalMin;
                updateCartridgeLot.NormalEndLimit = cartridgeLotDTO.NormalMax;
                updateCartridgeLot.HighStartLimit = cartridgeLotDTO.HighMin;
                updateCartridgeLot.HighEndLimit = cartridgeLotDTO.HighMax;
            }

            #region expiration date

            DetailInfoDTO expirDto = new DetailInfoDTO();
            expirDto.PropertyName = InventoryLabelConstants.ManufactureExpirationDate;
            // The stored expiration date is turned into a date string so it can be shown as the
            // old value and reparsed for comparison.
            expirDto.OldValue = updateCartridgeLot.ExpirationDate != null ? DateUtilities.ConvertToDateString(updateCartridgeLot.ExpirationDate) : string.Empty;

            DateTime? cartridgedate = null;
            DateTime? updatedate = null;
            if (!string.IsNullOrEmpty(cartridgeLotDTO.ExpirationDate))
            {
                // Both sides are parsed at midnight ("00:00"), so only the calendar date is
                // compared; an empty string stays null.
                cartridgedate = DateUtilities.ConvertToDateTime(cartridgeLotDTO.ExpirationDate, "00:00");
            }
            if (!string.IsNullOrEmpty(expirDto.OldValue))
            {
                updatedate = DateUtilities.ConvertToDateTime(expirDto.OldValue, "00:00");
            }

            // Null against a date, or two different dates, counts as a change. For example a
            // stored 2 March and an incoming empty string give null versus a date, so the
            // expiration date is cleared and the change is audited.
            if (updatedate != cartridgedate)
            {
                expirDto.NewValue = cartridgeLotDTO.ExpirationDate;
                detailInfoDTOs.Add(expirDto);
                updateCartridgeLot.ExpirationDate = cartridgedate;
                // Enabled is set true whenever the expiration date changes, including when it is
                // cleared.
                updateCartridgeLot.Enabled = true;
            }
            #endregion

            // Both volumes go through Convert.ToInt32, so a non-numeric incoming volume throws
            // FormatException; an empty string is treated as no change.
            if (!string.IsNullOrEmpty(cartridgeLotDTO.PurchaseVolume) && Convert.ToInt32(cartridgeLotDTO.PurchaseVolume) != Convert.ToInt32(updateCartridgeLot.PurchaseVolume))
            {
                DetailInfoDTO purchaseDto = new DetailInfoDTO();
                purchaseDto.PropertyName = InventoryLabelConstants.ReceivedQuantity;
                purchaseDto.OldValue = updateCartridgeLot.PurchaseVolume.ToString();
                purchaseDto.NewValue = cartridgeLotDTO.PurchaseVolume;
                detailInfoDTOs.Add(purchaseDto);
                updateCartridgeLot.PurchaseVolume = Convert.ToInt32(cartridgeLotDTO.PurchaseVolume);
            }

            // A stored null always counts as a change, so the first save of an unscanned count is
            // audited with "0" as the old value.
            if (cartridgeLotDTO.Unscanned != updateCartridgeLot.UnscannedTestCount || updateCartridgeLot.UnscannedTestCount == null)
            {
                detailInfoDTOs.Add(new DetailInfoDTO { PropertyName = InventoryLabelConstants.DisposedQuantity, OldValue = updateCartridgeLot.UnscannedTestCount != null ? updateCartridgeLot.UnscannedTestCount.ToString() : "0", NewValue = cartridgeLotDTO.Unscanned.ToString() });
                updateCartridgeLot.UnscannedTestCount = cartridgeLotDTO.Unscanned;
            }

            if (cartridgeLotDTO.Manufacturer != null && cartridgeLotDTO.Manufacturer != updateCartridgeLot.ManufactureLocation)
            {
                detailInfoDTOs.Add(new DetailInfoDTO { PropertyName = InventoryLabelConstants.Manufacturer, OldValue = updateCartridgeLot.ManufactureLocation, NewValue = cartridgeLotDTO.Manufacturer });
                updateCartridgeLot.ManufactureLocation = cartridgeLotDTO.Manufacturer;
            }

            // The receiving date is compared as formatted date strings, so two values on the same
            // day but written differently do not count as a change.
            if (!string.IsNullOrEmpty(cartridgeLotDTO.ReceivingDate))
            {
                string updateReceivingDate = updateCartridgeLot.ReceivingDate != null ? DateUtilities.ConvertToDateString(updateCartridgeLot.ReceivingDate) : string.Empty;
                string cartridgeReceivingDate = DateUtilities.ConvertToDateString(DateUtilities.ConvertToDateTime(cartridgeLotDTO.ReceivingDate, "00:00"));
                if (updateReceivingDate != cartridgeReceivingDate)
                {
                    detailInfoDTOs.Add(new DetailInfoDTO { PropertyName = InventoryLabelConstants.ReceivingDate, OldValue = updateReceivingDate, NewValue = cartridgeLotDTO.ReceivingDate });
                    updateCartridgeLot.ReceivingDate = DateUtilities.ConvertToDateTime(cartridgeLotDTO.ReceivingDate, "00:00");
                }
            }
            // The room temperature expiration date is stored in UDExpirationDate and compared the
            // same way as the receiving date; an empty incoming value leaves it unchanged.
            if (!string.IsNullOrEmpty(cartridgeLotDTO.RoomTempExpirationDate))
            {
                string updateRoomTemp = updateCartridgeLot.UDExpirationDate != null ? DateUtilities.ConvertToDateString(updateCartridgeLot.UDExpirationDate) : "";
                string cartridgeRoomTemp = DateUtilities.ConvertToDateString(DateUtilities.ConvertToDateTime(cartridgeLotDTO.RoomTempExpirationDate, "00:00"));
                if (updateRoomTemp != cartridgeRoomTemp)
                {
                    detailInfoDTOs.Add(new DetailInfoDTO { PropertyName = InventoryLabelConstants.RoomTemperatureExpirationDate, OldValue = updateRoomTemp, NewValue = cartridgeLotDTO.RoomTempExpirationDate });
                    updateCartridgeLot.UDExpirationDate = DateUtilities.ConvertToDateTime(cartridgeLotDTO.RoomTempExpirationDate, "00:00");
                }
            }
            if (cartridgeLotDTO.ReceivingLocation != null && am.HasUpdateOldToNew(updateCartridgeLot.ReceivingLocation, cartridgeLotDTO.ReceivingLocation))
            {
                detailInfoDTOs.Add(new DetailInfoDTO { PropertyName = InventoryLabelConstants.ReceivingLocation, OldValue = updateCartridgeLot.ReceivingLocation, NewValue = cartridgeLotDTO.ReceivingLocation });
                updateCartridgeLot.ReceivingLocation = cartridgeLotDTO.ReceivingLocation;
            }
            // Remembers that the temperature strip result changed, because that alone can trigger
            // acceptance of the lot further down.
            bool initialTempRemark = false;
            if (cartridgeLotDTO.ReceivingTemperature != null && am.HasUpdateOldToNew(updateCartridgeLot.ReceivingTemperatureStrip, cartridgeLotDTO.ReceivingTemperature))
            {
                initialTempRemark = true;
                // The audit shows runtime labels for both temperature values, while the raw values
                // are stored on the lot.
                detailInfoDTOs.Add(new DetailInfoDTO { PropertyName = InventoryLabelConstants.TemperatureMonitor, OldValue = LabelMgr.GetRuntimeLabel(updateCartridgeLot.ReceivingTemperatureStrip), NewValue = LabelMgr.GetRuntimeLabel(cartridgeLotDTO.ReceivingTemperature) });
                updateCartridgeLot.ReceivingTemperatureStrip = cartridgeLotDTO.ReceivingTemperature;
            }

            if (cartridgeLotDTO.ReceiverName != null && am.HasUpdateOldToNew(updateCartridgeLot.RecerverName, cartridgeLotDTO.ReceiverName))
            {
                detailInfoDTOs.Add(new DetailInfoDTO { PropertyName = InventoryLabelConstants.ReceiverName.Trim(), OldValue = updateCartridgeLot.RecerverName, NewValue = cartridgeLotDTO.ReceiverName });
                updateCartridgeLot.RecerverName = cartridgeLotDTO.ReceiverName;
            }
            // Called without a device model ID, so only the system-wide CartridgeLotQCEnabled
            // setting decides which branch runs.
            if (IsCartridgeLotQCEnabled())
            {
                bool rcmfieldRemark = false;
                string oldTrackingStatus;
                string newTrackingStatus;
                // The old status comes from the DTO's Status, not from the stored lot, so the
                // caller must send the status it displayed.
                if (cartridgeLotDTO.RCMStatus != null)
                {
                    oldTrackingStatus = cartridgeLotDTO.Status;
                    newTrackingStatus = cartridgeLotDTO.RCMStatus;

                    if (oldTrackingStatus != newTrackingStatus)
                    {
                        rcmfieldRemark = true;
                        detailInfoDTOs.Add(new DetailInfoDTO { PropertyName = InventoryLabelConstants.AcceptanceStatus, OldValue = LabelMgr.GetRuntimeLabel(cartridgeLotDTO.Status), NewValue = LabelMgr.GetRuntimeLabel(cartridgeLotDTO.RCMStatus) });
                        // Sets RCMStatus and the tracking status per the acceptance mapping and
                        // may delete or save QC records through the same accessor.
                        MapAcceptanceToRCMStatus(updateCartridgeLot, oldTrackingStatus, newTrackingStatus, da);
                    }
                }
                // Runs after the mapping above, so the tracking status read next is the one the
                // mapping has just set.
                if (rcmfieldRemark || initialTempRemark)
                {
                    string oldstatus;
                    if (updateCartridgeLot.RCMTrackingStatus != null)
                        oldstatus = updateCartridgeLot.RCMTrackingStatus.Name;
                    else
                        oldstatus = string.Empty;

                    // Acceptance from AcceptancePending happens either on an explicit "Accepted"
                    // or on a passing temperature strip when the cartridge type is set to
                    // AutoActivate after the initial pass.
                    if (oldstatus == "AcceptancePending" && (cartridgeLotDTO.RCMStatus == "Accepted" || (cartridgeLotDTO.ReceivingTemperature == "Pass" && updateCartridgeLot.CartridgeType.AfterInitialPassAction == "AutoActivate")))
                    {
                        //Update Lot initial QC date
                        RCMQCRecordDDO qcRecentActivityDDO = LoadQCRecentActivity(updateCartridgeLot.ID.ToString(), da).OrderBy(c => c.QCTestTime).FirstOrDefault();
                        // Only an earliest pending record in the Initial phase opens the first
                        // credit window; otherwise the lot is left as mapped above.
                        if (qcRecentActivityDDO != null && qcRecentActivityDDO.RCMPhase == "Initial")
                        {
                            DateTime currentTime = DateTime.Now;
                            var RCMHistoryDO = new RCMHistoryDO();
                            RCMHistoryDO.Phase = qcRecentActivityDDO.RCMPhase;
                            RCMHistoryDO.CreditWindowStartDTT = qcRecentActivityDDO.QCTestTime;
                            if (qcRecentActivityDDO.QCTestTime != null && updateCartridgeLot.CartridgeType.InitialQCTimeWindow != null)
                            {
                                int day = Convert.ToInt32(updateCartridgeLot.CartridgeType.InitialQCTimeWindow);
                                // The due time is the first test time plus the type's initial QC
                                // window in days. For example a first test on the 1st at 09:00
                                // with a window of 30 gives a due time on the 31st at 09:00.
                                DateTime dueTime = DateUtilities.ConvertToDateTime(qcRecentActivityDDO.QCTestTime).AddDays(day);
                                RCMHistoryDO.QCDueDTT = DateUtilities.ConvertToDateTime(dueTime);
                            }
                            RCMHistoryDO.CreditWindow = updateCartridgeLot.CartridgeType.InitialQCTimeWindow;
                            RCMHistoryDO.DeviceModelPKID = updateCartridgeLot.CartridgeType.DeviceModel.ID;
                            RCMHistoryDO.CreateTime = currentTime;
                            // The sequence number is the empty Guid, and the history row is saved
                            // before the records that point to it.
                            RCMHistoryDO.SequenceNum = default(Guid);
                            RCMHistoryDO.SetState(DOState.UnSaved);
                            da.SaveChanges(RCMHistoryDO);

                            // Every QC record of the lot that has no history yet is credited to
                            // this new history row and marked complete at the same timestamp.
                            var qcrecords = updateCartridgeLot.RCMQCRecords.Where(x => x.RCMHistory == null).ToList();
                            foreach (var record in qcrecords)
                            {
                                record.RCMHistory = RCMHistoryDO;
                                record.Credited = true;
                                record.CompleteDate = currentTime;
                                record.SetState(DOState.Updated);
                                da.SaveChanges(record);
                            }

                            // From here the lot counts as in service, which makes
                            // MapAcceptanceToRCMStatus treat it as in the Periodic phase on later
                            // calls.
                            updateCartridgeLot.InServiceDate = currentTime;
                            updateCartridgeLot.RCMTrackingStatus = da.LoadQuery<RCMTrackingStatusDO>(MergeOption.OverwriteChanges).Where(x => x.Name == "Accepted").FirstOrDefault();
                            updateCartridgeLot.RCMStatus = RCMStatus.ACC.ToString();

                            //Update Schedule only when the phase is initial, phase 1 
                            bool isSetupperiodic = updateCartridgeLot.CartridgeType.RCMPeriodicCriteriaSetupActive.HasValue ? updateCartridgeLot.CartridgeType.RCMPeriodicCriteriaSetupActive.Value : false;
                            if (isSetupperiodic)
                            {
                                // The next due date comes from the shared QC record persister;
                                // only its year, month and day are kept, and the time of day comes
                                // from the type's TestingDueTime.
                                DateTimeOffset? datestr = RCMQCRecordPersister.CalculateNextQCDueDate(updateCartridgeLot);
                                if (!string.IsNullOrEmpty(updateCartridgeLot.CartridgeType.TestingDueTime) && datestr != null)
                                {
                                    // TestingDueTime is split on ':' into hour and minute parts,
                                    // so a value without ':' fails at the minute parse below.
                                    string[] seconds = updateCartridgeLot.CartridgeType.TestingDueTime.Split(new char[] { ':' });
                                    int hour = Convert.ToInt32(seconds[0].Trim());
                                    int minute;

                                    if (updateCartridgeLot.CartridgeType.TestingDueTime.ToUpper().Contains("AM") || updateCartridgeLot.CartridgeType.TestingDueTime.ToUpper().Contains("PM"))
                                    {
                                        // For 12-hour text such as "8:30 PM", the marker is
                                        // removed from the minute part, leaving "30 ", which
                                        // Convert.ToInt32 accepts because trailing white space is
                                        // allowed.
                                        var minutestr = "0";
                                        if (updateCartridgeLot.CartridgeType.TestingDueTime.ToUpper().Contains("AM"))
                                        {
                                            minutestr = seconds[1].ToUpper().Replace("AM", "");
                                        }
                                        if (updateCartridgeLot.CartridgeType.TestingDueTime.ToUpper().Contains("PM"))
                                        {
                                            minutestr = seconds[1].ToUpper().Replace("PM", "");
                                        }

                                        minute = Convert.ToInt32(minutestr);
                                        if (updateCartridgeLot.CartridgeType.TestingDueTime.Contains("PM"))
                                        {
                                            // Turns the hour to 24-hour form: 8 becomes 20, and 12
                                            // becomes 12 because 12 % 12 is 0.
                                            hour = hour % 12 + 12;
                                        }
                                    }
                                    else
                                    {
                                        // 24-hour text such as "14:05" gives hour 14 and minute 5
                                        // directly.
                                        minute = Convert.ToInt32(seconds[1].Trim());
                                    }

                                    // The seconds are always zero; an hour or minute outside the
                                    // valid range makes the DateTime constructor throw.
                                    updateCartridgeLot.NextQCDueDate = new DateTime(datestr.Value.Year, datestr.Value.Month, datestr.Value.Day, hour, minute, 0);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Without lot QC the acceptance status maps straight to a lot status code, and no
                // tracking status or QC records are touched.
                if (cartridgeLotDTO.RCMStatus != null)
                {
                    string oldstatus = cartridgeLotDTO.Status;
                    string newstatus = cartridgeLotDTO.RCMStatus;

                    if (oldstatus != newstatus)
                    {
                        detailInfoDTOs.Add(new DetailInfoDTO { PropertyName = InventoryLabelConstants.AcceptanceStatus, OldValue = LabelMgr.GetRuntimeLabel(cartridgeLotDTO.Status), NewValue = LabelMgr.GetRuntimeLabel(cartridgeLotDTO.RCMStatus) });
                        // An unknown status text maps to an empty string, which is then stored as
                        // the lot status.
                        updateCartridgeLot.RCMStatus = ConvertAcceptanceToLotStatus(newstatus);
                    }
                }
            }
            // An empty comment never clears the stored one; only a non-empty, changed comment is
            // saved and audited.
            if (!string.IsNullOrEmpty(cartridgeLotDTO.ReceivingComment) && am.HasUpdateOldToNew(updateCartridgeLot.Comment, cartridgeLotDTO.ReceivingComment))
            {
                detailInfoDTOs.Add(new DetailInfoDTO { PropertyName = InventoryLabelConstants.Comment, OldValue = updateCartridgeLot.Comment, NewValue = cartridgeLotDTO.ReceivingComment });
                updateCartridgeLot.Comment = cartridgeLotDTO.ReceivingComment;
            }

            //Update Assigned Facilities           
            if (cartridgeLotDTO.AssignedFacilities != null)
            {
                List<BaseDO> cartridgeLotByLocationDOList = new List<BaseDO>();
                foreach (DropdownInformationDTO assignedFacility in cartridgeLotDTO.AssignedFacilities)
                {
                    long ID;
                    CartridgeLotByLocationDO cartridgeLotByLocationDO = new CartridgeLotByLocationDO();
                    // A link is added only when the dropdown name parses as a location ID and the
                    // lot has no link to that location yet, so repeating an ID does not duplicate
                    // the link.
                    if (long.TryParse(assignedFacility.Name, out ID)
                        && updateCartridgeLot.CartridgeLotByLocations.Where(x => x.Location.ID == ID).Count() <= 0)
                    {
                        LocationDO locationDO = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(x => x.ID == ID).FirstOrDefault();
                        cartridgeLotByLocationDO.CartridgeLot = updateCartridgeLot;
                        cartridgeLotByLocationDO.Location = locationDO;
                        cartridgeLotByLocationDO.SetState(DOState.UnSaved);
                        // The audit entry dereferences the loaded location, so the ID must belong
                        // to an existing location.
                        detailInfoDTOs.Add(new DetailInfoDTO { PropertyName = InventoryLabelConstants.AddAssignedFacility, OldValue = string.Empty, NewValue = CommonLabelConstants.OutputLocationDisplay(locationDO.Name) });
                        cartridgeLotByLocationDOList.Add(cartridgeLotByLocationDO);
                    }
                }

                // delete removed Assigned Facilities 
                List<string> ids = cartridgeLotDTO.AssignedFacilities.Select(c => c.Name).ToList();
                // Removal runs only for a non-empty list, so an empty list leaves existing links
                // in place. For example stored links to locations 3 and 5 with submitted names "5"
                // and "7" add 7 and delete 3.
                if (ids.Count > 0)
                {
                    // Names are compared as strings with the stored location IDs, so a name that
                    // is not a plain ID matches nothing.
                    List<CartridgeLotByLocationDO> cartridgeLotByLocationDOs = updateCartridgeLot.CartridgeLotByLocations.Where(p => !ids.Contains(p.Location.ID.ToString())).ToList();
                    foreach (CartridgeLotByLocationDO cartridgeLotByLocationDOr in cartridgeLotByLocationDOs)
                    {
                        detailInfoDTOs.Add(new DetailInfoDTO { PropertyName = InventoryLabelConstants.DeleteAssignedFacility, OldValue = CommonLabelConstants.OutputLocationDisplay(cartridgeLotByLocationDOr.Location.Name), NewValue = string.Empty });
                        cartridgeLotByLocationDOr.SetState(DOState.Deleted);
                        cartridgeLotByLocationDOList.Add(cartridgeLotByLocationDOr);
                    }
                }


                //Save Assigned Facilities
                da.SaveChanges(cartridgeLotByLocationDOList);
            }

            // Saves the lot with every field change made above, including the tracking status set
            // by the QC branch.
            da.SaveChanges(updateCartridgeLot);
            updateCartridgeLot.CreateTime = DateTime.Now;

            // Details whose old and new values are both empty are dropped, so an entry from an
            // empty-to-empty change is not written.
            if (detailInfoDTOs.Count > 0)
            {
                List<DetailInfoDTO> detailInfoDTOsforudit = new List<DetailInfoDTO>();
                foreach (DetailInfoDTO detail in detailInfoDTOs)
                {
                    if (!string.IsNullOrEmpty(detail.NewValue) || !string.IsNullOrEmpty(detail.OldValue))
                    {
                        detailInfoDTOsforudit.Add(detail);
                    }
                }
                // The audit entry uses the current login user and names the lot as type name, '/',
                // lot number, for example "TypeA/L123".
                am.SaveAuditTrail(AuditTrailFunctionType.Receiving, AuditTrailEventName.Configure, false, UserRoleMgr.GetCurrentLoginUserID(), updateCartridgeLot.ID.ToString(), updateCartridgeLot.CartridgeType.Name + "/" + updateCartridgeLot.LotNum, detailInfoDTOsforudit, null);
            }

            return updateCartridgeLot;
        }

        /// <summary>
        /// Gets the name of the status display label.
        /// </summary>
        /// <param name="status">The status.</param>
        /// <returns>A <reference cref="string"/> instance.</returns>
        private string getStausDisplayLabel(string status)
        {
            // Converts a stored lot status code into a runtime display label; codes that match
            // none of these come back unchanged.
            if (status == RCMStatus.RCV.ToString())
            {
                status = LabelMgr.GetRuntimeLabel("Received");
            }
            if (status == RCMStatus.ACC.ToString() || status == RCMStatus.QCO.ToString())
            {
                status = LabelMgr.GetRuntimeLabel("Accepted");
            }
            // "EXCLUDE" is the quarantine code; ConvertAcceptanceToLotStatus and
            // MapAcceptanceToRCMStatus store the same literal.
            if (status == "EXCLUDE")
            {
                status = LabelMgr.GetRuntimeLabel("Quarantine");
            }
            if (status == RCMStatus.REJ.ToString())
            {
                status = LabelMgr.GetRuntimeLabel("Rejected");
            }
            return status;
        }

        /// <summary>
        /// Retirebies the cartridge lot ID.
        /// </summary>
        /// <param name="CartridgeLotID">The cartridge lot ID.</param>
        /// <param name="da">The data accessor.</param>
        /// <returns>A <reference cref="CartridgeLotDO" /> instance.</returns>
        public CartridgeLotDO RetirebyCartridgeLotID(string CartridgeLotID, DataAccessor da)
        {
            // Convert.ToInt32 throws on a non-numeric ID, and First throws when no lot has it.
            int id = Convert.ToInt32(CartridgeLotID);
            var updateCartridgeLotStatus = da.LoadQuery<CartridgeLotDO>(MergeOption.OverwriteChanges).Where(c => c.ID == id).First();
            updateCartridgeLotStatus.SetState(DOState.Updated);
            // Retiring only clears Active; the lot row and its links stay in the store.
            updateCartridgeLotStatus.Active = false;
            da.SaveChanges(updateCartridgeLotStatus);
            return updateCartridgeLotStatus;
        }

        /// <summary>
        /// Gets the filtered results.
        /// </summary>
        /// <param name="config">The configuration.</param>
        /// <param name="userId">The user id.</param>
        /// <returns>the search result DDOs</returns>
        public List<CartridgeLotStatusDDO> GetFilteredResults(CartridgeFilterConfigDO config, string userId)
        {
            // Runs the search through a new accessor with the given user as login name.
            DataAccessor da = new DataAccessor();
            DataRequest<CartridgeLotStatusDDO> request = new DataRequest<CartridgeLotStatusDDO>();
            var cartridgeLot = new CartridgeFilterDef();
            foreach (var filter in config.CombFilters)
            {
                // Each combined filter goes into its own one-element group, so each is added as a
                // separate filter group of the request.
                request.FilterList.Add(new List<BaseDO> { filter });
            }

            request.LoginName = userId;
            var records = da.Search<CartridgeLotStatusDDO>(request);
            // Sorts on the concatenated type name and lot number, for example "A" and "10" give
            // "A10".
            return records.OrderBy(c => c.CatridgeName + c.LotNum).ToList();
        }

        /// <summary>
        /// Gets the reagent download data.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns>the search result DDOs</returns>
        public List<Reagent4ConnDDO> GetReagentDownloadData(long id)
        {
            DataAccessor da = new DataAccessor();
            DataRequest<Reagent4ConnDDO> request = new DataRequest<Reagent4ConnDDO>();
            List<Reagent4ConnDDO> getlist = null;

            // Searches with the system user key as login name instead of a caller's identity.
            request.LoginName = SecurityConstant.User_Sys_Key;

            // Only entries whose expiration is now or later are returned, latest expiration first.
            getlist = da.Search<Reagent4ConnDDO>(request).Where(c => c.ExpirationDate >= DateTime.Now).OrderByDescending(m => m.ExpirationDate).ToList();
            da.Dispose();
            return getlist;
        }

        /// <summary>
        /// Gets the lot num list.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns>the search result DDOs</returns>
        public List<ReagentLotNum4ConnDDO> GetLotNumList(long id)
        {
            DataAccessor da = new DataAccessor();
            DataRequest<ReagentLotNum4ConnDDO> request = new DataRequest<ReagentLotNum4ConnDDO>();
            List<ReagentLotNum4ConnDDO> getlist = null;

            // Uses the system user key and adds no filters, so every row the search returns is
            // included.
            request.LoginName = SecurityConstant.User_Sys_Key;

            getlist = da.Search<ReagentLotNum4ConnDDO>(request).ToList();
            return getlist;
        }

        /// <summary>
        /// Loads the control types.
        /// </summary>
        /// <param name="cartridgeType">Type of the cartridge.</param>
        /// <returns>List is ControlTypeDO.</returns>
        public List<ControlTypeDO> LoadControlTypes(CartridgeTypeDO cartridgeType)
        {
            // A null cartridge type, or one without linked control types, gives an empty list
            // rather than null.
            List<ControlTypeDO> list = new List<ControlTypeDO>();

            if (cartridgeType != null)
            {
                IEnumerable<ControlTypeDO> result = cartridgeType.ControlTypeByCartridgeTypes.Select(c => c.ControlType);

                if (result != null && result.Count() > 0)
                    list = result.ToList();
            }
            return list;
        }

        /// <summary>
        /// Checks the is cartridge lot exists.
        /// </summary>
        /// <param name="lotnum">The lotnum.</param>
        /// <returns>
        ///  bool true or false.
        /// </returns>
        public bool CheckIsCartridgeLotExists(string lotnum, out string reason)
        {
            using (DataAccessor da = new DataAccessor())
            {
                // Counts every lot with exactly this number, whether or not it is active.
                int cartridgelots = da.LoadQuery<CartridgeLotDO>(MergeOption.OverwriteChanges).Where(c => c.LotNum == lotnum).Count();
                if (cartridgelots > 0)
                {
                    // When a match exists, the reason is a localized message built with the lot
                    // number as its one parameter.
                    reason = LabelMgr.GetParameterizedLabel("Msg_ExistingCartridgeLotNum_1", lotnum);
                    return true;
                }
                else
                {
                    reason = string.Empty;
                    return false;
                }
            }
        }

        /// <summary>
        /// Adds the cartridge lot.
        /// </summary>
        /// <param name="cartridgeLotDTO">The cartridge lot DTO.</param>
        /// <param name="da">The data accessor.</param>
        /// <returns>A <reference cref="CartridgeLotDO" /> instance.</returns>
        public CartridgeLotDO AddCartridgeLot(CartridgeLotDTO cartridgeLotDTO, DataAccessor da)
        {
            // A null DTO returns null and saves nothing.
            if (cartridgeLotDTO == null)
              return null;

            var cartridgeLot = new CartridgeLotDO();
            cartridgeLot.LotNum = cartridgeLotDTO.LotNum;
            // The cartridge type is looked up by name with First, so an unknown name throws before
            // the lot is saved.
            cartridgeLot.CartridgeType = da.LoadQuery<CartridgeTypeDO>(MergeOption.OverwriteChanges).Where(c => c.Name == cartridgeLotDTO.CartridgeType).First();
            cartridgeLot.ManufactureLocation = cartridgeLotDTO.Manufacturer;
            // ExpirationDate, RoomTempExpirationDate, PurchaseVolume and ReceivingDate must be
            // non-null strings, since each is trimmed; blank text leaves the value unset. A lot is
            // enabled only when it has an expiration date.
            if (cartridgeLotDTO.ExpirationDate.Trim() != string.Empty)
            {
                cartridgeLot.ExpirationDate = DateUtilities.ConvertToDateTime(cartridgeLotDTO.ExpirationDate, "00:00");
                cartridgeLot.Enabled = true;
            }
            else
            {
                cartridgeLot.Enabled = false;
            }

            if (cartridgeLotDTO.RoomTempExpirationDate.Trim() != string.Empty)
            {
                cartridgeLot.UDExpirationDate = DateUtilities.ConvertToDateTime(cartridgeLotDTO.RoomTempExpirationDate, "00:00");
            }

            // Every new lot starts with the received status code.
            cartridgeLot.RCMStatus = RCMStatus.RCV.ToString();
            if (IsCartridgeLotQCEnabled())
            {
                // With lot QC enabled, the tracking status is the one whose RSKey is "Received";
                // when none exists the lot has no tracking status.
                RCMTrackingStatusDO rcmtracking = da.LoadQuery<RCMTrackingStatusDO>(MergeOption.OverwriteChanges).Where(c => c.RSKey == "Received").FirstOrDefault();
                if (rcmtracking != null)
                    cartridgeLot.RCMTrackingStatus = rcmtracking;
            }

            if (cartridgeLotDTO.PurchaseVolume.Trim() != string.Empty)
            {
                cartridgeLot.PurchaseVolume = Convert.ToInt32(cartridgeLotDTO.PurchaseVolume);
            }
            cartridgeLot.UnscannedTestCount = cartridgeLotDTO.Unscanned;

            if (cartridgeLotDTO.ReceivingDate.Trim() != string.Empty)
            {
                cartridgeLot.ReceivingDate = DateUtilities.ConvertToDateTime(cartridgeLotDTO.ReceivingDate, "00:00");
            }
            cartridgeLot.ReceivingLocation = cartridgeLotDTO.ReceivingLocation;
            cartridgeLot.RecerverName = cartridgeLotDTO.ReceiverName;
            cartridgeLot.ReceivingTemperatureStrip = cartridgeLotDTO.ReceivingTemperature;
            cartridgeLot.Comment = cartridgeLotDTO.ReceivingComment;

            cartridgeLot.CreateTime = DateTime.Now;
            cartridgeLot.Active = true;
            // Range limits are copied only when the type's device model supports control ranges,
            // as in the update path.
            if (cartridgeLot.CartridgeType.DeviceModel.SupportControlRange == true)
            {
                cartridgeLot.LowStartLimit = cartridgeLotDTO.LowMin;
                cartridgeLot.LowEndLimit = cartridgeLotDTO.LowMax;
                cartridgeLot.NormalStartLimit = cartridgeLotDTO.NormalMin;
                cartridgeLot.NormalEndLimit = cartridgeLotDTO.NormalMax;
                cartridgeLot.HighStartLimit = cartridgeLotDTO.HighMin;
                cartridgeLot.HighEndLimit = cartridgeLotDTO.HighMax;
            }

            // The lot is saved before its location links so the links refer to a stored lot.
            da.SaveChanges(cartridgeLot);

            //Insert Assigned Facilities
            if (cartridgeLotDTO.AssignedFacilities != null)
            {
                List<BaseDO> cartridgeLotByLocationDOList = new List<BaseDO>();
                foreach (DropdownInformationDTO assignedFacility in cartridgeLotDTO.AssignedFacilities)
                {
                    CartridgeLotByLocationDO cartridgeLotByLocationDO = new CartridgeLotByLocationDO();
                    long ID;
                    // Unlike the update path, there is no duplicate check, so the same ID given
                    // twice creates two links; names that are not numbers are skipped.
                    if (long.TryParse(assignedFacility.Name, out ID))
                    {
                        LocationDO locationDO = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(x => x.ID == ID).FirstOrDefault();
                        cartridgeLotByLocationDO.CartridgeLot = cartridgeLot;
                        cartridgeLotByLocationDO.Location = locationDO;
                        cartridgeLotByLocationDO.SetState(DOState.UnSaved);
                        cartridgeLotByLocationDOList.Add(cartridgeLotByLocationDO);
                    }
                }
                //Save Assigned Facilities
                da.SaveChanges(cartridgeLotByLocationDOList);
            }

            return cartridgeLot;
        }

        /// <summary>
        /// Method to Update RCM Schedule.
        /// </summary>
        /// <param name="configureDTO">configureDTO.</param>
        /// <param name="userID">userID.</param>
        /// <returns>Long.</returns>
        public long UpdateRCMSchedule(RCMConfigureDTO configureDTO, string userID)
        {
            CartridgeTypeDO cartridgeTypeDo = null;
            using (DataAccessor da = new DataAccessor())
            {
                // First throws when the ID is unknown, so the type loaded here is always a real
                // one.
                cartridgeTypeDo = da.LoadQuery<CartridgeTypeDO>(MergeOption.OverwriteChanges).Where(c => c.ID == configureDTO.ID).First();

                if (cartridgeTypeDo != null)
                {
                    List<BaseDO> baseDOList = new List<BaseDO>();
                    AuditTrailMgr auditTrail = new AuditTrailMgr();
                    List<DetailInfoDTO> detailInfoDTOs = new List<DetailInfoDTO>();

                    if (!string.IsNullOrEmpty(configureDTO.QCInitialWindow))
                    {
                        int qcInitialWindow = 0;
                        // An unparsable window becomes 0 through TryParse, and that 0 is compared
                        // and stored. For example "abc" sets the initial window to 0 days.
                        int.TryParse(configureDTO.QCInitialWindow, out qcInitialWindow);
                        if (auditTrail.HasUpdateOldToNew(cartridgeTypeDo.InitialQCTimeWindow.ToString(), qcInitialWindow.ToString()))
                        {
                            // The audit shows both values through the "Configure_days_1" label,
                            // with the number as its parameter.
                            detailInfoDTOs.Add(auditTrail.ConstructDetailDTO(InventoryLabelConstants.QCCreditWindow, LabelMgr.GetParameterizedLabel("Configure_days_1", cartridgeTypeDo.InitialQCTimeWindow.ToString()), LabelMgr.GetParameterizedLabel("Configure_days_1", qcInitialWindow.ToString())));
                            cartridgeTypeDo.InitialQCTimeWindow = qcInitialWindow;
                        }
                    }

                    if (!string.IsNullOrEmpty(configureDTO.QCDueWarning))
                    {
                        int qcDueWarning = 0;
                        int.TryParse(configureDTO.QCDueWarning, out qcDueWarning);
                        if (auditTrail.HasUpdateOldToNew(cartridgeTypeDo.QCDueWarning.ToString(), qcDueWarning.ToString()))
                        {
                            detailInfoDTOs.Add(auditTrail.ConstructDetailDTO(InventoryLabelConstants.QCWarning, LabelMgr.GetParameterizedLabel("Configure_days_1", cartridgeTypeDo.QCDueWarning.ToString()), LabelMgr.GetParameterizedLabel("Configure_days_1", qcDueWarning.ToString())));
                            cartridgeTypeDo.QCDueWarning = qcDueWarning;
                        }
                    }

                    // The change checks compare the stored flag with the incoming one; the flags
                    // are assigned after them.
                    if (auditTrail.HasUpdateOldToNew(cartridgeTypeDo.RCMInitialCriteriaSetupActive, configureDTO.isIntialSetup))
                    {
                        detailInfoDTOs.Add(auditTrail.ConstructDetailDTO(InventoryLabelConstants.ConfiguredIntialSetup, cartridgeTypeDo.RCMInitialCriteriaSetupActive.ToString(), configureDTO.isIntialSetup.ToString()));
                    }
                    if (auditTrail.HasUpdateOldToNew(cartridgeTypeDo.RCMPeriodicCriteriaSetupActive, configureDTO.isPeriodicSetup))
                    {
                        detailInfoDTOs.Add(auditTrail.ConstructDetailDTO(InventoryLabelConstants.ConfiguredPeriodicSetup, cartridgeTypeDo.RCMPeriodicCriteriaSetupActive.ToString(), configureDTO.isPeriodicSetup.ToString()));
                    }
                    // Both setup flags are assigned on every call, whether or not they changed.
                    cartridgeTypeDo.RCMInitialCriteriaSetupActive = configureDTO.isIntialSetup;
                    cartridgeTypeDo.RCMPeriodicCriteriaSetupActive = configureDTO.isPeriodicSetup;

                    if (auditTrail.HasUpdateOldToNew(cartridgeTypeDo.TemperatureMonitorRequired, configureDTO.IsRequireTempMonitorPass))
                    {
                        string eventsExplanation = InventoryLabelConstants.RequireTemperatureMonitorPass;
                        string oldValue = string.Empty;
                        string newValue = string.Empty;
                        // A null stored flag is shown as an empty old value rather than No.
                        if (cartridgeTypeDo.TemperatureMonitorRequired != null)
                        {
                            oldValue = cartridgeTypeDo.TemperatureMonitorRequired.Value ? CommonLabelConstants.Yes : CommonLabelConstants.No;
                        }
                        newValue = configureDTO.IsRequireTempMonitorPass ? CommonLabelConstants.Yes : CommonLabelConstants.No;

                        detailInfoDTOs.Add(auditTrail.ConstructDetailDTO(eventsExplanation, oldValue, newValue));
                        cartridgeTypeDo.TemperatureMonitorRequired = configureDTO.IsRequireTempMonitorPass;
                    }

                    if (auditTrail.HasUpdateOldToNew(cartridgeTypeDo.AfterInitialPassAction, configureDTO.AfterIntialPassRequiremnt))
                    {
                        detailInfoDTOs.Add(auditTrail.ConstructDetailDTO(InventoryLabelConstants.AfterCompleteInitialRequirement, LabelMgr.GetRuntimeLabel(cartridgeTypeDo.AfterInitialPassAction), LabelMgr.GetRuntimeLabel(configureDTO.AfterIntialPassRequiremnt)));
                        cartridgeTypeDo.AfterInitialPassAction = configureDTO.AfterIntialPassRequiremnt;
                    }

                    List<RCMQCSetupDO> rcmSetupDOs = new List<RCMQCSetupDO>();
                    // InitialControlLiquids and PeriodicControlLiquids must be non-null lists.
                    // Each entry becomes a setup whose control type carries only its ID, which
                    // _saveControlTypes uses for matching; these objects are not saved themselves.
                    foreach (ControlTypeDTO typeDto in configureDTO.InitialControlLiquids)
                    {
                        RCMQCSetupDO rcmSetupDO = new RCMQCSetupDO { ControlType = new ControlTypeDO { ID = typeDto.ControlTypeID }, RCMPhase = "Initial", ReplicaCount = typeDto.Replicate };
                        rcmSetupDOs.Add(rcmSetupDO);
                    }

                    foreach (ControlTypeDTO typeDto in configureDTO.PeriodicControlLiquids)
                    {
                        RCMQCSetupDO rcmSetupDO = new RCMQCSetupDO { ControlType = new ControlTypeDO { ID = typeDto.ControlTypeID }, RCMPhase = "Periodic", ReplicaCount = typeDto.Replicate };
                        rcmSetupDOs.Add(rcmSetupDO);
                    }

                    // Adds new or removed setups to baseDOList and their audit details to
                    // detailInfoDTOs; replicate changes on existing setups are made on the tracked
                    // entities.
                    _saveControlTypes(rcmSetupDOs, cartridgeTypeDo, auditTrail, da, baseDOList, detailInfoDTOs);

                    // Schedules are compared by their frequency text, not their serialized form,
                    // so a reserialized schedule with the same frequency is neither stored nor
                    // audited.
                    string oldfrequncy = getQCfrequency(cartridgeTypeDo.RCMSchedule);
                    string newfrequency = getQCfrequency(Serializer.SerializeToString(configureDTO.QCFrequency));
                    if (auditTrail.HasUpdateOldToNew(oldfrequncy, newfrequency))
                    {
                        cartridgeTypeDo.RCMSchedule = Serializer.SerializeToString(configureDTO.QCFrequency);
                        detailInfoDTOs.Add(auditTrail.ConstructDetailDTO(InventoryLabelConstants.QCFrequency, oldfrequncy, newfrequency));
                    }


                    if (!string.IsNullOrEmpty(configureDTO.GracePeriod))
                    {
                        int grace = 0;
                        int.TryParse(configureDTO.GracePeriod, out grace);
                        // Grace hours follow the same rule as the windows: unparsable text becomes
                        // 0, and the audit uses the "Configure_hours_1" label.
                        if (auditTrail.HasUpdateOldToNew(cartridgeTypeDo.GracePeriodHours.ToString(), grace.ToString()))
                        {
                            detailInfoDTOs.Add(auditTrail.ConstructDetailDTO(InventoryLabelConstants.GracePeriod, LabelMgr.GetParameterizedLabel("Configure_hours_1", cartridgeTypeDo.GracePeriodHours.ToString()), LabelMgr.GetParameterizedLabel("Configure_hours_1", grace.ToString())));
                            cartridgeTypeDo.GracePeriodHours = grace;
                        }
                    }

                    // The raw incoming time is compared with the stored text, but the stored value
                    // is normalized through Convert2Time, so differently written inputs for the
                    // same time are treated as changes.
                    if (!string.IsNullOrEmpty(configureDTO.TestingDueTime) && auditTrail.HasUpdateOldToNew(cartridgeTypeDo.TestingDueTime, configureDTO.TestingDueTime))
                    {
                        detailInfoDTOs.Add(auditTrail.ConstructDetailDTO(InventoryLabelConstants.TestingDueTime, cartridgeTypeDo.TestingDueTime, configureDTO.TestingDueTime));
                        cartridgeTypeDo.TestingDueTime = Convert2Time(configureDTO.TestingDueTime.ToString());
                    }

                    // Setups are saved before the cartridge type, and the audit entry is written
                    // last.
                    if (baseDOList.Count > 0)
                    {
                        da.SaveChanges(baseDOList);
                    }

                    cartridgeTypeDo.SetState(DOState.Updated, true);
                    da.SaveChanges(cartridgeTypeDo);

                    if (detailInfoDTOs.Count > 0)
                    {
                        auditTrail.SaveAuditTrail(AuditTrailFunctionType.Configure, AuditTrailEventName.QCSetup, false, userID, cartridgeTypeDo.ID.ToString(), cartridgeTypeDo.Name, detailInfoDTOs, null);
                    }
                }
            }

            // Returns the ID of the type loaded above.
            return cartridgeTypeDo.ID;
        }

        /// <summary>
        /// Delegates to the QC record persister, so the frequency text shown here always matches
        /// the one used for scheduling.
        /// </summary>
        public static string getQCfrequency(string RCMSchedule)
        {
            return RCMQCRecordPersister.getQCfrequency(RCMSchedule);
        }

        /// <summary>
        /// _s the save control types.
        /// </summary>
        /// <param name="rcmSetupDOs">The RCM setup DOs.</param>
        /// <param name="existCartridgeType">Type of the exist cartridge.</param>
        /// <param name="audit">The audit.</param>
        /// <param name="da">The da.</param>
        private void _saveControlTypes(List<RCMQCSetupDO> rcmSetupDOs, CartridgeTypeDO existCartridgeType, AuditTrailMgr audit, DataAccessor da, List<BaseDO> baseList, List<DetailInfoDTO> detailList)
        {
            // An empty or null list returns without changes, so every existing setup is kept,
            // including ones the caller meant to remove.
            if (rcmSetupDOs != null && rcmSetupDOs.Count > 0)
            {
                #region edited and added QC control for cartridge type

                foreach (RCMQCSetupDO setup in rcmSetupDOs)
                {
                    // A setup is identified by control type ID and phase together; the same
                    // control type may have one setup per phase.
                    RCMQCSetupDO rcmquc = existCartridgeType.RCMQCSetups.Where(c => c.ControlType.ID == setup.ControlType.ID && c.RCMPhase == setup.RCMPhase).FirstOrDefault();
                    if (rcmquc != null)
                    {
                        if (rcmquc.ReplicaCount != setup.ReplicaCount)
                        {
                            string runtimecontroltype = LabelMgr.GetRuntimeLabel(rcmquc.ControlType.RSKey);
                            var oldValue = LabelMgr.GetParameterizedLabel("PhaseControlReplicate_3", LabelMgr.GetRuntimeLabel(rcmquc.RCMPhase), runtimecontroltype, rcmquc.ReplicaCount.ToString());
                            var newValue = LabelMgr.GetParameterizedLabel("PhaseControlReplicate_3", LabelMgr.GetRuntimeLabel(setup.RCMPhase), runtimecontroltype, setup.ReplicaCount.ToString());
                            detailList.Add(audit.ConstructDetailDTO(InventoryLabelConstants.Replicate, oldValue, newValue));
                            rcmquc.ReplicaCount = setup.ReplicaCount;
                            // Only a changed replicate count updates an existing setup; that setup
                            // is not added to baseList.
                            rcmquc.SetState(DOState.Updated, true);
                        }
                    }
                    else
                    {
                        // An ID with no stored control type is skipped without an audit entry.
                        var controltype = da.LoadQuery<ControlTypeDO>(MergeOption.OverwriteChanges).Where(c => c.ID == setup.ControlType.ID).FirstOrDefault();
                        if (controltype != null)
                        {
                            string oldValue = string.Empty;
                            var newValue = LabelMgr.GetParameterizedLabel("PhaseControlReplicate_3", LabelMgr.GetRuntimeLabel(setup.RCMPhase), LabelMgr.GetRuntimeLabel(controltype.RSKey), setup.ReplicaCount.ToString());
                            detailList.Add(audit.ConstructDetailDTO(LabelMgr.GetRuntimeLabel(AuditTrailEventName.ModifyQCSetupAddQC.ToString()), oldValue, newValue));
                            var addrcmquc = new RCMQCSetupDO { RCMPhase = setup.RCMPhase, ReplicaCount = setup.ReplicaCount, ControlType = controltype, CartridgeType = existCartridgeType };
                            addrcmquc.SetState(DOState.UnSaved, true);
                            baseList.Add(addrcmquc);
                        }
                    }
                }

                #endregion

                #region remove QC control for cartridge type
                // Existing setups with no incoming match for both control type ID and phase are
                // removal candidates.
                var rcmuset = existCartridgeType.RCMQCSetups.Where(x => !rcmSetupDOs.Any(y => y.ControlType.ID == x.ControlType.ID && y.RCMPhase == x.RCMPhase)).ToList();
                if (rcmuset != null)
                {
                    foreach (RCMQCSetupDO x in rcmuset)
                    {
                        var num = da.LoadQuery<RCMQCRecordDO>(MergeOption.OverwriteChanges).Where(c => c.RCMQCSetup.ID == x.ID).Count();
                        // no liquid control reference, directly remove.
                        if (num == 0)
                        {
                            var qcsetup = existCartridgeType.RCMQCSetups.Where(c => c.ID == x.ID).First();
                            var oldValue = LabelMgr.GetParameterizedLabel("PhaseControlReplicate_3", LabelMgr.GetRuntimeLabel(qcsetup.RCMPhase), LabelMgr.GetRuntimeLabel(qcsetup.ControlType.RSKey), qcsetup.ReplicaCount.ToString());
                            var newValue = string.Empty;
                            detailList.Add(audit.ConstructDetailDTO(LabelMgr.GetRuntimeLabel(AuditTrailEventName.ModifyQCSetupRemoveQC.ToString()), oldValue, newValue));
                            qcsetup.SetState(DOState.Deleted, true);
                            baseList.Add(qcsetup);
                        }
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Loads the QC recent activity.
        /// </summary>
        /// <param name="lotid">The lotid.</param>
        /// <param name="da">The da.</param>
        /// <returns>A List of RCMQCRecord.</returns>
        public List<RCMQCRecordDDO> LoadQCRecentActivity(string lotid, DataAccessor da)
        {
            bool numtemp;
            long id;
            // A lot ID that is not a number returns an empty list without searching.
            numtemp = long.TryParse(lotid, out id);
            if (numtemp)
            {
                DataRequest<RCMQCRecordDDO> request = new DataRequest<RCMQCRecordDDO>();
                var filter = new FilterDO();
                filter.Name = "CartridgeLotPKID";
                filter.Description = "CartridgeLotPKID";
                filter.DataType = Framework.FilterDataType.Numeric;
                filter.ItemValues = id.ToString();
                request.FilterList.Add(new List<BaseDO> { filter });
                var records = da.Search<RCMQCRecordDDO>(request);

                // Keeps the lot's records that have no QC due time yet, oldest test first;
                // _UpdateCartridgeLot takes the first of these to decide whether the initial phase
                // can be credited.
                var resultrecord = records.Where(c => c.CartridgeLotPKID == id && c.QCDueDTT == null).OrderBy(c => c.QCTestTime).ToList();

                return resultrecord;
            }
            else
            {
                return new List<RCMQCRecordDDO>();
            }
        }

        /// <summary>
        /// Loads the QC history activity.
        /// </summary>
        /// <param name="lotid">The lotid.</param>
        /// <param name="da">The da.</param>
        /// <returns>A List of RCMHistoryDDO.</returns>
        public List<IGrouping<long?, RCMQCRecordDDO>> LoadQCHistoryActivity(string lotid, DataAccessor da)
        {
            bool numtemp;
            long id;
            numtemp = long.TryParse(lotid, out id);
            if (numtemp)
            {
                DataRequest<RCMQCRecordDDO> request = new DataRequest<RCMQCRecordDDO>();
                var filter = new FilterDO();
                filter.Name = "CartridgeLotPKID";
                filter.Description = "CartridgeLotPKID";
                filter.DataType = Framework.FilterDataType.Numeric;
                filter.ItemValues = id.ToString();
                request.FilterList.Add(new List<BaseDO> { filter });
                var records = da.Search<RCMQCRecordDDO>(request);

                // Keeps records that have a due time, latest due first, then groups them by
                // history ID; GroupBy keeps first-appearance order, so the group with the latest
                // due time comes first.
                var resultrecord = records.Where(c => c.CartridgeLotPKID == id && c.QCDueDTT != null).OrderByDescending(c => c.QCDueDTT).ToList();
                var grouprecord = resultrecord.GroupBy(c => c.RCMHistoryPKID).ToList();
                return grouprecord;
            }
            else
            {
                return new List<IGrouping<long?, RCMQCRecordDDO>>();
            }
        }

        /// <summary>
        /// Determines whether [is cartridge lot qc enabled].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if [is cartridge lot qc enabled]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsCartridgeLotQCEnabled(string DeviceModelID = "")
        {
            // An empty or non-numeric device model ID gives an empty name, so only the system
            // setting decides.
            string devicename = getDeviceModelName(DeviceModelID);
            var systemfigureenable = Cytebex.POC.DM.AppCacheMgmt.AppCacheMgr.GetInstance().GetSysConfigItemValue("CartridgeLotQCEnabled");
            // An empty configured value counts as "1", so lot QC is enabled unless the setting
            // holds some other value.
            if (string.IsNullOrEmpty(systemfigureenable.ToString()))
            {
                systemfigureenable = 1;
            }
            if (string.IsNullOrEmpty(devicename))
            {
                if (systemfigureenable.ToString() == "1")
                {
                    return true;
                }
                return false;
            }
            else
            {
                // With a named device model, lot QC is enabled only for one specific model name
                // and only when the setting is "1".
                if (devicename == "i-STAT500" && systemfigureenable.ToString() == "1")
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// RS 473 For Cartridge lot QC method
        /// To Get device name .
        /// </summary>
        /// <param name="DeviceModelID">DeviceModelID, set as an empty string by default.</param>
        /// <returns>DeviceName.</returns>
        public static string getDeviceModelName(string DeviceModelID = "")
        {
            string devicename = "";
            int devicemodelpkid = -1;
            // Only an integer ID causes a lookup, through an accessor of its own that is disposed
            // before returning; an unknown ID also gives an empty name.
            if (int.TryParse(DeviceModelID, out devicemodelpkid))
            {
                var da = new DataAccessor();
                var devicemodel = da.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges).Where(x => x.ID == devicemodelpkid).FirstOrDefault();
                if (devicemodel != null)
                {
                    devicename = devicemodel.Name;
                }
                da.Dispose();
            }
            return devicename;
        }

        /// <summary>
        /// Gets the control type DT o by phase.
        /// </summary>
        /// <param name="cartridgeType">Type of the cartridge.</param>
        /// <param name="rcmPhase">The RCM phase.</param>
        /// <returns>List is ControlTypeDTO.</returns>
        public List<ControlTypeDTO> getControTypeDTOByPhase(CartridgeTypeDO cartridgeType, string rcmPhase)
        {
            List<ControlTypeDTO> list = new List<ControlTypeDTO>();
            if (cartridgeType != null)
            {
                // Only setups of the requested phase are converted; a null cartridge type or no
                // matching setups gives an empty list.
                IEnumerable<RCMQCSetupDO> result = cartridgeType.RCMQCSetups.Where(c => c.RCMPhase == rcmPhase);
                if (result != null && result.Count() > 0)
                {
                    foreach (var rcmqcsetup in result)
                    {
                        var controldto = new ControlTypeDTO();
                        // A setup without a replica count is treated as one replicate.
                        controldto.Replicate = rcmqcsetup.ReplicaCount.HasValue ? rcmqcsetup.ReplicaCount.Value : 1;
                        controldto.ControlTypeID = rcmqcsetup.ControlType.ID;
                        list.Add(controldto);
                    }
                }

            }
            return list;
        }

        /// <summary>
        /// Converts to time.
        /// </summary>
        /// <param name="time">The time.</param>
        /// <returns>A <reference cref="string"/> instance.</returns>
        public static string Convert2Time(string time)
        {
            // Parses the text with Convert.ToDateTime under the current culture and reformats only
            // its time of day, so for example "2:30 PM" comes back in the application's time
            // format; unparsable text throws FormatException.
            return Convert.ToDateTime(time).ToString(DateUtilities.GetTimeFormat());
        }

        /// <summary>
        /// Gets the tree grid data.
        /// </summary>
        /// <param name="records">The cartridge lot DDOs.</param>
        /// <param name="isApplyExpireFilter">to apply filter of lots whose experiation date is in the past.</param>
        /// <param name="DeviceModelID">The device model ID.</param>
        /// <returns>List is CartridgeLotDisplayDTO.</returns>
        public List<CartridgeLotDisplayDTO> GetTreeGridData(List<CartridgeLotDDO> records, bool isApplyExpireFilter = false, string DeviceModelID = "")
        {            
            // Builds a two-level tree: one level-0 row per cartridge type with its totals,
            // followed by a level-1 row per lot of that type.
            List<CartridgeLotDisplayDTO> treeData = new List<CartridgeLotDisplayDTO>();

            List<CartridgeTypeDTO> cartridgeTypeDTOs = CartridgeTypeConverters.DOstoDTOs(records);

            // The QC flag is taken from the system setting alone, while the device name from
            // DeviceModelID is passed separately to the lot converter.
            var rcmqcenabled = IsCartridgeLotQCEnabled();
            var devicename = getDeviceModelName(DeviceModelID);
            List<RCMTrackingStatusDO> statuses;
            using (var dal = new DataAccessor())
            {
               // All tracking statuses are loaded once and passed to each lot conversion instead
               // of being queried per lot.
               statuses = dal.LoadQuery<RCMTrackingStatusDO>(MergeOption.OverwriteChanges).ToList();
            }
            
            Predicate<CartridgeLotDDO> FilterCartridgeType = null;

            for (int i = 0; i < cartridgeTypeDTOs.Count; i++)
            {
                CartridgeLotDisplayDTO cartridgeLotDisplayDTO = new CartridgeLotDisplayDTO();

                if (cartridgeTypeDTOs[i].LocalizeName == true)
                {
                    cartridgeLotDisplayDTO.CartridgeType = LabelMgr.GetRuntimeLabel(cartridgeTypeDTOs[i].CartridgeType);
                }
                else
                {
                    cartridgeLotDisplayDTO.CartridgeType = cartridgeTypeDTOs[i].CartridgeType;
                }

                cartridgeLotDisplayDTO.LotNum = string.Empty;
                cartridgeLotDisplayDTO.Enabled = string.Empty;
                cartridgeLotDisplayDTO.ExpirationDate = string.Empty;
                cartridgeLotDisplayDTO.Manufacturer = string.Empty;
                cartridgeLotDisplayDTO.RCMStatus = string.Empty;
                cartridgeLotDisplayDTO.InitialQCPassDate = string.Empty;
                cartridgeLotDisplayDTO.LastQCPassDate = string.Empty;
                cartridgeLotDisplayDTO.NextQCDueDate = string.Empty;
                cartridgeLotDisplayDTO.InServiceDate = string.Empty;
                cartridgeLotDisplayDTO.RoomTemperatureExpirationDate = string.Empty;
                cartridgeLotDisplayDTO.PurchaseVolume = cartridgeTypeDTOs[i].PurchaseVolume;
                cartridgeLotDisplayDTO.Quantity = cartridgeTypeDTOs[i].Quantity;
                cartridgeLotDisplayDTO.Scanned = cartridgeTypeDTOs[i].Scanned;
                cartridgeLotDisplayDTO.DisposedQuantity = cartridgeTypeDTOs[i].UnScanned.ToString();
                cartridgeLotDisplayDTO.RCMStatus = string.Empty;
                cartridgeLotDisplayDTO.OverallQuantityThreshold = cartridgeTypeDTOs[i].OverallQuantityThreshold;
                cartridgeLotDisplayDTO.id = cartridgeTypeDTOs[i].id;
                // A type row's tree ID is the type's id, which the lot rows below use as their
                // parent.
                cartridgeLotDisplayDTO.rcmtreerowid = cartridgeTypeDTOs[i].id;
                cartridgeLotDisplayDTO.level = 0;
                cartridgeLotDisplayDTO.parent = null;
                cartridgeLotDisplayDTO.isLeaf = false;
                cartridgeLotDisplayDTO.expanded = true;

                treeData.Add(cartridgeLotDisplayDTO);

                // The filter is built and applied within the same iteration, so it matches lots of
                // the current type; rows with a lot ID of 0 carry no lot and are left out.
                FilterCartridgeType
                    = x => x.CartridgeTypePKID == cartridgeTypeDTOs[i].CartridgeTypePKID && x.CartridgeLotPKID != 0;

                List<CartridgeLotDDO> filteredLotScaned = records.FindAll(FilterCartridgeType).ToList();
                string previousLot = "";
                foreach (var result in filteredLotScaned)
                {
                    CartridgeLotDisplayDTO node = new CartridgeLotDisplayDTO();
                    var cartridgelot = CartridgeLotConverters.DOOtoDTO(result, statuses, rcmqcenabled, devicename);
                    // Consecutive rows with the same lot id produce only one node, so a lot that
                    // appears in several joined rows is listed once.
                    if (cartridgelot.id == previousLot)
                    {
                        previousLot = cartridgelot.id;
                    }
                    else
                    {
                        // With the expiration filter on, lots expiring today or earlier are
                        // skipped; "-" marks a lot with no expiration date, which is always kept.
                        if (isApplyExpireFilter && cartridgelot.ExpirationDate != "-")
                        {
                            DateTime expdate = DateUtilities.ConvertToDateTime(cartridgelot.ExpirationDate, "00:00");
                            if (expdate.Date <= DateTime.Now.Date)
                            {
                                continue;
                            }
                        }
                        previousLot = cartridgelot.id;
                        node.LotNum = _OutputDashOrValue(cartridgelot.LotNum);
                        node.Enabled = _OutputDashOrValue(cartridgelot.Enabled.ToString());                      
                        node.CartridgeType = _OutputDashOrValue(cartridgelot.CartridgeType);
                        node.ExpirationDate = cartridgelot.ExpirationDate;
                        node.Manufacturer = cartridgelot.Manufacturer;
                        node.RCMStatus = cartridgelot.RCMStatus;
                        node.InitialQCPassDate = cartridgelot.InitialQCPassDate;
                        node.LastQCPassDate = cartridgelot.LastQCPassDate;
                        node.NextQCDueDate = cartridgelot.NextQCDueDate;
                        node.RoomTemperatureExpirationDate = cartridgelot.RoomTempExpirationDate;
                        node.InServiceDate = cartridgelot.InServiceDate;
                        node.PurchaseVolume = cartridgelot.PurchaseVolume;
                        node.Quantity = cartridgelot.Quantity;
                        node.Scanned = cartridgelot.Scanned;
                        node.DisposedQuantity = cartridgelot.Unscanned.ToString();
                        node.id = cartridgelot.id;
                        // The lot id and type id are joined so the tree ID stays unique across
                        // types, for example lot "42" under type "7" gives "42_7".
                        node.rcmtreerowid = cartridgelot.id.ToString() + "_" + cartridgeTypeDTOs[i].id;
                        node.level = 1;
                        node.parent = cartridgeTypeDTOs[i].id;
                        node.isLeaf = true;
                        node.expanded = true;
                        treeData.Add(node);
                    }
                }
            }
            return treeData;            
        }

        /// <summary>
        /// Method to Output Dash or Value.
        /// </summary>
        /// <param name="inputString">inputString.</param>
        /// <returns>String.</returns>
        private string _OutputDashOrValue(string inputString)
        {
            // Null or empty text is shown as "-".
            if (string.IsNullOrEmpty(inputString))
                return "-";

            return inputString;
        }

        /// <summary>
        /// Adds the missing fluids.
        /// </summary>
        /// <param name="dto">The dto.</param>
        /// <param name="lotid">The lotid.</param>
        /// <param name="phase">The phase.</param>
        public void AddMissingFluids(List<RCMProfileEntryDTO> dto, string lotid, string phase)
        {
            long id;
            bool numtemp = long.TryParse(lotid, out id);

            // A null list or a non-numeric lot ID leaves the list unchanged.
            if (dto != null)
            {
                if (numtemp)
                {
                    var configuredfluids = getConfiguredFluids(id, phase);
                    foreach (var key in configuredfluids.Keys)
                    {
                        int existscount = dto.Where(x => x.ControlName == key).Count();
                        // Pads each configured control fluid up to its replicate count with blank
                        // entries. For example a fluid configured for 3 replicates with 1 existing
                        // entry gets 2 blank entries; more entries than configured add none.
                        int missingcount = configuredfluids[key] - existscount;
                        for (int i = missingcount; i > 0; i--)
                        {
                            RCMProfileEntryDTO profiteentry = new RCMProfileEntryDTO();
                            profiteentry.ControlName = key;
                            // Blank entries have empty strings instead of nulls in their text
                            // fields.
                            profiteentry.QCTestTime = profiteentry.OperatorName = profiteentry.DeviceInformation = profiteentry.QCResultStatus = string.Empty;
                            dto.Add(profiteentry);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the configured fluids.
        /// </summary>
        /// <param name="lotid">The lotid.</param>
        /// <param name="phase">The phase.</param>
        /// <returns>List is string, integer.</returns>
        private Dictionary<string, int> getConfiguredFluids(long lotid, string phase)
        {
            Dictionary<string, int> dictionary = new Dictionary<string, int>();
            using (var da = new DataAccessor())
            {
                // The lot must exist, since its cartridge type is read without a null check.
                var cartridgelot = da.LoadQuery<CartridgeLotDO>(MergeOption.OverwriteChanges).Where(x => x.ID == lotid).FirstOrDefault();
                var rcmqcSetups = cartridgelot.CartridgeType.RCMQCSetups.Where(c => c.RCMPhase == phase);
                if (rcmqcSetups != null && rcmqcSetups.Count() > 0)
                {
                    foreach (var rcmqcsetup in rcmqcSetups)
                    {
                        // Keys are runtime labels, so they match the ControlName values compared
                        // in AddMissingFluids; when two setups share a label, the first one's
                        // count is kept.
                        if (!dictionary.ContainsKey(LabelMgr.GetRuntimeLabel(rcmqcsetup.ControlType.RSKey)))
                        {
                            var controldto = new ControlTypeDTO();
                            int replicacount = rcmqcsetup.ReplicaCount.HasValue ? rcmqcsetup.ReplicaCount.Value : 1;
                            dictionary.Add(LabelMgr.GetRuntimeLabel(rcmqcsetup.ControlType.RSKey), replicacount);
                        }
                    }
                }
            }
            return dictionary;
        }

        /// <summary>
        /// Gt acceptance status.
        /// </summary>
        /// <param name="RCMTrackingStatus">The rcm tracking status.</param>
        /// <param name="RCMstatus">The RC mstatus.</param>
        /// <param name="ExpirationDate">The expiration date.</param>
        /// <returns> A string represents acceptance status. </returns>
        public static string getAcceptanceStatus(string RCMTrackingStatus, string RCMstatus, DateTimeOffset? ExpirationDate)
        {
            string status = string.Empty;
            if (ExpirationDate != null)
            {
                // An expiration date of today or earlier outranks every other status and gives
                // "Quarantined".
                if (ExpirationDate.Value.Date <= DateTime.Now.Date)
                {
                    return "Quarantined";
                }
            }
            // A rejected status code comes next and outranks any tracking status.
            if (RCMstatus == RCMStatus.REJ.ToString())
            {
                return "Rejected";
            }
            // Tracking statuses are grouped into display states first; the status code is used
            // only when the tracking status matches none of these groups.
            if (RCMTrackingStatus == "Received" || RCMTrackingStatus == "InitProgress" || RCMTrackingStatus == "InitQCOnly" || RCMTrackingStatus == "AcceptancePending")
            {
                return "Received";
            }
            if (RCMTrackingStatus == "Accepted" || RCMTrackingStatus == "PeriodicVerifyQC" || RCMTrackingStatus == "GracePeriodQCVerify" || RCMTrackingStatus == "GracePeriodQCOnly")
            {
                return "Accepted";
            }
            if (RCMTrackingStatus == "Quarantine")
            {
                return "Quarantined";
            }
            if (RCMTrackingStatus == "Rejected")
            {
                return "Rejected";
            }
            if (RCMstatus == RCMStatus.RCV.ToString())
            {
                return "Received";
            }
            if (RCMstatus == RCMStatus.ACC.ToString() || RCMstatus == RCMStatus.QCO.ToString())
            {
                return "Accepted";
            }
            if (RCMstatus == "EXCLUDE")
            {
                return "Quarantined";
            }
            // Nothing matched, so an empty string is returned.
            return status;
        }

        /// <summary>
        /// the current business logic of Profile setting.
        /// </summary>
        /// <param name="newstatus">The newstatus.</param>
        /// <returns>A string represents lot status.</returns>
        private string ConvertAcceptanceToLotStatus(string newstatus)
        {
            // Maps a display status to the stored lot status code; "Quarantined" maps to the
            // "EXCLUDE" literal, and any other text maps to an empty string.
            if (newstatus == "Received")
            {
                return RCMStatus.RCV.ToString();
            }
            if (newstatus == "Accepted")
            {
                return RCMStatus.ACC.ToString();
            }
            if (newstatus == "Quarantined")
            {
                return "EXCLUDE";
            }
            if (newstatus == "Rejected")
            {
                return RCMStatus.REJ.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Support QC 3C action, Refer to superseding Maps in Specs.
        /// </summary>
        /// <param name="DO">The do.</param>
        /// <param name="oldStatus">The old status.</param>
        /// <param name="newstatus">The newstatus.</param>
        /// <param name="da">The da.</param>
        private void MapAcceptanceToRCMStatus(CartridgeLotDO DO, string oldStatus, string newstatus, DataAccessor da)
        {
            // A lot without an in-service date is in the Initial phase, any other in the Periodic
            // phase; only the re-acceptance branch below uses this.
            string Phase = DO.InServiceDate == null ? "Initial" : "Periodic";
            // Branches are tried in order, so the first match wins; for example Accepted to
            // Received matches the third branch, not the Received branch.
            if (oldStatus == "Accepted" && newstatus == "Rejected")
            {
                DO.RCMStatus = RCMStatus.REJ.ToString();
                DO.RCMTrackingStatus = da.LoadQuery<RCMTrackingStatusDO>(MergeOption.OverwriteChanges).Where(x => x.Name == "Rejected").FirstOrDefault();
                return;
            }
            else if ((newstatus == "Accepted") && (Phase == "Periodic" && DO.RCMStatus == "REJ"))
            {
                // Finds the latest due time among the lot's QC histories; with no history it stays
                // DateTime.MinValue, so every record with a test time qualifies below.
                DateTime? historyDueDTTMax = DateTime.MinValue;
                foreach (var record in DO.RCMQCRecords)
                {
                    RCMHistoryDO history = record.RCMHistory;
                    if (history != null)
                    {
                        if (history.QCDueDTT > historyDueDTTMax)
                            historyDueDTTMax = history.QCDueDTT;
                    }
                }

                // Records tested after that due time are deleted. For example with history due
                // times on the 3rd and the 10th, records tested after the 10th are removed.
                var records = da.LoadQuery<RCMQCRecordDO>(MergeOption.OverwriteChanges).Where(c => c.CartridgeLot.ID == DO.ID && c.QCTestTime > historyDueDTTMax).ToList();
                List<BaseDO> baseDOList = new List<BaseDO>();
                foreach (var d in records)
                {
                    baseDOList.Add(d);
                    d.SetState(DOState.Deleted, true);
                }

                DO.RCMStatus = "QCO";
                // The lot becomes due for QC right away, in the grace-period QC-only tracking
                // status, and the deletions and the lot are saved together.
                DO.NextQCDueDate = DateTimeOffset.Now;
                DO.RCMTrackingStatus = da.LoadQuery<RCMTrackingStatusDO>(MergeOption.OverwriteChanges).Where(x => x.Name == "GracePeriodQCOnly").FirstOrDefault();

                baseDOList.Add(DO);
                da.SaveChanges(baseDOList);
                return;
            }
            else if (oldStatus == "Accepted" || oldStatus == "Rejected")
            {
                // Leaving Accepted or Rejected for any other status puts the lot in the
                // grace-period QC-only tracking status; only a move to Accepted also resets the
                // code to received.
                if (newstatus == "Accepted")
                {
                    DO.RCMStatus = RCMStatus.RCV.ToString();
                }
                DO.RCMTrackingStatus = da.LoadQuery<RCMTrackingStatusDO>(MergeOption.OverwriteChanges).Where(x => x.Name == "GracePeriodQCOnly").FirstOrDefault();
                return;
            }
            else if (newstatus == "Received")
            {
                DO.RCMStatus = RCMStatus.RCV.ToString();
                DO.RCMTrackingStatus = da.LoadQuery<RCMTrackingStatusDO>(MergeOption.OverwriteChanges).Where(x => x.Name == "Received").FirstOrDefault();
                long lotPKID = DO.ID;
                // Checks for at least one QC record of the lot before loading them all, so the
                // deletion is saved only when there is something to delete.
                var dDOs = da.LoadQuery<RCMQCRecordDO>(MergeOption.OverwriteChanges).Where(c => c.CartridgeLot.ID == lotPKID).FirstOrDefault();
                List<BaseDO> baseDos = null;
                if (dDOs != null)
                {
                    baseDos = da.LoadQuery<RCMQCRecordDO>(MergeOption.OverwriteChanges).Where(c => c.CartridgeLot.ID == lotPKID).ToList<BaseDO>();
                    foreach (var rcmqcrecord in baseDos)
                    {
                        rcmqcrecord.SetState(DOState.Deleted, true);
                    }
                    da.SaveChanges(baseDos);
                }
            }
            else if (newstatus == "Accepted")
            {
                // Accepted from any other status sets only the code; the tracking status is left
                // unchanged.
                DO.RCMStatus = RCMStatus.ACC.ToString();
            } 
            else if (newstatus == "Quarantined")
            {
                DO.RCMStatus = "EXCLUDE";
                DO.RCMTrackingStatus = da.LoadQuery<RCMTrackingStatusDO>(MergeOption.OverwriteChanges).Where(x => x.Name == "Quarantine").FirstOrDefault();
            }
            else if (newstatus == "Rejected")
            {
                // Rejection from a status other than Accepted stores the rejected code with the
                // Quarantine tracking status.
                DO.RCMStatus = RCMStatus.REJ.ToString();
                DO.RCMTrackingStatus = da.LoadQuery<RCMTrackingStatusDO>(MergeOption.OverwriteChanges).Where(x => x.Name == "Quarantine").FirstOrDefault();
            }
        }

        /// <summary>
        /// Save rcm status and expire date to PocDmUserProfileItemValue.
        /// </summary>
        /// <param name="RCMStatus">The rcm status.</param>  
        private void SaveStatusExpireDateUpdate(string RCMStatus)
        {
        }

        /// <summary>
        /// Gets the device model pkids.
        /// </summary>
        /// <param name="DeviceModelPkID">The device model pk identifier.</param>
        /// <returns>The IDs of the device models of the same device type, separated by "~".</returns>
        public static string getDeviceModelPkids(long DeviceModelPkID)
        {
            string devicemodelpkids = string.Empty;
            using (var db = new DataAccessor())
            {
                var device = db.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges).Where(x => x.ID == DeviceModelPkID).FirstOrDefault();
                // The given model must exist, since its device type is read without a null check;
                // the result includes the given model itself.
                IQueryable<DeviceModelDO> devicemodelschecked = db.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges).Where(x => x.DeviceTypePKID == device.DeviceTypePKID);
                List<long> devicemodelpkidList = devicemodelschecked.Select(p => p.ID).ToList();
                // IDs are joined with '~', for example "3~4~9".
                devicemodelpkids = string.Join("~", devicemodelpkidList.Select(n => n.ToString()).ToArray());
            }
            return devicemodelpkids;
        }

        /// <summary>
        /// Adds an active cartridge type; returns null when a type of that name already stands.
        /// </summary>
        public CartridgeTypeDO AddCartridgeType(string name, string description, DataAccessor da)
        {
            // Names are matched exactly; an existing name returns null and saves nothing.
            if (da.LoadQuery<CartridgeTypeDO>(MergeOption.OverwriteChanges).Any(c => c.Name == name))
                return null;
            // A new type is active, has an empty lot collection and is stamped with the current
            // time.
            var cartridgeType = new CartridgeTypeDO { Name = name, Description = description, Active = true, CreateTime = DateTimeOffset.Now, CartridgeLots = new List<CartridgeLotDO>() };
            da.SaveChanges(cartridgeType);
            return cartridgeType;
        }

        /// <summary>
        /// Saves a control lot with its analyte range rows.
        /// </summary>
        public QCFileDefDO AddControlLot(QCFileDefDO controlLot, List<QCAnalyteDefDO> ranges, DataAccessor da)
        {
            // The ranges are attached to the lot before saving, so one SaveChanges call covers the
            // lot and its range rows.
            controlLot.CreateTime = DateTimeOffset.Now;
            controlLot.QCAnalyteDefs = ranges;
            da.SaveChanges(controlLot);
            return controlLot;
        }

        /// <summary>
        /// Adds a range row to the lot of the given number: limits are the mean less and plus the range.
        /// </summary>
        public QCAnalyteDefDO AddRangeInformation(string lotNum, string analyteName, string expectedMean, string meanRange, DataAccessor da)
        {
            // First throws when no control lot has this number.
            var range = new QCAnalyteDefDO { QCFileDef = da.LoadQuery<QCFileDefDO>(MergeOption.OverwriteChanges).First(c => c.LotNum == lotNum) };
            return _SaveRange(range, analyteName, expectedMean, meanRange, da);
        }

        /// <summary>
        /// Loads an existing range row by ID, marks it updated, then sets its analyte and limits
        /// like a new row; a non-numeric or unknown ID throws.
        /// </summary>
        public QCAnalyteDefDO UpdateRangeInformation(string id, string analyteName, string expectedMean, string meanRange, DataAccessor da)
        {
            long pkid = long.Parse(id);
            var range = da.LoadQuery<QCAnalyteDefDO>(MergeOption.OverwriteChanges).First(c => c.ID == pkid);
            range.SetState(DOState.Updated);
            return _SaveRange(range, analyteName, expectedMean, meanRange, da);
        }

        /// <summary>
        /// Shared by add and update: resolves the analyte by name with First, which throws when
        /// none matches, and sets the limits from the mean.
        /// </summary>
        private QCAnalyteDefDO _SaveRange(QCAnalyteDefDO range, string analyteName, string expectedMean, string meanRange, DataAccessor da)
        {
            range.Analyte = da.LoadQuery<AnalyteDO>(MergeOption.OverwriteChanges).First(c => c.Name == analyteName);
            range.ExpectedMean = Convert.ToDecimal(expectedMean);
            // The limits lie symmetrically around the mean. For example a mean of "7.40" and a
            // range of "0.05" give 7.35 and 7.45; both strings are parsed with Convert.ToDecimal
            // under the current culture.
            range.ExpectedLimitLow = range.ExpectedMean - Convert.ToDecimal(meanRange);
            range.ExpectedLimitHigh = range.ExpectedMean + Convert.ToDecimal(meanRange);
            da.SaveChanges(range);
            return range;
        }

        /// <summary>
        /// Deletes the range row of the given ID and returns its lot.
        /// </summary>
        public QCFileDefDO DeleteRangeInformationbyAnalyte(string id, DataAccessor da)
        {
            long pkid = long.Parse(id);
            var range = da.LoadQuery<QCAnalyteDefDO>(MergeOption.OverwriteChanges).First(c => c.ID == pkid);
            // The parent lot is captured before the row is deleted so it can still be returned.
            QCFileDefDO controlLot = range.QCFileDef;
            range.SetState(DOState.Deleted, true);
            da.SaveChanges(range);
            return controlLot;
        }

        /// <summary>
        /// Returns the range rows of a control lot only when that lot's device model has the given
        /// name; a name mismatch gives an empty list, and a non-numeric ID throws.
        /// </summary>
        public List<QCAnalyteDefDO> LoadRangeInformationbyControlLotID(string controlLotID, string deviceModelName, DataAccessor da)
        {
            long pkid = long.Parse(controlLotID);
            return da.LoadQuery<QCAnalyteDefDO>(MergeOption.OverwriteChanges).Where(c => c.QCFileDef.ID == pkid && c.QCFileDef.DeviceModel.Name == deviceModelName).ToList();
        }
    }
}
