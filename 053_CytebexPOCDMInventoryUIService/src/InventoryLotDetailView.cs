/*
 * Turns one CartridgeLotDO into the labelled rows of a lot detail screen. Each DataElement
 * property builds a new element from _record on every read. The element carries a label, a display
 * string, a DisplayOrder, a GroupNum and, for most rows, a category name with its runtime category
 * label. GetDataElements collects the properties into the reused els list in a fixed order, and
 * adds the six control range rows only when at least one range limit is set. GetGroupCount reports
 * 3, matching the GroupNum values 1 to 3 used by the rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.InventoryManagement;

namespace Cytebex.POC.DM.InventoryUIService
{
    /// <summary>
    /// Group 1 holds the type, lot number, expiry, status, facility and quantity rows. Group 2
    /// holds the receipt and control range rows. Group 3 holds the four QC timestamps.
    /// </summary>
    public class InventoryLotDetailView : CommonInventoryDetailView
    {
        /// <summary>
        /// Every getter reads this lot. The constructor stores it without a null check, and each
        /// getter dereferences it directly.
        /// </summary>
        private CartridgeLotDO _record;
        /// <summary>
        /// The list is cleared at the start of each call to GetDataElements, so every call on the
        /// same instance returns one full set.
        /// </summary>
        private List<DataElement> els;

        /// <summary>
        /// Only stores the lot and prepares the list; no element is computed until a property or
        /// GetDataElements is read.
        /// </summary>
        public InventoryLotDetailView(CartridgeLotDO rec)
        {
            els = new List<DataElement>();
            _record = rec;
        }
        

        public override int GetGroupCount()
        { 
            // Matches the highest GroupNum used by the rows below, so keep it in step if a row
            // moves into a new group.
            return 3;
        }

        public override DataElement[] GetDataElements()
        {
            els.Clear();
            // Rows are added in this fixed order, not sorted by GroupNum or DisplayOrder, so the
            // group 3 QC rows come before the group 2 range rows in the returned array.
            els.Add(ReagentType);
            els.Add(LotNo);
            els.Add(ManufactureExpirationDate);
            els.Add(RoomTemperatureExpirationDate);
            els.Add(Manufacturer);
            els.Add(AcceptanceStatus);
            els.Add(AssignedFacility);
            els.Add(Received);
            els.Add(Consumed);
            els.Add(Disposed);
            els.Add(Remaining);
            els.Add(LotReceiptDate);
            els.Add(Location);
            els.Add(Receiver);
            els.Add(TemperatureMonitor);
            els.Add(Comment);
            els.Add(AcceptedTime);
            els.Add(InitialQCCriteriaCompletedTime);
            els.Add(LastQCCompletedTime);
            els.Add(QCDueTime);
            // Each range getter substitutes "-" for a null or empty limit, so this test is true
            // only when all six limits are unset, and the rows are then left out. Example: if only
            // LowStartLimit is set to 2.1, LowMin shows "2.1", the test is false, and all six rows
            // are added, five of them showing "-". The elements built for this test are thrown
            // away; the Add calls below build them again.
            if(!(this.LowMin.Value.Equals("-") && this.LowMax.Value.Equals("-") && this.NormalMin.Value.Equals("-") && this.NormalMax.Value.Equals("-") && this.HighMin.Value.Equals("-") && this.HighMax.Value.Equals("-")))
            {
                els.Add(LowMin);
                els.Add(LowMax);
                els.Add(NormalMin);
                els.Add(NormalMax);
                els.Add(HighMin);
                els.Add(HighMax);
            }
            // ToArray copies the list into a new array, so a later call that clears els does not
            // change an array already returned.
            return els.ToArray();
        }

        public DataElement ReagentType
        {
            get
            {
                // Takes the name from the lot's cartridge type. A null LocalizeName counts as
                // false, and only a true flag sends the name through LabelMgr.GetRuntimeLabel;
                // otherwise the stored name is shown.
                DataElement e = new DataElement { Label = InventoryLabelConstants.CartridgeType, Value = (_record.CartridgeType.LocalizeName??false)?LabelMgr.GetRuntimeLabel(_record.CartridgeType.Name):_record.CartridgeType.Name, DisplayOrder = 2, GroupNum = 1 };
                return e;
            }
            // Assignments are discarded here and in every other setter of this class, so each
            // value always comes from _record.
            set { }
        }

        public DataElement LotNo
        {
            get
            {
                // LotNum is passed through unchanged.
                DataElement e = new DataElement { Label = InventoryLabelConstants.LotNo, Value = _record.LotNum, DisplayOrder = 3, GroupNum = 1};
                return e;
            }
            set { }
        }

        public DataElement ManufactureExpirationDate
        {
            get
            {
                // Stays an empty string when the lot has no expiration date.
                string exp = "";
                if (_record.ExpirationDate.HasValue)
                {
                    // A date before the current local time is wrapped in a red font tag, so
                    // expired lots produce markup rather than plain text. The check uses the full
                    // date and time, so a lot expiring later today is still shown plain.
                    if (_record.ExpirationDate.Value.DateTime < System.DateTime.Now)
                        exp = "<font color='red'>" + DateUtilities.ConvertToDateString(_record.ExpirationDate) + "</font>";
                    else
                        exp = DateUtilities.ConvertToDateString(_record.ExpirationDate);
                }

                DataElement e = new DataElement
                {
                    Label = InventoryLabelConstants.ManufactureExpirationDate,                    
                    Value = exp,
                    DisplayOrder = 4,
                    GroupNum = 1
                };
                return e;
            }
            set { }
        }

        public DataElement RoomTemperatureExpirationDate
        {
            get
            {
                // Formats UDExpirationDate as a date only, with none of the red expiry marking
                // applied to the manufacture date; empty when unset.
                DataElement e = new DataElement
                {
                    Label = InventoryLabelConstants.RoomTemperatureExpirationDate,
                    Value = _record.UDExpirationDate.HasValue ? DateUtilities.ConvertToDateString(_record.UDExpirationDate) : string.Empty,
                    DisplayOrder = 5,
                    GroupNum = 1
                };
                return e;
            }
            set { }
        }

        public DataElement Manufacturer
        {
            get
            {
                // Shows ManufactureLocation unchanged.
                DataElement e = new DataElement
                {
                    Label = InventoryLabelConstants.Manufacturer,                    
                    Value = _record.ManufactureLocation,
                    DisplayOrder = 6,
                    GroupNum = 1
                };
                return e;
            }
            set { }
        }

        public DataElement AcceptanceStatus
        {
            get
            {
                // The status text comes entirely from InventoryMgr.getAcceptanceStatus, called
                // with an empty first argument, the lot's RCMStatus and its ExpirationDate; this
                // getter adds no formatting of its own.
                string acceptStatus = InventoryMgr.getAcceptanceStatus(string.Empty, _record.RCMStatus, _record.ExpirationDate);

                DataElement e = new DataElement
                {
                    Label = InventoryLabelConstants.AcceptanceStatus,                    
                    Value = acceptStatus,
                    DisplayOrder = 7,
                    GroupNum = 1
                };
                return e;
            }
            set { }
        }

        public DataElement AssignedFacility
        {
            get
            {
                // Collects the Location.Name of each CartridgeLotByLocations entry, in the
                // collection's order.
                List<string> loc = _record.CartridgeLotByLocations.Select(x =>(x.Location.Name)).ToList();
                // Null names become empty strings, and the names are joined with "<br>". Example:
                // two facilities named A and B give "A<br>B", and a lot with no location entries
                // gives an empty string.
                string assign = string.Join("<br>", loc.Select(x => x != null ? x.ToString() : string.Empty).ToArray());

                DataElement e = new DataElement
                {
                    Label = InventoryLabelConstants.AssignedFacility,                    
                    Value = assign,
                    DisplayOrder = 9,
                    GroupNum = 1
                };
                return e;
            }
            set { }
        }

        public DataElement Received
        {
            get
            {
                // A missing PurchaseVolume shows "0" rather than an empty value. Received,
                // Consumed, Disposed and Remaining share the InventoryQuantity category with
                // CategoryDisplayOrder 2. Each of them looks up its category label by that same
                // key.
                DataElement e = new DataElement
                {
                    Label = InventoryLabelConstants.Received,
                    Value = !_record.PurchaseVolume.HasValue ? "0" : _record.PurchaseVolume.ToString(),
                    DisplayOrder = 10,
                    GroupNum = 1,
                     Category = "InventoryQuantity",
                    CategoryDisplayOrder = 2,
                    CategoryLabel =LabelMgr.GetRuntimeLabel("InventoryQuantity")
                };
                return e;
            }
            set { }
        }

        public DataElement Consumed
        {
            get
            {
                // ScannedTestCount is shown as the consumed count, with "0" when unset.
                DataElement e = new DataElement
                {
                    Label = InventoryLabelConstants.Consumed,                    
                    Value = !_record.ScannedTestCount.HasValue ? "0" : _record.ScannedTestCount.ToString(),
                    DisplayOrder = 11,
                    GroupNum = 1,
                     Category = "InventoryQuantity",
                    CategoryDisplayOrder = 2,
                    CategoryLabel =LabelMgr.GetRuntimeLabel("InventoryQuantity")
                };
                return e;
            }
            set { }
        }

        public DataElement Disposed
        {
            get
            {
                // UnscannedTestCount is shown as the disposed count, with "0" when unset.
                DataElement e = new DataElement
                {
                    Label = InventoryLabelConstants.Disposed,
                    Value = !_record.UnscannedTestCount.HasValue ? "0" : _record.UnscannedTestCount.ToString(),
                    DisplayOrder = 12,
                    GroupNum = 1,
                     Category = "InventoryQuantity",
                    CategoryDisplayOrder = 2,
                    CategoryLabel =LabelMgr.GetRuntimeLabel("InventoryQuantity")
                };
                return e;
            }
            set { }
        }

        public DataElement Remaining
        {
            get
            {
                // Convert.ToInt32 turns a null count into 0, so a missing count acts as none.
                // Example: 100 received, 30 consumed and 80 disposed give -10, which is shown as
                // "0"; 100, 30 and 20 give "50". Expiry and RCMStatus do not affect this figure.
                int lotRemaining = Convert.ToInt32(_record.PurchaseVolume) - Convert.ToInt32(_record.ScannedTestCount) - Convert.ToInt32(_record.UnscannedTestCount);
                
                DataElement e = new DataElement
                {                    
                    Label = InventoryLabelConstants.Remaining,
                    Value = lotRemaining < 0? "0" : lotRemaining.ToString(),
                    DisplayOrder = 13,
                    GroupNum = 1,
                    Category = "InventoryQuantity",
                    CategoryDisplayOrder = 2,
                    CategoryLabel =LabelMgr.GetRuntimeLabel("InventoryQuantity")
                };
                return e;
            }
            set { }
        }       

        public DataElement LotReceiptDate
        {
            get
            {
                // DisplayOrder values in group 2 (5 to 15) overlap those in group 1 (2 to 13), so
                // the numbers are unique only within one GroupNum. The receipt rows share the
                // LotReceipt category with CategoryDisplayOrder 2.
                DataElement e = new DataElement
                {
                    Label = InventoryLabelConstants.LotReceiptDate,
                    Value = _record.ReceivingDate.HasValue ? DateUtilities.ConvertToDateString(_record.ReceivingDate) : string.Empty,
                    DisplayOrder = 5,
                    GroupNum = 2,
                    Category = "LotReceipt",
                    CategoryDisplayOrder = 2,
                    CategoryLabel =LabelMgr.GetRuntimeLabel("LotReceipt")
                };
                return e;
            }
            set { }
        }

        public DataElement Location
        {
            get
            {
                // ReceivingLocation is a single stored value shown unchanged, separate from the
                // location links joined by AssignedFacility.
                DataElement e = new DataElement
                {
                    Label = InventoryLabelConstants.Location,                    
                    Value = _record.ReceivingLocation,
                    DisplayOrder = 6,
                    GroupNum = 2,
                    Category = "LotReceipt",
                    CategoryDisplayOrder = 2,
                    CategoryLabel =LabelMgr.GetRuntimeLabel("LotReceipt")
                };
                return e;
            }
            set { }
        }

        public DataElement Receiver
        {
            get
            {
                // Reads RecerverName from the lot record and shows it unchanged.
                DataElement e = new DataElement
                {
                    Label = InventoryLabelConstants.Receiver,                    
                    Value = _record.RecerverName,
                    DisplayOrder = 7,
                    GroupNum = 2,
                    Category = "LotReceipt",
                    CategoryDisplayOrder = 2,
                    CategoryLabel =LabelMgr.GetRuntimeLabel("LotReceipt")
                };
                return e;
            }
            set { }
        }

        public DataElement TemperatureMonitor
        {
            get
            {
                // The stored ReceivingTemperatureStrip value is used as a label key, so the row
                // shows its runtime label from LabelMgr rather than the raw value.
                DataElement e = new DataElement
                {
                    Label = InventoryLabelConstants.TemperatureMonitor,                    
                    Value = LabelMgr.GetRuntimeLabel(_record.ReceivingTemperatureStrip),
                    DisplayOrder = 8,
                    GroupNum = 2,
                    Category = "LotReceipt",
                    CategoryDisplayOrder = 2,
                    CategoryLabel =LabelMgr.GetRuntimeLabel("LotReceipt")
                };
                return e;
            }
            set { }
        }

        public DataElement Comment
        {
            get
            {
                // Shows the lot's Comment unchanged.
                DataElement e = new DataElement
                {
                    Label = InventoryLabelConstants.Comment,                    
                    Value = _record.Comment,
                    DisplayOrder = 9,
                    GroupNum = 2,
                    Category = "LotReceipt",
                    CategoryDisplayOrder = 2,
                    CategoryLabel = LabelMgr.GetRuntimeLabel("LotReceipt")
                };
                return e;
            }
            set { }
        }

        public DataElement LowMin
        {
            get
            {
                // GetDataElements tests for this "-" placeholder, so changing it here or in any of
                // the other five range getters means changing that test as well. Limits are
                // strings and are shown exactly as stored. The range rows use DisplayOrder 10 to
                // 15 after Comment in group 2, under the ReagentControlRange category with
                // CategoryDisplayOrder 3.
                DataElement e = new DataElement
                {
                    Label = InventoryLabelConstants.LowMin,                    
                    Value = !string.IsNullOrEmpty(_record.LowStartLimit) ? _record.LowStartLimit : "-",
                    DisplayOrder = 10,
                    GroupNum = 2,
                    Category = "ReagentControlRange",
                    CategoryDisplayOrder = 3,
                    CategoryLabel = LabelMgr.GetRuntimeLabel("ReagentControlRange")
                };
                return e;
            }
            set { }
        }

        public DataElement LowMax
        {
            get
            {
                // Same rule as LowMin: an unset LowEndLimit shows "-".
                DataElement e = new DataElement
                {
                    Label = InventoryLabelConstants.LowMax,                    
                    Value = !string.IsNullOrEmpty(_record.LowEndLimit) ? _record.LowEndLimit : "-",
                    DisplayOrder = 11,
                    GroupNum = 2,
                    Category = "ReagentControlRange",
                    CategoryDisplayOrder = 3,
                    CategoryLabel = LabelMgr.GetRuntimeLabel("ReagentControlRange")
                };
                return e;
            }
            set { }
        }

        public DataElement NormalMin
        {
            get
            {
                // Same rule for NormalStartLimit.
                DataElement e = new DataElement
                {
                    Label = InventoryLabelConstants.NormalMin,                    
                    Value = !string.IsNullOrEmpty(_record.NormalStartLimit) ? _record.NormalStartLimit : "-",
                    DisplayOrder = 12,
                    GroupNum = 2,
                    Category = "ReagentControlRange",
                    CategoryDisplayOrder = 3,
                    CategoryLabel = LabelMgr.GetRuntimeLabel("ReagentControlRange")
                };
                return e;
            }
            set { }
        }

        public DataElement NormalMax
        {
            get
            {
                // Same rule for NormalEndLimit.
                DataElement e = new DataElement
                {
                    Label = InventoryLabelConstants.NormalMax,                    
                    Value = !string.IsNullOrEmpty(_record.NormalEndLimit) ? _record.NormalEndLimit : "-",
                    DisplayOrder = 13,
                    GroupNum = 2,
                    Category = "ReagentControlRange",
                    CategoryDisplayOrder = 3,
                    CategoryLabel = LabelMgr.GetRuntimeLabel("ReagentControlRange")
                };
                return e;
            }
            set { }
        }

        public DataElement HighMin
        {
            get
            {
                // Same rule for HighStartLimit.
                DataElement e = new DataElement
                {
                    Label = InventoryLabelConstants.HighMin,                    
                    Value = !string.IsNullOrEmpty(_record.HighStartLimit) ? _record.HighStartLimit : "-",
                    DisplayOrder = 14,
                    GroupNum = 2,
                    Category = "ReagentControlRange",
                    CategoryDisplayOrder = 3,
                    CategoryLabel = LabelMgr.GetRuntimeLabel("ReagentControlRange")
                };
                return e;
            }
            set { }
        }

        public DataElement HighMax
        {
            get
            {
                // Same rule for HighEndLimit, the last of the six values tested in
                // GetDataElements.
                DataElement e = new DataElement
                {
                    Label = InventoryLabelConstants.HighMax,                    
                    Value = !string.IsNullOrEmpty(_record.HighEndLimit) ? _record.HighEndLimit : "-",
                    DisplayOrder = 15,
                    GroupNum = 2,
                    Category = "ReagentControlRange",
                    CategoryDisplayOrder = 3,
                    CategoryLabel = LabelMgr.GetRuntimeLabel("ReagentControlRange")
                };
                return e;
            }
            set { }
        }

        public DataElement AcceptedTime
        {
            get
            {
                // The four group 3 rows use ConvertToDateTimeString and so keep the time of day,
                // while the other date rows use ConvertToDateString. Each is empty when its date
                // is unset. They share the LotQC category with CategoryDisplayOrder 3. This row
                // reads InServiceDate.
                DataElement e = new DataElement
                {
                    Label = InventoryLabelConstants.AcceptedTime,
                    Value = _record.InServiceDate.HasValue ? DateUtilities.ConvertToDateTimeString(_record.InServiceDate) : string.Empty,
                    DisplayOrder = 1,
                    GroupNum = 3,
                    Category = "LotQC",
                    CategoryDisplayOrder = 3,
                    CategoryLabel =LabelMgr.GetRuntimeLabel("LotQC")
                };
                return e;
            }
            set { }
        }

        public DataElement InitialQCCriteriaCompletedTime
        {
            get
            {
                // Reads InitialPassDate.
                DataElement e = new DataElement
                {
                    Label = InventoryLabelConstants.InitialQCCriteriaCompletedTime,
                    Value = _record.InitialPassDate.HasValue ? DateUtilities.ConvertToDateTimeString(_record.InitialPassDate) : string.Empty,
                    DisplayOrder = 2,
                    GroupNum = 3,
                    Category = "LotQC",
                    CategoryDisplayOrder = 3,
                    CategoryLabel =LabelMgr.GetRuntimeLabel("LotQC")
                };
                return e;
            }
            set { }
        }

        public DataElement LastQCCompletedTime
        {
            get
            {
                // Reads LastQCPassDate.
                DataElement e = new DataElement
                {
                    Label = InventoryLabelConstants.LastQCCompletedTime,
                    Value = _record.LastQCPassDate.HasValue ? DateUtilities.ConvertToDateTimeString(_record.LastQCPassDate) : string.Empty,
                    DisplayOrder = 3,
                    GroupNum = 3,
                    Category = "LotQC",
                    CategoryDisplayOrder = 3,
                    CategoryLabel =LabelMgr.GetRuntimeLabel("LotQC")
                };
                return e;
            }
            set { }
        }

        public DataElement QCDueTime
        {
            get
            {
                // NextQCDueDate is shown as stored, without the past-date colouring applied to the
                // manufacture expiry row.
                DataElement e = new DataElement
                {
                    Label = InventoryLabelConstants.QCDueTime,
                    Value = _record.NextQCDueDate.HasValue ? DateUtilities.ConvertToDateTimeString(_record.NextQCDueDate) : string.Empty,
                    DisplayOrder = 4,
                    GroupNum = 3,
                    Category = "LotQC",
                    CategoryDisplayOrder = 3,
                    CategoryLabel =LabelMgr.GetRuntimeLabel("LotQC")
                };
                return e;
            }
            set { }
        }
    }
}
