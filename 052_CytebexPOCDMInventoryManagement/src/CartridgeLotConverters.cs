/*
 * Converts cartridge lot records into string-based display DTOs, from either a tracked entity
 * (DOtoDTO) or a flat row (DOOtoDTO), returning null for null input. Both compute remaining
 * quantity as purchase volume minus unscanned and scanned test counts, clamped at zero. Both
 * derive a status label in which an expired manufacturer date outranks an expired room-temperature
 * date, and that outranks the stored tracking status. DOtoDTO also queries the data accessor for
 * the lot's facility assignments and fills missing values with empty strings. DOOtoDTO needs no
 * database access, resolves tracking status from a preloaded list, and shows missing values as
 * "-".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.InventoryManagement
{
    /// <summary>
    /// Stateless holder for the two static conversion methods; nothing is cached between calls.
    /// </summary>
    public class CartridgeLotConverters
    {
        /// <summary>
        /// Builds a DTO from a loaded entity, reading CartridgeType, RCMTrackingStatus and
        /// CartridgeLotComments through its properties and running one query through da for
        /// facility mappings. IsCartridgeLotQCEnabled only changes which tracking text feeds the
        /// acceptance status.
        /// </summary>
        public static CartridgeLotDTO DOtoDTO(CartridgeLotDO cartridgeLotDO, DataAccessor da, bool IsCartridgeLotQCEnabled = false)
        {
            if (cartridgeLotDO == null)
            {
                return null;
            }

            var cartridgeLotDTO = new CartridgeLotDTO
                                      {
                                          id = cartridgeLotDO.ID.ToString(),
                                          rcmtreerowid = cartridgeLotDO.ID + "_" + cartridgeLotDO.CartridgeType.ID,
                                          ExpirationDate =
                                              cartridgeLotDO.ExpirationDate == null
                                                  ? string.Empty
                                                  : DateUtilities.ConvertToDateString(
                                                      cartridgeLotDO.ExpirationDate),
                                          PurchaseVolume =
                                              Convert.ToInt32(cartridgeLotDO.PurchaseVolume).ToString()
                                      };
            int qty = Convert.ToInt32(cartridgeLotDO.PurchaseVolume)
                      - Convert.ToInt32(cartridgeLotDO.UnscannedTestCount)
                      - Convert.ToInt32(cartridgeLotDO.ScannedTestCount);

            cartridgeLotDTO.Quantity = qty < 0 ? "0" : qty.ToString();
            cartridgeLotDTO.Unscanned = cartridgeLotDO.UnscannedTestCount ?? 0;
            cartridgeLotDTO.Scanned = cartridgeLotDO.ScannedTestCount ?? 0;
            cartridgeLotDTO.Manufacturer = cartridgeLotDO.ManufactureLocation;
            cartridgeLotDTO.LotNum = cartridgeLotDO.LotNum;
            // Only an explicit false shows "No"; a null Enabled value is shown as "Yes".
            cartridgeLotDTO.Enabled = cartridgeLotDO.Enabled != null && !(bool) cartridgeLotDO.Enabled ? "No" : "Yes";
            cartridgeLotDTO.CartridgeType = cartridgeLotDO.CartridgeType.Name;
            cartridgeLotDTO.OverallQuantityThreshold = string.Empty;

            string rcmTrackingStateDisplayValue = string.Empty;
            // A MinValue room-temperature date counts as no date. Because the comparison is <=
            // today, a lot reaching either expiry date today already counts as expired.
            if (cartridgeLotDO.UDExpirationDate != null &&
                cartridgeLotDO.UDExpirationDate.GetValueOrDefault() != DateTimeOffset.MinValue)
            {
                if (((DateTimeOffset) cartridgeLotDO.UDExpirationDate).Date <= DateTimeOffset.Now.Date)
                {
                    rcmTrackingStateDisplayValue = LabelMgr.GetRuntimeLabel("RMTempExpQCOnly");
                }
            }
            // Checked after the room-temperature test so that, when both dates have passed, the
            // manufacturer-expired label overwrites the room-temperature one.
            if (cartridgeLotDO.ExpirationDate != null)
            {
                if (((DateTimeOffset)cartridgeLotDO.ExpirationDate).Date <= DateTime.Now.Date)
                {
                    rcmTrackingStateDisplayValue = LabelMgr.GetRuntimeLabel("ManufExpired");
                }
            }
            // Falls back to the stored tracking status name only when neither expiry label was
            // set; with no status the value stays empty.
            if (rcmTrackingStateDisplayValue == string.Empty)
            {
                rcmTrackingStateDisplayValue = cartridgeLotDO.RCMTrackingStatus != null ? cartridgeLotDO.RCMTrackingStatus.Name : string.Empty;
            }
            cartridgeLotDTO.RCMTrackingStatus = rcmTrackingStateDisplayValue;
            // With QC enabled, the tracking text derived above is passed into the acceptance
            // status; otherwise an empty string is passed, so only RCMStatus and the expiration
            // date count. Status is then copied from this value.
            cartridgeLotDTO.RCMStatus = IsCartridgeLotQCEnabled ? InventoryMgr.getAcceptanceStatus(rcmTrackingStateDisplayValue, cartridgeLotDO.RCMStatus, cartridgeLotDO.ExpirationDate) : InventoryMgr.getAcceptanceStatus(string.Empty, cartridgeLotDO.RCMStatus, cartridgeLotDO.ExpirationDate);
            cartridgeLotDTO.Status = cartridgeLotDTO.RCMStatus;

            // A null receiving date leaves ReceivingDate as the DTO's default, while MinValue
            // becomes an empty string.
            if (cartridgeLotDO.ReceivingDate != null)
                cartridgeLotDTO.ReceivingDate =
                    cartridgeLotDO.ReceivingDate == DateTimeOffset.MinValue
                        ? string.Empty
                        : DateUtilities.ConvertToDateString(cartridgeLotDO.ReceivingDate);

            cartridgeLotDTO.ReceiverName = cartridgeLotDO.RecerverName == null ? string.Empty : cartridgeLotDO.RecerverName;
            cartridgeLotDTO.ReceivingLocation = cartridgeLotDO.ReceivingLocation == null
                                                    ? string.Empty
                                                    : cartridgeLotDO.ReceivingLocation;
            cartridgeLotDTO.ReceivingTemperature = cartridgeLotDO.ReceivingTemperatureStrip == null ? string.Empty : cartridgeLotDO.ReceivingTemperatureStrip.ToString();
            cartridgeLotDTO.RoomTempExpirationDate = string.Empty;

            // RoomTempExpirationDate was preset to empty, so a null date keeps it empty and a
            // MinValue date also gives empty.
            if (cartridgeLotDO.UDExpirationDate != null)
                cartridgeLotDTO.RoomTempExpirationDate =
                    cartridgeLotDO.UDExpirationDate == DateTimeOffset.MinValue
                        ? string.Empty
                        : DateUtilities.ConvertToDateString(cartridgeLotDO.UDExpirationDate);

            cartridgeLotDTO.ReceivingComment = cartridgeLotDO.Comment == null
                                                          ? string.Empty
                                                          : cartridgeLotDO.Comment.ToString();
            if(cartridgeLotDO.CartridgeLotComments != null)
            {
                var comment = (from c in cartridgeLotDO.CartridgeLotComments where c.Type == "Receiving" orderby c.CreateTime descending select c).FirstOrDefault();
                if(comment != null && !string.IsNullOrEmpty(comment.Description))
                {
                    cartridgeLotDTO.ReceivingComment = comment.Description;
                }
            }

            cartridgeLotDTO.AssignedFacilities = new List<DropdownInformationDTO>();
            // OverwriteChanges makes the loaded mapping rows take their values from the store,
            // replacing any values already tracked in da.
            var facilityMapList = da.LoadQuery<CartridgeLotByLocationDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(x => x.CartridgeLot.ID == cartridgeLotDO.ID).ToList();
            // Mappings to the location named "Unassigned" are skipped. Each dropdown entry carries
            // the location ID as Name and a display form of the location name as Label.
            foreach (var facility in facilityMapList.Where(c => c.Location.Name != "Unassigned"))
            {
                var dropdownInformationDTO = new DropdownInformationDTO();
                dropdownInformationDTO.Name = facility.Location.ID.ToString();
                dropdownInformationDTO.Label = CommonLabelConstants.OutputLocationDisplay(facility.Location.Name);
                cartridgeLotDTO.AssignedFacilities.Add(dropdownInformationDTO);
            }
            // Each limit is copied as is, with null or empty turned into "".
            cartridgeLotDTO.LowMin = !string.IsNullOrEmpty(cartridgeLotDO.LowStartLimit) ? cartridgeLotDO.LowStartLimit : "";
            cartridgeLotDTO.LowMax = !string.IsNullOrEmpty(cartridgeLotDO.LowEndLimit) ? cartridgeLotDO.LowEndLimit : "";
            cartridgeLotDTO.NormalMin = !string.IsNullOrEmpty(cartridgeLotDO.NormalStartLimit) ? cartridgeLotDO.NormalStartLimit: "";
            cartridgeLotDTO.NormalMax = !string.IsNullOrEmpty(cartridgeLotDO.NormalEndLimit) ? cartridgeLotDO.NormalEndLimit: "";
            cartridgeLotDTO.HighMin = !string.IsNullOrEmpty(cartridgeLotDO.HighStartLimit) ? cartridgeLotDO.HighStartLimit: "";
            cartridgeLotDTO.HighMax = !string.IsNullOrEmpty(cartridgeLotDO.HighEndLimit) ? cartridgeLotDO.HighEndLimit: "";
            return cartridgeLotDTO;
        }

        /// <summary>
        /// Builds a DTO from a flat row that carries keys and names rather than related entities.
        /// Tracking status is looked up in rcmTrackingStatusList by RCMTrackingStatusPKID, and
        /// deviceModel chooses how the QC status is worked out. Unlike DOtoDTO, Status and
        /// AssignedFacilities are not set here.
        /// </summary>
        public static CartridgeLotDTO DOOtoDTO(CartridgeLotDDO DDO, List<RCMTrackingStatusDO> rcmTrackingStatusList, bool isIsCartridgeLotQCEnabled = false, string deviceModel = "")
        {
            if (DDO == null)
            {
                return null;
            }

            var cartridgeLotDTO = new CartridgeLotDTO
            {
                id = DDO.CartridgeLotPKID.ToString(),
                rcmtreerowid = DDO.CartridgeLotPKID + "_" + DDO.CartridgeTypePKID,
                ExpirationDate =
                    DDO.ExpirationDate == null
                        ? "-"
                        : DateUtilities.ConvertToDateString(
                            DDO.ExpirationDate),
                PurchaseVolume = Convert.ToInt32(DDO.PurchaseVolume).ToString(),
            };

            int scannedTests = 0;
            int totalTests = 0;
            scannedTests = Convert.ToInt32(DDO.ScannedTestCount);
            totalTests = Convert.ToInt32(DDO.PurchaseVolume);

            int unscanned = Convert.ToInt32(DDO.UnscannedTestCount);
            int qty = totalTests - unscanned - scannedTests;


            cartridgeLotDTO.Quantity = qty < 0 ? "0" : qty.ToString();
            cartridgeLotDTO.Unscanned = DDO.UnscannedTestCount ?? 0;
            cartridgeLotDTO.Scanned = DDO.ScannedTestCount ?? 0;
            cartridgeLotDTO.Manufacturer = DDO.ManufactureLocation;
            cartridgeLotDTO.LotNum = DDO.LotNum;
            cartridgeLotDTO.Enabled = DDO.Enabled != null && !(bool)DDO.Enabled ? "No" : "Yes";
            // When LocalizeName is true, the type name is treated as a label key and resolved
            // through LabelMgr. A null flag keeps the raw name.
            cartridgeLotDTO.CartridgeType = ((DDO.LocalizeName != null && (bool) DDO.LocalizeName)
                                                 ? LabelMgr.GetRuntimeLabel(DDO.CartridgeTypeName)
                                                 : DDO.CartridgeTypeName); // do localize here if flag is set
            cartridgeLotDTO.OverallQuantityThreshold = string.Empty;
            if (isIsCartridgeLotQCEnabled)
            {
                // With QC enabled, an empty deviceModel or this one model builds RCMStatus from
                // the expiry labels. Any other model uses the acceptance status as if QC were off.
                if (deviceModel == string.Empty || deviceModel == "i-STAT500")
                {
                    // "-" marks that no expiry label applied yet. The manufacturer check runs
                    // second, so its label wins when both dates have passed.
                    cartridgeLotDTO.RCMStatus = "-";
                    if (DDO.UDExpirationDate != null && DDO.UDExpirationDate.GetValueOrDefault() != DateTimeOffset.MinValue)
                    {
                        if (((DateTimeOffset) DDO.UDExpirationDate).Date <= DateTime.Now.Date)
                        {
                            cartridgeLotDTO.RCMStatus = LabelMgr.GetRuntimeLabel("RMTempExpQCOnly");
                        }
                    }
                    if (DDO.ExpirationDate != null)
                    {
                        if (((DateTimeOffset)DDO.ExpirationDate).Date <= DateTime.Now.Date)
                        {
                            cartridgeLotDTO.RCMStatus = LabelMgr.GetRuntimeLabel("ManufExpired");
                        }
                    }
                    // Still "-" means neither date has passed, so the lot's tracking status is
                    // shown, localized from its RSKey. If the ID is not in the list, "-" remains.
                    if (cartridgeLotDTO.RCMStatus == "-")
                    {
                        // get the RCM tracking status
                        RCMTrackingStatusDO rcmTrackingStatusDO = rcmTrackingStatusList.Where(x => x.ID == DDO.RCMTrackingStatusPKID).FirstOrDefault();
                        if (rcmTrackingStatusDO != null)
                        {
                            cartridgeLotDTO.RCMStatus = LabelMgr.GetRuntimeLabel(rcmTrackingStatusDO.RSKey);
                        }
                    }
                }
                else
                {
                    // Passing an empty tracking text leaves the result to RCMStatus and the
                    // expiration date alone.
                    cartridgeLotDTO.RCMStatus = InventoryMgr.getAcceptanceStatus(string.Empty, DDO.RCMStatus, DDO.ExpirationDate);
                }
            }
            else
            {
                cartridgeLotDTO.RCMStatus = InventoryMgr.getAcceptanceStatus(string.Empty, DDO.RCMStatus, DDO.ExpirationDate);
            }

            // Each QC and service date is shown as "-" when null, unlike DOtoDTO, which uses empty
            // strings.
            cartridgeLotDTO.InitialQCPassDate = DDO.InitialPassDate == null
                                                          ? "-"
                                                          : DateUtilities.ConvertToDateString(DDO.InitialPassDate);
            cartridgeLotDTO.LastQCPassDate = DDO.LastQCPassDate == null
                                                          ? "-"
                                                          : DateUtilities.ConvertToDateString(DDO.LastQCPassDate);
            cartridgeLotDTO.NextQCDueDate = DDO.NextQCDueDate == null
                                                          ? "-"
                                                          : DateUtilities.ConvertToDateString(DDO.NextQCDueDate);
            cartridgeLotDTO.InServiceDate = DDO.InServiceDate == null
                                                          ? "-"
                                                          : DateUtilities.ConvertToDateString(DDO.InServiceDate);
            cartridgeLotDTO.ReceivingDate = DDO.ReceivingDate == null ? "-" : DateUtilities.ConvertToDateString(DDO.ReceivingDate);
            cartridgeLotDTO.ReceiverName = DDO.RecerverName == null ? "-" : DDO.RecerverName;
            cartridgeLotDTO.ReceivingLocation = DDO.ReceivingLocation == null
                                                    ? "-"
                                                    : DDO.ReceivingLocation;
            cartridgeLotDTO.ReceivingTemperature = DDO.ReceivingTemperatureStrip == null ? "-" : DDO.ReceivingTemperatureStrip;
            // Only null is turned into "-" here; the MinValue check used in DOtoDTO is not
            // applied, so such a date is passed to the converter.
            cartridgeLotDTO.RoomTempExpirationDate = DDO.UDExpirationDate == null ? "-" : DateUtilities.ConvertToDateString(DDO.UDExpirationDate);

            return cartridgeLotDTO;
        }
    }
}
