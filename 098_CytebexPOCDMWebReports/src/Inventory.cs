/*
 * Builds the data rows behind four inventory web reports: a list of cartridge types with their
 * active lots, a list of control lots, the detail of one cartridge type, and the QC status of one
 * cartridge lot. Each public entry point scans the incoming filters by name without regard to
 * case, loads the organization contact list, and queries through a DataAccessor it creates itself.
 * It then maps domain or display objects into report DTOs, mostly passing text through
 * FormatEmptyStringWithDash. The two list reports hand each record to a mapping helper along with
 * the shared accessor, contact list, user id and record count. If nothing maps, every entry point
 * returns a single DTO that carries only the header fields, so the returned list is never empty.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.Utilities.Serialization;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.InventoryManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.DM.WebReports
{
    /// <summary>
    /// Holds only static methods and no fields. Nothing carries over between calls except what a
    /// caller passes into the mapping helpers.
    /// </summary>
    public class Inventory
    {
        #region GetCartridgeLotList

        /// <summary>
        /// Returns one DTO per cartridge type, leaving out the type named "Simulator". Each DTO
        /// holds the type's active lots as nested items. When no type remains, it returns one
        /// header-only DTO.
        /// </summary>
        public static List<CartridgeLotListDTO> GetCartridgeLotList(List<FilterDO> filters)
        {

            // Stays null until the contact list is loaded. Where it is used, positions 0 to 4 map
            // to company name, address, phone, fax and web address.
            List<string> InfoList = null;

            string userId = null;

            DataAccessor da = new DataAccessor();

            InventoryMgr mgr = new InventoryMgr();

            // Both sides are upper-cased before comparing, so "userid" and "USERID" both match. If
            // several UserID filters are present, the last one wins. Filters with other names are
            // ignored by this report.
            foreach (FilterDO filter in filters)
            {
                if (filter.Name.ToUpper() == "UserID".ToUpper())
                {
                    userId = filter.ItemValues;
                }
            }

            // The contact list is loaded once per call and the same list goes into every DTO built
            // below.
            InfoList = CommonLogicMgr.GetOrganizationContactInfoList();

            List<CartridgeLotListDTO> list = new List<CartridgeLotListDTO>();

            // The exclusion is an exact, case-sensitive match on Name. The filtered count becomes
            // TotalRecords for every row; for example, four loaded types with one named
            // "Simulator" give each DTO a TotalRecords of "3".
            List<CartridgeTypeDO> CartridgeTypes = (from c in mgr.LoadCartridgeTypes(da)
                                                    where c.Name != "Simulator"
                                                    select c).ToList<CartridgeTypeDO>();
           
            foreach (CartridgeTypeDO record in CartridgeTypes)
            {
                // The same accessor is reused, and DDOs2DTOs runs its own admin and lot queries
                // for each type.
                CartridgeLotListDTO recordDTO = DDOs2DTOs(record, da, InfoList, userId, CartridgeTypes.Count);
                list.Add(recordDTO);
            }

            // Only reached when no non-Simulator type exists. The report then still gets one row
            // carrying the organization header, time and user.
            if (list.Count == 0)
            {
                CartridgeLotListDTO recordDTO = new CartridgeLotListDTO();
                if (InfoList != null && InfoList.Count > 0)
                {
                    recordDTO.CompanyName = StringUtilities.FormatEmptyStringWithDash(InfoList[0]);
                    recordDTO.Address = StringUtilities.FormatEmptyStringWithDash(InfoList[1]);
                    recordDTO.Phone = StringUtilities.FormatEmptyStringWithDash(InfoList[2]);
                    recordDTO.Fax = StringUtilities.FormatEmptyStringWithDash(InfoList[3]);
                    recordDTO.WebAddress = StringUtilities.FormatEmptyStringWithDash(InfoList[4]);
                }
                // The timestamp is taken when the row is built, so rows built in one call may
                // differ slightly.
                recordDTO.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
                recordDTO.CreatedBY = StringUtilities.FormatEmptyStringWithDash(userId);
                list.Add(recordDTO);
            }

            return list;
        }

        /// <summary>
        /// Maps one cartridge type to a report DTO. If record is null, it returns a DTO with no
        /// fields set. TotalRecords is written exactly as the caller passes it. Warning level comes
        /// from the InventoryAdminDO whose MaterialType equals the type's raw Name. Lot items come
        /// from active CartridgeLotDO rows whose CartridgeType.ID matches the record.
        /// </summary>
        public static CartridgeLotListDTO DDOs2DTOs(CartridgeTypeDO record, DataAccessor da, List<string> InfoList, string userId, long TotalRecords)
        {
            CartridgeLotListDTO recordDTO = new CartridgeLotListDTO();
            if (record != null)
            {
                recordDTO.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
                // When LocalizeName is true, the shown name is the runtime label for Name. The
                // admin lookup below still uses the raw Name.
                recordDTO.CartridgeType = StringUtilities.FormatEmptyStringWithDash(
                    (record.LocalizeName == true ? LabelMgr.GetRuntimeLabel(record.Name) :record.Name));

                // The first matching admin row is used. When none exists, WarningLevel is left
                // unset rather than set to a dash.
                InventoryAdminDO inventoryAdmin = da.LoadQuery<InventoryAdminDO>().Where(c => c.MaterialType == record.Name).FirstOrDefault();
                if (inventoryAdmin != null)
                {
                    recordDTO.WarningLevel = StringUtilities.FormatEmptyStringWithDash(inventoryAdmin.WarningLevel.ToString());
                }

                // totalLots adds up PurchaseVolume over the active lots. It is written to the type
                // row only when at least one active lot exists, so a type with no lots has an
                // empty item list and an unset TotalLots.
                int totalLots = 0;
                recordDTO.CartridgeLotItems = new List<CartridgeLotListItemsDTO>();
                List<CartridgeLotDO> CartridgeLots = da.LoadQuery<CartridgeLotDO>().Where(c => c.CartridgeType.ID == record.ID && c.Active == true).ToList();
                if (CartridgeLots != null && CartridgeLots.Count > 0)
                {
                    foreach (CartridgeLotDO item in CartridgeLots)
                    {
                        totalLots += Convert.ToInt32(item.PurchaseVolume);
                        CartridgeLotListItemsDTO recordItemsDTO = new CartridgeLotListItemsDTO();
                        recordItemsDTO.CartridgeType = StringUtilities.FormatEmptyStringWithDash(
                            (record.LocalizeName == true ? LabelMgr.GetRuntimeLabel(record.Name) : record.Name));
                        recordItemsDTO.LotNum = StringUtilities.FormatEmptyStringWithDash(item.LotNum);
                        // A missing expiration date is shown as "-". Otherwise the date is
                        // formatted by DateUtilities.
                        recordItemsDTO.ExpirationDate = StringUtilities.FormatEmptyStringWithDash((!item.ExpirationDate.HasValue ? "-" : DateUtilities.ConvertToDateString(item.ExpirationDate)));
                        // At item level, TotalLots holds this one lot's purchase volume, while the
                        // type row holds the sum.
                        recordItemsDTO.TotalLots = StringUtilities.FormatEmptyStringWithDash(Convert.ToInt32(item.PurchaseVolume).ToString());
                        recordItemsDTO.Consumption = StringUtilities.FormatEmptyStringWithDash((Convert.ToInt32(item.ScannedTestCount).ToString()));
                        // Remaining stock is purchase minus scanned minus unscanned counts, with
                        // negative results clamped to zero. For example, 100 - 60 - 10 gives 30,
                        // and 100 - 60 - 45 = -5 is shown as 0.
                        int tempQuantity = Convert.ToInt32(item.PurchaseVolume) - Convert.ToInt32(item.ScannedTestCount) - Convert.ToInt32(item.UnscannedTestCount);
                        if (tempQuantity < 1)
                        {
                            tempQuantity = 0;
                        }
                        recordItemsDTO.Quantity = StringUtilities.FormatEmptyStringWithDash(tempQuantity.ToString());

                        recordDTO.CartridgeLotItems.Add(recordItemsDTO);
                    }
                    recordDTO.TotalLots = StringUtilities.FormatEmptyStringWithDash((totalLots.ToString()));
                }

                // The value is the count of types in the whole report, not the number of lots in
                // this row.
                recordDTO.TotalRecords = StringUtilities.FormatEmptyStringWithDash(TotalRecords.ToString());
                recordDTO.CreatedBY = StringUtilities.FormatEmptyStringWithDash(userId);
                if (InfoList != null && InfoList.Count > 0)
                {
                    recordDTO.CompanyName = StringUtilities.FormatEmptyStringWithDash(InfoList[0]);
                    recordDTO.Address = StringUtilities.FormatEmptyStringWithDash(InfoList[1]);
                    recordDTO.Phone = StringUtilities.FormatEmptyStringWithDash(InfoList[2]);
                    recordDTO.Fax = StringUtilities.FormatEmptyStringWithDash(InfoList[3]);
                    recordDTO.WebAddress = StringUtilities.FormatEmptyStringWithDash(InfoList[4]);
                }
            }
            return recordDTO;
        }

        #endregion GetCartridgeLotList

        #region GetControlLotList

        /// <summary>
        /// Follows the same shape as GetCartridgeLotList, but over every control lot from
        /// LoadAllControlLot. Each QCFileDefDO becomes one flat DTO with no nested items, and a
        /// header-only DTO is returned when there are none.
        /// </summary>
        public static List<ControlLotListDTO> GetControlLotList(List<FilterDO> filters)
        {

            List<string> InfoList = null;

            string userId = null;

            DataAccessor da = new DataAccessor();

            InventoryMgr mgr = new InventoryMgr();

            // Only UserID is read here. Any other filter has no effect on which control lots are
            // listed.
            foreach (FilterDO filter in filters)
            {
                if (filter.Name.ToUpper() == "UserID".ToUpper())
                {
                    userId = filter.ItemValues;
                }
            }

            InfoList = CommonLogicMgr.GetOrganizationContactInfoList();

            List<ControlLotListDTO> list = new List<ControlLotListDTO>();


            // The list's Count is passed to each row as TotalRecords.
            List<QCFileDefDO> QCFileDefs = mgr.LoadAllControlLot(da);
            foreach (QCFileDefDO record in QCFileDefs)
            {
                ControlLotListDTO recordDTO = ControlLotDDOs2DTOs(record, da, InfoList, userId, QCFileDefs.Count);
                list.Add(recordDTO);
            }

            if (list.Count == 0)
            {
                ControlLotListDTO recordDTO = new ControlLotListDTO();
                if (InfoList != null && InfoList.Count > 0)
                {
                    recordDTO.CompanyName = StringUtilities.FormatEmptyStringWithDash(InfoList[0]);
                    recordDTO.Address = StringUtilities.FormatEmptyStringWithDash(InfoList[1]);
                    recordDTO.Phone = StringUtilities.FormatEmptyStringWithDash(InfoList[2]);
                    recordDTO.Fax = StringUtilities.FormatEmptyStringWithDash(InfoList[3]);
                    recordDTO.WebAddress = StringUtilities.FormatEmptyStringWithDash(InfoList[4]);
                }
                recordDTO.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
                recordDTO.CreatedBY = StringUtilities.FormatEmptyStringWithDash(userId);
                list.Add(recordDTO);
            }

            return list;
        }

        /// <summary>
        /// Maps one control lot definition to a report row. A null record yields a DTO with nothing
        /// set. Unlike DDOs2DTOs, most text fields here are copied as they are without
        /// FormatEmptyStringWithDash. So LotName, LotNum, Manufacturer, CreatedBY and the contact
        /// fields can stay null or empty instead of showing a dash.
        /// </summary>
        public static ControlLotListDTO ControlLotDDOs2DTOs(QCFileDefDO record, DataAccessor da, List<string> InfoList, string userId, long TotalRecords)
        {
            ControlLotListDTO recordDTO = new ControlLotListDTO();
            if (record != null)
            {
                recordDTO.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);

                recordDTO.LotName = record.Name;
                recordDTO.LotNum = record.LotNum;
                // The referenced objects TestType, QCLevelRef and DeviceModel are checked for null
                // one by one and replaced by "-". Otherwise their Name or Description is shown.
                recordDTO.LotType = record.TestType == null ? "-" : record.TestType.Name;
                recordDTO.ControlLevel = record.QCLevelRef == null ? "-":record.QCLevelRef.Description;
                // A missing expiration date is shown as "-"; otherwise DateUtilities formats the
                // date.
                recordDTO.ExpirationDate = !record.ExpirationDate.HasValue? "-":DateUtilities.ConvertToDateString(record.ExpirationDate); 
                recordDTO.Manufacturer = record.Manufacturer;
                recordDTO.DeviceModel = record.DeviceModel == null ? "-" : record.DeviceModel.Description;


                // Only TotalRecords is passed through the dash formatter; the neighbouring fields
                // are assigned raw.
                recordDTO.TotalRecords = StringUtilities.FormatEmptyStringWithDash(TotalRecords.ToString());
                recordDTO.CreatedBY = userId;
                if (InfoList != null && InfoList.Count > 0)
                {
                    recordDTO.CompanyName = InfoList[0];
                    recordDTO.Address = InfoList[1];
                    recordDTO.Phone = InfoList[2];
                    recordDTO.Fax = InfoList[3];
                    recordDTO.WebAddress = InfoList[4];
                }
            }
            return recordDTO;
        }
        #endregion GetControlLotList
        #region GetCartridgeTypeInfo
        /// <summary>
        /// Builds a single-row report for one cartridge type chosen by the CartridgeTypePKID
        /// filter. It searches CartridgeLotDDO rows with that id and turns them into display rows
        /// via GetTreeGridData. Type-level fields are read from records[0], and each row flagged
        /// isLeaf becomes one lot line. A header-only row is returned when the search gives
        /// nothing.
        /// </summary>
        public static List<CartridgeTypeDTO> GetCartridgeTypeInfo(List<FilterDO> filters)
        {
            DataAccessor da = new DataAccessor();

            List<CartridgeLotDDO> ddos = new List<CartridgeLotDDO>();
            DataRequest<CartridgeLotDDO> request = new DataRequest<CartridgeLotDDO>();

            List<string> InfoList = null;

            string userId = null;

            // Stays 0 when no CartridgeTypePKID filter is present. A non-numeric value makes
            // Convert.ToInt64 throw a FormatException, and a null string converts to 0.
            long cartridgeTypePKID = 0;

            foreach (FilterDO filter in filters)
            {
                if (filter.Name.ToUpper() == "UserID".ToUpper())
                {
                    userId = filter.ItemValues;
                }
                else if (filter.Name.ToUpper() == "CartridgeTypePKID".ToUpper())
                {
                    cartridgeTypePKID = Convert.ToInt64(filter.ItemValues); 
                }
            }

            InfoList = CommonLogicMgr.GetOrganizationContactInfoList();
            
            // The FilterDO comes from a CartridgeFilterDef and gets the id as a string. It is then
            // wrapped in its own inner list before being added to the request's FilterList.
            CartridgeFilterDef filter2 = new CartridgeFilterDef();
            FilterDO filterDO = filter2.CartridgeTypePKID;
            filterDO.ItemValues = cartridgeTypePKID.ToString();
           
            request.FilterList.Add(new List<BaseDO> { filterDO });


            // The search runs as a report request under the user name from the UserID filter,
            // which is null when that filter is missing.
            request.LoginName = userId;
            request.IsReport = true;
            ddos = da.Search<CartridgeLotDDO>(request);

            InventoryMgr mgr = new InventoryMgr();
            // The returned rows are read as a tree. The code takes type-level values from the
            // first row and lot lines only from rows whose isLeaf is true.
            List<CartridgeLotDisplayDTO> records = mgr.GetTreeGridData(ddos, false, "");

            List<CartridgeTypeDTO> recordTops = new List<CartridgeTypeDTO>();

            if (records != null && records.Count > 0)
            {
                CartridgeTypeDTO recordDTO = new CartridgeTypeDTO();
                recordDTO.CartridgeTypeName = StringUtilities.FormatEmptyStringWithDash(records[0].CartridgeType);
                recordDTO.InventoryWarningLevel = StringUtilities.FormatEmptyStringWithDash(records[0].OverallQuantityThreshold);

                // Empty or null quantity strings become "0" so that Convert.ToInt32 can parse them
                // below.
                recordDTO.PurchasedQuantity = string.IsNullOrEmpty(records[0].PurchaseVolume) ? "0" : records[0].PurchaseVolume;
                recordDTO.ConsumedQuantity = string.IsNullOrEmpty(records[0].ConsumedQuantity) ? "0" : records[0].ConsumedQuantity;
                recordDTO.DisposedQuantity = string.IsNullOrEmpty(records[0].DisposedQuantity) ? "0" : records[0].DisposedQuantity;
                // Remaining is purchased minus consumed minus disposed, with no clamp, so it can
                // be negative. For example, "50", "20" and "" give 50 - 20 - 0 = "30".
                recordDTO.RemainingQuantity = (Convert.ToInt32(recordDTO.PurchasedQuantity) - Convert.ToInt32(recordDTO.ConsumedQuantity) - Convert.ToInt32(recordDTO.DisposedQuantity)).ToString();

                recordDTO.CartridgeTypeItems = new List<CartridgeTypeItemsDTO>();
                foreach (CartridgeLotDisplayDTO item in records)
                {
                    // Non-leaf rows only feed the type totals above and produce no lot line.
                    if (item.isLeaf == true)
                    {
                        CartridgeTypeItemsDTO recordItemsDTO = new CartridgeTypeItemsDTO();
                        recordItemsDTO.LotNum = StringUtilities.FormatEmptyStringWithDash(item.LotNum);

                        recordItemsDTO.PurchasedQuantity = string.IsNullOrEmpty(item.PurchaseVolume) ? "0" : item.PurchaseVolume;
                        recordItemsDTO.ConsumedQuantity = string.IsNullOrEmpty(item.ConsumedQuantity) ? "0" : item.ConsumedQuantity;
                        recordItemsDTO.DisposedQuantity = string.IsNullOrEmpty(item.DisposedQuantity) ? "0" : item.DisposedQuantity;
                        // Uses the same unclamped arithmetic as the type total, applied to this
                        // lot's own quantities.
                        recordItemsDTO.RemainingQuantity = (Convert.ToInt32(recordItemsDTO.PurchasedQuantity) - Convert.ToInt32(recordItemsDTO.ConsumedQuantity) - Convert.ToInt32(recordItemsDTO.DisposedQuantity)).ToString();


                        recordItemsDTO.ManufExpirationDate = StringUtilities.FormatEmptyStringWithDash(item.ExpirationDate);
                        recordItemsDTO.RmTempExpirationDate = StringUtilities.FormatEmptyStringWithDash(item.RoomTemperatureExpirationDate);

                        recordItemsDTO.RCMTrackingStatus = StringUtilities.FormatEmptyStringWithDash(item.RCMStatus);

                        recordDTO.CartridgeTypeItems.Add(recordItemsDTO);
                    }
                }
                recordDTO.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
                // Fixed at "1" because this report always describes one cartridge type.
                recordDTO.TotalRecords = StringUtilities.FormatEmptyStringWithDash("1");
                recordDTO.CreatedBY = StringUtilities.FormatEmptyStringWithDash(userId);
                if (InfoList != null && InfoList.Count > 0)
                {
                    recordDTO.CompanyName = StringUtilities.FormatEmptyStringWithDash(InfoList[0]);
                    recordDTO.Address = StringUtilities.FormatEmptyStringWithDash(InfoList[1]);
                    recordDTO.Phone = StringUtilities.FormatEmptyStringWithDash(InfoList[2]);
                    recordDTO.Fax = StringUtilities.FormatEmptyStringWithDash(InfoList[3]);
                    recordDTO.WebAddress = StringUtilities.FormatEmptyStringWithDash(InfoList[4]);
                }
                recordTops.Add(recordDTO);
            }

            // Reached when the search produced no display rows, for example when no
            // CartridgeTypePKID filter was given and the id stayed 0.
            if (recordTops.Count == 0)
            {
                CartridgeTypeDTO recordDTO = new CartridgeTypeDTO();
                if (InfoList != null && InfoList.Count > 0)
                {
                    recordDTO.CompanyName = StringUtilities.FormatEmptyStringWithDash(InfoList[0]);
                    recordDTO.Address = StringUtilities.FormatEmptyStringWithDash(InfoList[1]);
                    recordDTO.Phone = StringUtilities.FormatEmptyStringWithDash(InfoList[2]);
                    recordDTO.Fax = StringUtilities.FormatEmptyStringWithDash(InfoList[3]);
                    recordDTO.WebAddress = StringUtilities.FormatEmptyStringWithDash(InfoList[4]);
                }
                recordDTO.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
                recordDTO.CreatedBY = StringUtilities.FormatEmptyStringWithDash(userId);

                recordTops.Add(recordDTO);
            }

            return recordTops;
        }
        #endregion GetCartridgeTypeInfo

        #region GetCartridgeLotInfo
        /// <summary>
        /// Builds the QC status report for one cartridge lot chosen by the CartridgeLotPKID filter.
        /// The lot's status, receiving details, quantities and assigned facilities are filled
        /// first. Then it adds one current QC tracking block from recent QC activity and one
        /// history block per group returned by LoadQCHistoryActivity. Each block is topped up with
        /// fluids that have no recorded entry.
        /// </summary>
        public static List<CartridgeLotQCStatusDTO> GetCartridgeLotInfo(List<FilterDO> filters)
        {
            List<string> InfoList = null;

            string userId = null;

            // Stays 0 when the CartridgeLotPKID filter is missing. A lot with that id is then
            // looked up, and if none exists the header-only row is returned.
            long recordID = 0;

            List<CartridgeLotQCStatusDTO> QCStatusList = new List<CartridgeLotQCStatusDTO>();

            // Collects the fluid names already shown in the current block, so that the
            // missing-fluid pass only adds fluids that are not yet listed.
            List<string> tempFluidNames = new List<string>();

            DataAccessor da = new DataAccessor();

            InventoryMgr mgr = new InventoryMgr();

            foreach (FilterDO filter in filters)
            {
                if (filter.Name.ToUpper() == "UserID".ToUpper())
                {
                    userId = filter.ItemValues;
                }
                else if (filter.Name.ToUpper() == "CartridgeLotPKID".ToUpper())
                {
                    recordID = Convert.ToInt64(filter.ItemValues);
                }
            }

            InfoList = CommonLogicMgr.GetOrganizationContactInfoList();

            // Takes the first lot with the requested id, or null when there is none.
            var lot = da.LoadQuery<CartridgeLotDO>().Where(c => c.ID == recordID).FirstOrDefault();

            if (lot != null)
            {
                CartridgeLotQCStatusDTO recordDTO = new CartridgeLotQCStatusDTO();
                // lot.CartridgeType is read here, and the shown name is localized when
                // LocalizeName is true.
                recordDTO.CartridgeTypeName = StringUtilities.FormatEmptyStringWithDash(lot.CartridgeType.LocalizeName == true ? LabelMgr.GetRuntimeLabel(lot.CartridgeType.Name) : lot.CartridgeType.Name);
                recordDTO.LotNum = StringUtilities.FormatEmptyStringWithDash(lot.LotNum);
                // The bold flag starts false and is only raised by the expiry checks or the four
                // RCM keys below.
                recordDTO.isLotStatusBold = false;

                // Decides between the two ways of working out LotStatus. An empty string is passed
                // as the argument.
                bool isUnifiedInventoryEnabled = InventoryMgr.IsCartridgeLotQCEnabled("");

                if (isUnifiedInventoryEnabled)
                {
                    recordDTO.LotStatus = "-";
                    // A UDExpirationDate equal to DateTimeOffset.MinValue counts as no date. Only
                    // the calendar dates are compared, so a date equal to today already counts as
                    // expired.
                    if (lot.UDExpirationDate != null && lot.UDExpirationDate != DateTimeOffset.MinValue && lot.UDExpirationDate.Value.Date <= DateTime.Now.Date)
                    {
                        recordDTO.LotStatus = InventoryLabelConstants.RCMTrackStatus_RMTempExpQCOnly;
                        recordDTO.isLotStatusBold = true;
                    }
                    // This check runs after the room-temperature one and overwrites it. When both
                    // dates have passed, the manufacturer expiry status is the one shown.
                    if (lot.ExpirationDate != null && lot.ExpirationDate.Value.Date <= DateTime.Now.Date)
                    {
                        recordDTO.LotStatus = InventoryLabelConstants.RCMTrackStatus_ManufExpired;
                        recordDTO.isLotStatusBold = true;
                    }
                    // The RCM tracking status is consulted only when neither expiry applied, which
                    // the "-" marker set above shows.
                    if (recordDTO.LotStatus == "-")
                    {
                        if (lot.RCMTrackingStatus != null)
                        {
                            var rcmstate = da.LoadQuery<RCMTrackingStatusDO>().Where(x => x.ID == lot.RCMTrackingStatus.ID).FirstOrDefault();
                            if (rcmstate != null)
                            {
                                recordDTO.LotStatus = LabelMgr.GetRuntimeLabel(rcmstate.RSKey);
                                // Of the RCM states, only these four keys make the status bold.
                                // Any other key shows its label in normal weight.
                                if (rcmstate.RSKey == "GracePeriodQCVerify" || rcmstate.RSKey == "GracePeriodQCOnly" || rcmstate.RSKey == "Rejected" || rcmstate.RSKey == "Quarantine")
                                {
                                    recordDTO.isLotStatusBold = true;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // When the unified check is off, the status comes from getAcceptanceStatus and
                    // the bold flag stays false.
                    recordDTO.LotStatus = InventoryMgr.getAcceptanceStatus(string.Empty, lot.RCMStatus, lot.ExpirationDate);
                }
                // Missing manufacturer, room-temperature or receiving dates are shown as "-".
                recordDTO.ManufExpirationDate = lot.ExpirationDate == null ? "-" : DateUtilities.ConvertToDateString(lot.ExpirationDate);
                recordDTO.RMTempExpirationDate = lot.UDExpirationDate == null ? "-" : DateUtilities.ConvertToDateString(lot.UDExpirationDate);
                recordDTO.ReceivedDate = lot.ReceivingDate == null ? "-" : DateUtilities.ConvertToDateString(lot.ReceivingDate);
                recordDTO.ReceivedLocation = StringUtilities.FormatEmptyStringWithDash(CommonLabelConstants.OutputLocationDisplay(lot.ReceivingLocation));
                recordDTO.ReceiverName = StringUtilities.FormatEmptyStringWithDash(lot.RecerverName);
                recordDTO.TemperatureMonitor = StringUtilities.FormatEmptyStringWithDash(LabelMgr.GetRuntimeLabel(lot.ReceivingTemperatureStrip));
                recordDTO.Comment = StringUtilities.FormatEmptyStringWithDash(lot.Comment);
                recordDTO.PurchasedQty = StringUtilities.FormatEmptyStringWithDash(lot.PurchaseVolume.ToString());
                recordDTO.ConsumedQty = StringUtilities.FormatEmptyStringWithDash(lot.ScannedTestCount.ToString());
                recordDTO.DisposedQty = StringUtilities.FormatEmptyStringWithDash(lot.UnscannedTestCount.ToString());
                // Remaining is purchase minus scanned minus unscanned with no clamp. Unlike the
                // Quantity column in DDOs2DTOs, it can show a negative number.
                recordDTO.RemainingQty = StringUtilities.FormatEmptyStringWithDash(((lot.PurchaseVolume - lot.ScannedTestCount) - lot.UnscannedTestCount).ToString());
                // Each assigned location is written on its own line with a trailing newline. A lot
                // with no assignments shows "-".
                if (lot.CartridgeLotByLocations != null && lot.CartridgeLotByLocations.Count > 0)
                {
                    string tempResult = string.Empty;
                    foreach (CartridgeLotByLocationDO assignment in lot.CartridgeLotByLocations)
                    {
                        tempResult += CommonLabelConstants.OutputLocationDisplay(assignment.Location.Name) + "\n";
                    }
                    recordDTO.AssignedFacility = StringUtilities.FormatEmptyStringWithDash(tempResult);
                }
                else
                {
                    recordDTO.AssignedFacility = "-";
                }
                // Add QC Tracking
                List<RCMQCRecordDDO> recentActivities = mgr.LoadQCRecentActivity(lot.ID.ToString(), da);
                // Sorting newest first makes the first entry the most recent one, and that entry
                // supplies the block's header fields.
                List<RCMQCRecordDDO> recentActivitiesSorted = recentActivities.OrderByDescending(c => c.QCTestTime).ToList();
                // entryCount is zero only on the first pass, which is what selects the
                // header-filling branch.
                int entryCount = 0;
                recordDTO.QCTracking = new List<CartridgeLotQCTrackingDTO>();
                // All recent entries go into this one tracking block, which is added to the report
                // even when there are no entries.
                CartridgeLotQCTrackingDTO qcTracking = new CartridgeLotQCTrackingDTO();
                qcTracking.QCTrackingItems = new List<CartridgeLotQCTrackingItemsDTO>();
                foreach (RCMQCRecordDDO profileentry in recentActivitiesSorted)
                {
                    if (entryCount == 0)
                    {
                        qcTracking.Phase = StringUtilities.FormatEmptyStringWithDash(LabelMgr.GetRuntimeLabel(profileentry.RCMPhase));
                        qcTracking.DeviceModelName = StringUtilities.FormatEmptyStringWithDash(profileentry.DeviceModel);
                        // In the Initial phase the window shown is the credit window in days from
                        // InitialQCTimeWindow. Any other phase shows the due-warning days from
                        // QCDueWarning under the warning label.
                        if (profileentry.RCMPhase == "Initial")
                        {
                            qcTracking.QCWindowLabel_CreditOrWarning = InventoryLabelConstants.QCCreditWindow;
                            qcTracking.QCCreditWindow = profileentry.InitialQCTimeWindow == null ? "-" : LabelMgr.GetParameterizedLabel("Configure_days_1", profileentry.InitialQCTimeWindow.ToString());
                        }
                        else
                        {
                            qcTracking.QCWindowLabel_CreditOrWarning = InventoryLabelConstants.QCWarning;
                            qcTracking.QCCreditWindow = profileentry.QCDueWarning == null ? "-" : LabelMgr.GetParameterizedLabel("Configure_days_1", profileentry.QCDueWarning.ToString());
                        }
                        // A missing grace period becomes an empty string here, not "-".
                        qcTracking.GracePeriod = profileentry.GracePeriodHours == null ? string.Empty : LabelMgr.GetParameterizedLabel("Configure_hours_1", profileentry.GracePeriodHours.ToString());
                        // Frequency text comes from getQCfrequency applied to the raw schedule
                        // string. An empty schedule shows "-".
                        if (!string.IsNullOrEmpty(profileentry.RCMSchedule))
                        {
                            RCMSchedular scheduler = Serializer.SerializeFromString<RCMSchedular>(profileentry.RCMSchedule);
                            string QCfrqncy = InventoryMgr.getQCfrequency(profileentry.RCMSchedule);
                            qcTracking.QCFrequency = StringUtilities.FormatEmptyStringWithDash(QCfrqncy);
                        }
                        else{
                            qcTracking.QCFrequency = "-";
                        }
                        // For the tracking block, the newest entry's test time is what is shown as
                        // the first credit QC time.
                        qcTracking.FirstCreditQCTime = profileentry.QCTestTime == null ? "-" : DateUtilities.ConvertToDateTimeString(profileentry.QCTestTime);
                        // Reloads the entry's lot so that its cartridge type's InitialQCTimeWindow
                        // or its NextQCDueDate can be read.
                        var profileEntryHistory = da.LoadQuery<CartridgeLotDO>().Where(x => x.ID == profileentry.CartridgeLotPKID).FirstOrDefault();
                        // In the Initial phase, the due time is the newest test time plus
                        // InitialQCTimeWindow days; a test time T with a window of 7 gives T plus
                        // 7 days. Without a test time or a window it stays "-". Other phases show
                        // the lot's NextQCDueDate, or an empty string when that is null.
                        if (profileentry.RCMPhase == "Initial")
                        {
                            qcTracking.QCDueTime = "-";
                            if (profileentry.QCTestTime != null)
                            {
                                if (profileEntryHistory.CartridgeType.InitialQCTimeWindow != null)
                                {
                                    int dueDays = Convert.ToInt32(profileEntryHistory.CartridgeType.InitialQCTimeWindow);
                                    DateTime baseDate = DateUtilities.ConvertToDateTime(profileentry.QCTestTime);
                                    DateTime qcduetime = baseDate.AddDays(dueDays);
                                    qcTracking.QCDueTime = DateUtilities.ConvertToDateTimeString(qcduetime);
                                }
                            }
                        }
                        else
                        {
                            qcTracking.QCDueTime = profileEntryHistory.NextQCDueDate == null ? string.Empty : DateUtilities.ConvertToDateTimeString(profileEntryHistory.NextQCDueDate);
                        }
                    }
                    CartridgeLotQCTrackingItemsDTO qcTrackingItems = new CartridgeLotQCTrackingItemsDTO();
                    // The tracking block writes the test time with its default ToString. The
                    // history block below formats it with ConvertToDateTimeString instead.
                    qcTrackingItems.Time = profileentry.QCTestTime == null ? "-" : profileentry.QCTestTime.ToString();
                    qcTrackingItems.Operator = StringUtilities.FormatEmptyStringWithDash(profileentry.OperatorName);
                    qcTrackingItems.SerialNum = StringUtilities.FormatEmptyStringWithDash(profileentry.DeviceSerialNum);
                    // A failed result is wrapped in bold tags so that the report renders it
                    // emphasized. A passed result is plain text.
                    qcTrackingItems.Result = profileentry.QCResultStatus.Value ? InventoryLabelConstants.Pass : "<b>" + InventoryLabelConstants.Fail + "</b>";
                    qcTrackingItems.Fluid = StringUtilities.FormatEmptyStringWithDash(LabelMgr.GetRuntimeLabel(profileentry.ControlTypeName));
                    // The stored name is the localized, dash-formatted one, and that is the form
                    // the missing-fluid check compares against.
                    tempFluidNames.Add(qcTrackingItems.Fluid);
                    qcTracking.QCTrackingItems.Add(qcTrackingItems);
                    entryCount++;
                }
                // The missing-fluid pass runs only when there was recent activity. It uses the
                // phase of the first entry as LoadQCRecentActivity returned it, before sorting.
                if (recentActivities.Count > 0)
                {
                    List<RCMProfileEntryDTO> profileEntryDTOs = new List<RCMProfileEntryDTO>();
                    mgr.AddMissingFluids(profileEntryDTOs, lot.ID.ToString(), recentActivities[0].RCMPhase);
                    foreach (RCMProfileEntryDTO i in profileEntryDTOs)
                    {
                        // Fluids whose ControlName is not among the names already listed are added
                        // as extra lines. Time, operator, device and result come from the profile
                        // entry, with "-" where they are missing.
                        if (!tempFluidNames.Contains(i.ControlName))
                        {
                            CartridgeLotQCTrackingItemsDTO qcTrackingItems = new CartridgeLotQCTrackingItemsDTO();
                            qcTrackingItems.Time = !string.IsNullOrEmpty(i.QCTestTime) ? i.QCTestTime.ToString() : "-";
                            qcTrackingItems.Operator = StringUtilities.FormatEmptyStringWithDash(i.OperatorName);
                            qcTrackingItems.SerialNum = StringUtilities.FormatEmptyStringWithDash(i.DeviceInformation);
                            qcTrackingItems.Result = StringUtilities.FormatEmptyStringWithDash(i.QCResultStatus);
                            qcTrackingItems.Fluid = StringUtilities.FormatEmptyStringWithDash(i.ControlName);
                            qcTracking.QCTrackingItems.Add(qcTrackingItems);
                        }
                    }
                }
                recordDTO.QCTracking.Add(qcTracking);
                // Add QC History
                tempFluidNames = new List<string>();
                // Each group from LoadQCHistoryActivity becomes one history block, in the order
                // the groups are returned.
                List<IGrouping<long?, RCMQCRecordDDO>> groupListAll = mgr.LoadQCHistoryActivity(lot.ID.ToString(), da);
                recordDTO.QCHistory = new List<CartridgeLotQCHistoryDTO>();
                foreach (IGrouping<long?, RCMQCRecordDDO> group in groupListAll)
                {
                    // The sorted list, entry counter and fluid list are reset for each group. So
                    // the header comes from that group's newest entry, and the missing-fluid check
                    // is scoped to that block.
                    recentActivitiesSorted = group.OrderByDescending(c => c.QCTestTime).ToList();
                    CartridgeLotQCHistoryDTO qcHistory = new CartridgeLotQCHistoryDTO();
                    qcHistory.QCTrackingItems = new List<CartridgeLotQCTrackingItemsDTO>();
                    entryCount = 0;
                    tempFluidNames = new List<string>();
                    foreach (RCMQCRecordDDO profileentry in recentActivitiesSorted)
                    {
                        if (entryCount == 0)
                        {
                            qcHistory.DeviceModelName = StringUtilities.FormatEmptyStringWithDash(profileentry.DeviceModel);
                            qcHistory.Phase = StringUtilities.FormatEmptyStringWithDash(LabelMgr.GetRuntimeLabel(profileentry.RCMPhase));
                            qcHistory.CompleteTime = profileentry.QCTestTime == null ? "-" : DateUtilities.ConvertToDateTimeString(profileentry.QCTestTime);
                            qcHistory.QCCreditWindow = profileentry.HistoryCreditWindow == null ? "-" : LabelMgr.GetParameterizedLabel("Configure_days_1", profileentry.HistoryCreditWindow.ToString());
                            qcHistory.FirstCreditQCTime = "-";
                            qcHistory.QCDueTime = "-";
                            // The history block takes its credit start and due time from the
                            // record's own stored values, not from the lot as the tracking block
                            // does.
                            qcHistory.FirstCreditQCTime = profileentry.CreditWindowStartDTT == null ? "-" : DateUtilities.ConvertToDateTimeString(profileentry.CreditWindowStartDTT);
                            qcHistory.QCDueTime = profileentry.QCDueDTT == null ? "-" : DateUtilities.ConvertToDateTimeString(profileentry.QCDueDTT);
                            qcHistory.isCompleteTimeBold = false;//late check
                            // Completion is marked late, and shown bold, only when both times are
                            // present and CompleteDate is after QCDueDTT.
                            if (profileentry.CompleteDate != null && profileentry.QCDueDTT != null)
                            {
                                if (profileentry.CompleteDate > profileentry.QCDueDTT)
                                {
                                    qcHistory.isCompleteTimeBold = true;
                                }
                            }
                            // Only the Periodic phase shows the warning label, grace hours and
                            // frequency from the history fields. Every other phase shows the
                            // credit-window label and NA for grace period and frequency.
                            if (profileentry.RCMPhase == "Periodic")
                            {
                                qcHistory.QCWindowLabel_CreditOrWarning = InventoryLabelConstants.QCWarning;
                                qcHistory.GracePeriod = profileentry.HistoryGracePeriod == null ? "-" : LabelMgr.GetParameterizedLabel("Configure_hours_1", profileentry.HistoryGracePeriod.ToString());
                                qcHistory.QCFrequency = profileentry.HistoryFrequency == null ? "-" : profileentry.HistoryFrequency.ToString();
                            }
                            else
                            {
                                qcHistory.QCWindowLabel_CreditOrWarning = InventoryLabelConstants.QCCreditWindow;
                                qcHistory.GracePeriod = CommonLabelConstants.NA;
                                qcHistory.QCFrequency = CommonLabelConstants.NA;

                            }
                        }
                        CartridgeLotQCTrackingItemsDTO qcTrackingItems = new CartridgeLotQCTrackingItemsDTO();
                        qcTrackingItems.Time = profileentry.QCTestTime == null ? "-" : DateUtilities.ConvertToDateTimeString(profileentry.QCTestTime);
                        qcTrackingItems.Operator = StringUtilities.FormatEmptyStringWithDash(profileentry.OperatorName);
                        qcTrackingItems.SerialNum = StringUtilities.FormatEmptyStringWithDash(profileentry.DeviceSerialNum);
                        qcTrackingItems.Result = profileentry.QCResultStatus.Value ? InventoryLabelConstants.Pass : "<b>" + InventoryLabelConstants.Fail + "</b>";
                        qcTrackingItems.Fluid = StringUtilities.FormatEmptyStringWithDash(LabelMgr.GetRuntimeLabel(profileentry.ControlTypeName));
                        tempFluidNames.Add(qcTrackingItems.Fluid);
                        qcHistory.QCTrackingItems.Add(qcTrackingItems);
                        entryCount++;
                    }
                    // The missing-fluid pass runs only for blocks that have entries. Here it uses
                    // the phase of the newest entry in the sorted group.
                    if (qcHistory.QCTrackingItems.Count > 0)
                    {
                        List<RCMProfileEntryDTO> profileEntryDTOs = new List<RCMProfileEntryDTO>();
                        mgr.AddMissingFluids(profileEntryDTOs, lot.ID.ToString(), recentActivitiesSorted[0].RCMPhase);
                        foreach (RCMProfileEntryDTO i in profileEntryDTOs)
                        {
                            if (!tempFluidNames.Contains(i.ControlName))
                            {
                                CartridgeLotQCTrackingItemsDTO qcTrackingItems = new CartridgeLotQCTrackingItemsDTO();
                                qcTrackingItems.Time = !string.IsNullOrEmpty(i.QCTestTime) ? i.QCTestTime.ToString() : "-";
                                qcTrackingItems.Operator = StringUtilities.FormatEmptyStringWithDash(i.OperatorName);
                                qcTrackingItems.SerialNum = StringUtilities.FormatEmptyStringWithDash(i.DeviceInformation);
                                qcTrackingItems.Result = StringUtilities.FormatEmptyStringWithDash(i.QCResultStatus);
                                qcTrackingItems.Fluid = StringUtilities.FormatEmptyStringWithDash(i.ControlName);
                                qcHistory.QCTrackingItems.Add(qcTrackingItems);
                            }
                        }
                    }

                    recordDTO.QCHistory.Add(qcHistory);
                }

                recordDTO.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
                // Fixed at "1" because the report describes a single lot.
                recordDTO.TotalRecords = StringUtilities.FormatEmptyStringWithDash("1");
                recordDTO.CreatedBY = StringUtilities.FormatEmptyStringWithDash(userId);
                if (InfoList != null && InfoList.Count > 0)
                {
                    recordDTO.CompanyName = StringUtilities.FormatEmptyStringWithDash(InfoList[0]);
                    recordDTO.Address = StringUtilities.FormatEmptyStringWithDash(InfoList[1]);
                    recordDTO.Phone = StringUtilities.FormatEmptyStringWithDash(InfoList[2]);
                    recordDTO.Fax = StringUtilities.FormatEmptyStringWithDash(InfoList[3]);
                    recordDTO.WebAddress = StringUtilities.FormatEmptyStringWithDash(InfoList[4]);
                }
                QCStatusList.Add(recordDTO);
            }

            // Reached when no lot matched the requested id, including id 0 when the filter was
            // missing.
            if (QCStatusList.Count == 0)
            {
                CartridgeLotQCStatusDTO recordDTO = new CartridgeLotQCStatusDTO();
                if (InfoList != null && InfoList.Count > 0)
                {
                    recordDTO.CompanyName = StringUtilities.FormatEmptyStringWithDash(InfoList[0]);
                    recordDTO.Address = StringUtilities.FormatEmptyStringWithDash(InfoList[1]);
                    recordDTO.Phone = StringUtilities.FormatEmptyStringWithDash(InfoList[2]);
                    recordDTO.Fax = StringUtilities.FormatEmptyStringWithDash(InfoList[3]);
                    recordDTO.WebAddress = StringUtilities.FormatEmptyStringWithDash(InfoList[4]);
                }
                recordDTO.ReportCreatedTime = DateUtilities.ConvertToDateTimeString(DateTime.Now);
                recordDTO.CreatedBY = StringUtilities.FormatEmptyStringWithDash(userId);

                QCStatusList.Add(recordDTO);
            }


            return QCStatusList;
        }
        #endregion GetCartridgeLotInfo
    }
}
