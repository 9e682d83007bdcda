/*
 * Presents one cartridge lot record as a set of labeled display elements for an inventory detail
 * screen. Each property getter reads the wrapped record when it is called and builds a new
 * DataElement. That element carries a label, a formatted value, a group number from 1 to 3, an
 * order within that group and, for most fields, a category with its own localized label.
 * GetDataElements gathers these elements into one list. Which elements it includes depends on
 * whether cartridge lot QC is enabled and whether any control range limit is set. The setters are
 * empty, so the record is only ever read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.InventoryManagement;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.DM.InventoryUIService
{
    public class CartridgeLotDetailView : CommonInventoryDetailView
    {
        /// <summary>
        /// The lot being displayed. It is set once in the constructor and read by every getter, so
        /// each call reflects the record's current state. Because every getter dereferences it, a
        /// null record makes any getter throw.
        /// </summary>
        private CartridgeLotDO _record;
        /// <summary>
        /// Working list reused by GetDataElements and shared by every call on this instance. It is
        /// cleared at the start of each call and copied out with ToArray, so arrays returned
        /// earlier are not changed by later calls.
        /// </summary>
        private List<DataElement> els;

        /// <summary>
        /// Stores the record and an empty working list; nothing is computed until a property or
        /// GetDataElements is read.
        /// </summary>
        public CartridgeLotDetailView(CartridgeLotDO rec)
        {
            els = new List<DataElement>();
            _record = rec;
        }

        public override int GetGroupCount()
        {
            // Matches the three GroupNum values used by the properties below: 1 for identity and
            // quantities, 2 for receipt and control ranges, and 3 for QC times. Keep this count in
            // step with those values when adding a group.
            return 3;
        }

        public override DataElement[] GetDataElements()
        {
            // Clearing first keeps elements from a previous call out of this result.
            els.Clear();
            // The QC-enabled layout adds LotQCStatus, AcceptanceStatus and QCFrequency. The other
            // branch leaves out those three and is otherwise in the same order. List order is
            // insertion order; each element also carries its own GroupNum and DisplayOrder.
            if (InventoryMgr.IsCartridgeLotQCEnabled(""))
            {
                els.Add(this.ReagentType);
                els.Add(this.LotNo);
                els.Add(this.ManufactureExpirationDate);
                els.Add(this.RoomTemperatureExpirationDate);
                els.Add(this.Manufacturer);
                els.Add(this.LotQCStatus);
                els.Add(this.AcceptanceStatus);
                els.Add(this.AssignedFacility);
                els.Add(this.Received);
                els.Add(this.Consumed);
                els.Add(this.Disposed);
                els.Add(this.Remaining);
                els.Add(this.LotReceiptDate);
                els.Add(this.Location);
                els.Add(this.Receiver);
                els.Add(this.TemperatureMonitor);
                els.Add(this.Comment);
                els.Add(this.AcceptedTime);
                els.Add(this.InitialQCCriteriaCompletedTime);
                els.Add(this.LastQCCompletedTime);
                els.Add(this.QCDueTime);
                els.Add(this.QCFrequency);
                // The six control range limits are added only as a block. If any limit holds
                // something other than the "-" placeholder the range getters use for an empty
                // value, all six are added, placeholders included; if every one is "-", none are
                // added. Each getter call builds a new element, so the elements added are separate
                // instances from those tested here.
                if (this.LowMin.Value != "-" ||
                            this.LowMax.Value != "-" ||
                            this.NormalMin.Value != "-" ||
                            this.NormalMax.Value != "-" ||
                            this.HighMin.Value != "-" ||
                            this.HighMax.Value != "-")
                {
                    els.Add(this.LowMin);
                    els.Add(this.LowMax);
                    els.Add(this.NormalMin);
                    els.Add(this.NormalMax);
                    els.Add(this.HighMin);
                    els.Add(this.HighMax);
                }
                // ToArray copies the list, so the caller's array is independent of the list that
                // the next call clears.
                return els.ToArray();
            }
            else
            {
                els.Add(this.ReagentType);
                els.Add(this.LotNo);
                els.Add(this.ManufactureExpirationDate);
                els.Add(this.RoomTemperatureExpirationDate);
                els.Add(this.Manufacturer);
                els.Add(this.AssignedFacility);
                els.Add(this.Received);
                els.Add(this.Consumed);
                els.Add(this.Disposed);
                els.Add(this.Remaining);
                els.Add(this.LotReceiptDate);
                els.Add(this.Location);
                els.Add(this.Receiver);
                els.Add(this.TemperatureMonitor);
                els.Add(this.Comment);
                els.Add(this.AcceptedTime);
                els.Add(this.InitialQCCriteriaCompletedTime);
                els.Add(this.LastQCCompletedTime);
                els.Add(this.QCDueTime);
                // Same rule as the QC-enabled branch: all six limits are added or none are.
                if (this.LowMin.Value != "-" ||
                            this.LowMax.Value != "-" ||
                            this.NormalMin.Value != "-" ||
                            this.NormalMax.Value != "-" ||
                            this.HighMin.Value != "-" ||
                            this.HighMax.Value != "-")
                {
                    els.Add(this.LowMin);
                    els.Add(this.LowMax);
                    els.Add(this.NormalMin);
                    els.Add(this.NormalMax);
                    els.Add(this.HighMin);
                    els.Add(this.HighMax);
                }
                return els.ToArray();
            }
        }

        /// <summary>
        /// When the cartridge type is marked for localization, its Name is used as a label key and
        /// looked up. Otherwise the name is shown as stored. LocalizeName is compared with true, so
        /// any other value shows the raw name.
        /// </summary>
        public DataElement ReagentType
        {
            get
            {
                return new DataElement()
                {
                    Label = InventoryLabelConstants.CartridgeType,
                    Value = _record.CartridgeType.LocalizeName == true ? LabelMgr.GetRuntimeLabel(_record.CartridgeType.Name) : _record.CartridgeType.Name,
                    DisplayOrder = 2,
                    GroupNum = 1 
                };
            }
            // This setter and every other setter in the class discard the assigned value, so each
            // property is recomputed from _record on every read.
            set { }
        }

        public DataElement LotNo
        {
            get
            {
                // The lot number is shown as stored, with no formatting.
                return new DataElement()
                {
                    Label = InventoryLabelConstants.LotNo,
                    Value = _record.LotNum,
                    DisplayOrder = 3,
                    GroupNum = 1
                };
            }
            set { }
        }

        public DataElement ManufactureExpirationDate
        {
            get
            {
                // Stays empty when the record has no manufacturer expiration date.
                string mfgExpr = "";
                if (_record.ExpirationDate != null)
                {
                    // Compares the clock time of the stored offset value, ignoring its offset,
                    // with local now, including the time of day. A date that falls later today is
                    // therefore not yet shown in red. For example, an expiration of yesterday is
                    // rendered as the date string inside a red font tag, so Value carries HTML
                    // markup for this field.
                    if (_record.ExpirationDate.Value.DateTime < DateTime.Now)
                    {
                        mfgExpr = "<font color='red'>" + DateUtilities.ConvertToDateString(_record.ExpirationDate) + "</font>";
                    }
                    else
                    {
                        mfgExpr = DateUtilities.ConvertToDateString(_record.ExpirationDate);
                    }
                   
                }
                return new DataElement()
                {
                    Label = InventoryLabelConstants.ManufactureExpirationDate,
                    Value = mfgExpr,
                    DisplayOrder = 4,
                    GroupNum = 1 
                };
            }
            set { }
        }

        public DataElement RoomTemperatureExpirationDate
        {
            get
            {
                // Date only, and empty when there is no room temperature expiration date.
                return new DataElement()
                {
                    Label = InventoryLabelConstants.RoomTemperatureExpirationDate,
                    Value = _record.UDExpirationDate.HasValue ? DateUtilities.ConvertToDateString(_record.UDExpirationDate) : string.Empty,
                    DisplayOrder = 5,
                    GroupNum = 1 
                };
            }
            set { }
        }
        public DataElement Manufacturer
        {
            get
            {
                // Shows the record's ManufactureLocation text as stored.
                return new DataElement()
                {
                    Label = InventoryLabelConstants.Manufacturer,
                    Value = _record.ManufactureLocation,
                    DisplayOrder = 6,
                    GroupNum = 1 
                };
            }
            set { }
        }

        public DataElement LotQCStatus
        {
            get
            {
                // The status is chosen by precedence. A lapsed manufacturer expiration wins over a
                // lapsed room temperature expiration, and the lot's tracking status appears only
                // when neither date has lapsed. Dates are compared by calendar day, so a date
                // equal to today already counts as lapsed.
                string lotStatus = string.Empty;
                if (_record.UDExpirationDate != null)
                {
                    // DateTimeOffset.MinValue is treated like a missing date and never produces
                    // the room temperature message.
                    if (_record.UDExpirationDate != DateTimeOffset.MinValue)
                    {
                        if (_record.UDExpirationDate.Value.Date <= DateTime.Now.Date)
                        {
                            lotStatus = LabelMgr.GetRuntimeLabel("RMTempExpQCOnly");
                        }
                    }
                }
                // This check runs after the room temperature one so that its label overwrites the
                // earlier label when both apply. Example: with both dates yesterday, lotStatus is
                // first set from RMTempExpQCOnly and then replaced by ManufExpired.
                if (_record.ExpirationDate != null)
                {
                    if (_record.ExpirationDate.Value.Date <= DateTime.Now.Date)
                    {
                        lotStatus = LabelMgr.GetRuntimeLabel("ManufExpired");
                    }
                }
                // Filled only when no expiration message was set; the tracking status's RSKey is
                // used as the label key.
                if (_record.RCMTrackingStatus != null && lotStatus == string.Empty)
                {
                    lotStatus = LabelMgr.GetRuntimeLabel(_record.RCMTrackingStatus.RSKey);
                }
                return new DataElement()
                {
                    Label = InventoryLabelConstants.LotQCTrackingStatus,
                    Value = lotStatus,
                    DisplayOrder = 7,
                    GroupNum = 1
                };
            }
            set { }
        }

        public DataElement AcceptanceStatus
        {
            get
            {
                // A missing tracking status is passed on as an empty name. The tracking status
                // name, RCMStatus and the manufacturer expiration date decide the result inside
                // InventoryMgr.getAcceptanceStatus. That result is then used as a label key rather
                // than shown directly.
                string status = _record.RCMTrackingStatus != null ? _record.RCMTrackingStatus.Name : string.Empty;
                string acceStatu = InventoryMgr.getAcceptanceStatus(status, _record.RCMStatus, _record.ExpirationDate);

                return new DataElement()
                {
                    Label = InventoryLabelConstants.AcceptanceStatus,
                    Value = LabelMgr.GetRuntimeLabel(acceStatu),
                    DisplayOrder = 8,
                    GroupNum = 1
                    
                };
            }
            set { }
        }

        public DataElement AssignedFacility
        {
            get
            {
                // One name per CartridgeLotByLocations item, in collection order; each item's
                // Location is read directly.
                List<string> lstOfLocNames = (from x in _record.CartridgeLotByLocations select x.Location.Name).ToList<string>();
                // Null names become empty entries, and the rest are formatted through
                // OutputLocationDisplay before being joined with an HTML line break. Example: the
                // names North and null give the formatted North, a <br>, then an empty string. A
                // lot with no locations gives an empty value.
                string facilities = string.Join("<br>", (from x in lstOfLocNames
                                                         select x == null ? string.Empty : CommonLabelConstants.OutputLocationDisplay(
                                                             x.ToString())).ToArray<string>());
                return new DataElement()
                {
                    Label = InventoryLabelConstants.AssignedFacility,
                    Value = facilities,
                    DisplayOrder = 9,
                    GroupNum = 1 
                };
            }
            set { }
        }

        public DataElement Received
        {
            get
            {
                // A missing purchase volume is shown as "0" rather than left blank; Consumed and
                // Disposed follow the same rule for their counts. These three and Remaining share
                // the InventoryQuantity category at DisplayOrder 10 to 13.
                return new DataElement()
                {
                    Label = InventoryLabelConstants.Received,
                    Value = !_record.PurchaseVolume.HasValue ? "0" : _record.PurchaseVolume.ToString(),
                    DisplayOrder = 10,
                    GroupNum = 1,
                    Category = "InventoryQuantity",
                    CategoryDisplayOrder = 2,
                    CategoryLabel = LabelMgr.GetRuntimeLabel("InventoryQuantity")
                };
            }
            set { }
        }

        public DataElement Consumed
        {
            get
            {
                return new DataElement()
                {
                    Label = InventoryLabelConstants.Consumed,
                    Value = !_record.ScannedTestCount.HasValue? "0" : _record.ScannedTestCount.ToString(),
                    DisplayOrder = 11,
                    GroupNum = 1,
                    Category = "InventoryQuantity",
                    CategoryDisplayOrder = 2,
                    CategoryLabel = LabelMgr.GetRuntimeLabel("InventoryQuantity")
                };
            }
            set { }
        }

        public DataElement Disposed
        {
            get
            {
                return new DataElement()
                {
                    Label = InventoryLabelConstants.Disposed,
                    Value = !_record.UnscannedTestCount.HasValue ? "0" : _record.UnscannedTestCount.ToString(),
                    DisplayOrder = 12, GroupNum = 1,
                    Category = "InventoryQuantity",
                    CategoryDisplayOrder = 2,
                    CategoryLabel = LabelMgr.GetRuntimeLabel("InventoryQuantity")
                };
            }
            set { }
        }

        public DataElement Remaining
        {
            get
            {
                // Remaining is derived as received minus consumed minus disposed. A missing count
                // reaches Convert.ToInt32 as null and counts as zero. Example: 100 received, 30
                // consumed and 20 disposed gives 50, while 100, 30 and 80 gives -10, which is
                // shown as "0".
                int remaority = Convert.ToInt32(_record.PurchaseVolume) - Convert.ToInt32(_record.ScannedTestCount)
                          - Convert.ToInt32(_record.UnscannedTestCount);
                return new DataElement() { 
                    Label = InventoryLabelConstants.Remaining,
                    Value = remaority < 0 ? "0" : remaority.ToString(),
                    DisplayOrder = 13, GroupNum = 1,
                    Category = "InventoryQuantity",
                    CategoryDisplayOrder = 2,
                    CategoryLabel = LabelMgr.GetRuntimeLabel("InventoryQuantity")
                };
            }
            set { }
        }

        public DataElement LotReceiptDate
        {
            get
            {
                // Opens the LotReceipt category in group 2 at DisplayOrder 5. The receipt date is
                // shown as a date only and is empty when missing.
                return new DataElement()
                {
                    Label = InventoryLabelConstants.LotReceiptDate,
                    Value = _record.ReceivingDate.HasValue ? DateUtilities.ConvertToDateString(_record.ReceivingDate) : string.Empty,
                    DisplayOrder = 5, GroupNum = 2,
                    Category = "LotReceipt",
                    CategoryDisplayOrder = 2,
                    CategoryLabel = LabelMgr.GetRuntimeLabel("LotReceipt")
                };
            }
            set { }
        }

        public DataElement Location
        {
            get
            {
                // Shows the receiving location text as stored.
                return new DataElement() { 
                    Label = InventoryLabelConstants.Location,
                    Value = _record.ReceivingLocation,
                    DisplayOrder = 6, GroupNum = 2,
                    Category = "LotReceipt",
                    CategoryDisplayOrder = 2,
                    CategoryLabel = LabelMgr.GetRuntimeLabel("LotReceipt")
                };
            }
            set { }
        }

        public DataElement Receiver
        {
            get
            {
                // Shows the RecerverName value as stored.
                return new DataElement() { 
                    Label = InventoryLabelConstants.Receiver,
                    Value = _record.RecerverName,
                    DisplayOrder = 7, GroupNum = 2,
                    Category = "LotReceipt",
                    CategoryDisplayOrder = 2,
                    CategoryLabel = LabelMgr.GetRuntimeLabel("LotReceipt")
                };
            }
            set { }
        }

        public DataElement TemperatureMonitor
        {
            get
            {
                // The stored temperature strip value is used as a label key, so what appears is
                // its localized text rather than the raw value.
                return new DataElement()
                {
                    Label = InventoryLabelConstants.TemperatureMonitor,
                    Value = LabelMgr.GetRuntimeLabel(_record.ReceivingTemperatureStrip),
                    DisplayOrder = 8, GroupNum = 2,
                    Category = "LotReceipt",
                    CategoryDisplayOrder = 2,
                    CategoryLabel = LabelMgr.GetRuntimeLabel("LotReceipt")
                };
            }
            set { }
        }

        public DataElement Comment
        {
            get
            {
                // Shows the lot comment as stored. Comment is the last receipt field, at
                // DisplayOrder 9 in group 2.
                return new DataElement() { 
                    Label = InventoryLabelConstants.Comment,
                    Value = _record.Comment,
                    DisplayOrder = 9, GroupNum = 2,
                    Category = "LotReceipt",
                    CategoryDisplayOrder = 2,
                    CategoryLabel = LabelMgr.GetRuntimeLabel("LotReceipt")
                };
            }
            set { }
        }

        public DataElement LowMin
        {
            get
            {
                // An empty or null limit becomes "-". GetDataElements tests for this exact string
                // in both branches, so changing the placeholder here means changing it there too.
                // The other five limits follow the same rule and continue the ReagentControlRange
                // order, from 10 up to 15.
                return new DataElement() { 
                    Label = InventoryLabelConstants.LowMin,
                    Value = !string.IsNullOrEmpty(_record.LowStartLimit) ? _record.LowStartLimit : "-",
                    DisplayOrder = 10,
                    GroupNum = 2,
                    Category = "ReagentControlRange",
                    CategoryDisplayOrder = 3,
                    CategoryLabel = LabelMgr.GetRuntimeLabel("ReagentControlRange")
                };
            }
            set { }
        }

        public DataElement LowMax
        {
            get
            {
                return new DataElement()
                {
                    Label = InventoryLabelConstants.LowMax,
                    Value = !string.IsNullOrEmpty(_record.LowEndLimit) ? _record.LowEndLimit : "-",
                    DisplayOrder = 11, GroupNum = 2,
                    Category = "ReagentControlRange",
                    CategoryDisplayOrder = 3,
                    CategoryLabel = LabelMgr.GetRuntimeLabel("ReagentControlRange")
                };
            }
            set { }
        }

        public DataElement NormalMin
        {
            get
            {
                return new DataElement()
                {
                    Label = InventoryLabelConstants.NormalMin,
                    Value = !string.IsNullOrEmpty(_record.NormalStartLimit) ? _record.NormalStartLimit : "-",
                    DisplayOrder = 12, GroupNum = 2,
                    Category = "ReagentControlRange",
                    CategoryDisplayOrder = 3,
                    CategoryLabel = LabelMgr.GetRuntimeLabel("ReagentControlRange")
                };
            }
            set { }
        }

        public DataElement NormalMax
        {
            get
            {
                return new DataElement()
                {
                    Label = InventoryLabelConstants.NormalMax,
                    Value = !string.IsNullOrEmpty(_record.NormalEndLimit) ? _record.NormalEndLimit : "-",
                    DisplayOrder = 13, GroupNum = 2,
                    Category = "ReagentControlRange",
                    CategoryDisplayOrder = 3,
                    CategoryLabel = LabelMgr.GetRuntimeLabel("ReagentControlRange")
                };
            }
            set { }
        }

        public DataElement HighMin
        {
            get
            {
                return new DataElement()
                {
                    Label = InventoryLabelConstants.HighMin,
                    Value = !string.IsNullOrEmpty(_record.HighStartLimit) ? _record.HighStartLimit : "-",
                    DisplayOrder = 14, GroupNum = 2,
                    Category = "ReagentControlRange",
                    CategoryDisplayOrder = 3,
                    CategoryLabel = LabelMgr.GetRuntimeLabel("ReagentControlRange")
                };
            }
            set { }
        }

        public DataElement HighMax
        {
            get
            {
                return new DataElement()
                {
                    Label = InventoryLabelConstants.HighMax,
                    Value = !string.IsNullOrEmpty(_record.HighEndLimit) ? _record.HighEndLimit : "-",
                    DisplayOrder = 15, GroupNum = 2,
                    Category = "ReagentControlRange",
                    CategoryDisplayOrder = 3,
                    CategoryLabel = LabelMgr.GetRuntimeLabel("ReagentControlRange")
                };
            }
            set { }
        }

        public DataElement AcceptedTime
        {
            get
            {
                // Group 3 QC times use ConvertToDateTimeString, so unlike the date-only fields
                // above they include the time of day. Each is empty when its date is missing.
                return new DataElement() { 
                    Label = InventoryLabelConstants.AcceptedTime,
                    Value = _record.InServiceDate.HasValue ? DateUtilities.ConvertToDateTimeString(_record.InServiceDate) : string.Empty,
                    DisplayOrder = 1, GroupNum = 3,
                    Category = "LotQC",
                    CategoryDisplayOrder = 3,
                    CategoryLabel = LabelMgr.GetRuntimeLabel("LotQC")
                };
            }
            set { }
        }

        public DataElement InitialQCCriteriaCompletedTime
        {
            get
            {
                return new DataElement() { 
                    Label = InventoryLabelConstants.InitialQCCriteriaCompletedTime,
                    Value = _record.InitialPassDate.HasValue ? DateUtilities.ConvertToDateTimeString(_record.InitialPassDate) : string.Empty,
                    DisplayOrder = 2, GroupNum = 3,
                    Category = "LotQC",
                    CategoryDisplayOrder = 3,
                    CategoryLabel = LabelMgr.GetRuntimeLabel("LotQC")
                };
            }
            set { }
        }

        public DataElement LastQCCompletedTime
        {
            get
            {
                // Empty until a QC pass date is recorded on the lot.
                return new DataElement()
                {
                    Label = InventoryLabelConstants.LastQCCompletedTime,
                    Value = _record.LastQCPassDate.HasValue ? DateUtilities.ConvertToDateTimeString(_record.LastQCPassDate) : string.Empty,
                    DisplayOrder = 3, GroupNum = 3,
                    Category = "LotQC",
                    CategoryDisplayOrder = 3,
                    CategoryLabel = LabelMgr.GetRuntimeLabel("LotQC")
                };
            }
            set { }
        }

        public DataElement QCDueTime
        {
            get
            {
                // Shows the next QC due date and time from the record, with no check against the
                // current time.
                return new DataElement() { 
                    Label = InventoryLabelConstants.QCDueTime,
                    Value = _record.NextQCDueDate.HasValue ? DateUtilities.ConvertToDateTimeString(_record.NextQCDueDate) : string.Empty,
                    DisplayOrder = 4, GroupNum = 3,
                    Category = "LotQC",
                    CategoryDisplayOrder = 3,
                    CategoryLabel = LabelMgr.GetRuntimeLabel("LotQC")
                };
            }
            set { }
        }

        public DataElement QCFrequency
        {
            get
            {
                // The frequency is taken from the cartridge type's schedule only when its periodic
                // criteria setup flag equals true; otherwise the value stays empty. Only the
                // QC-enabled branch of GetDataElements adds this element.
                bool RCMPeriodicCriteriaSetupActive = _record.CartridgeType.RCMPeriodicCriteriaSetupActive == true;
                string QCfrequency = "";
                if (RCMPeriodicCriteriaSetupActive)
                {
                    QCfrequency = InventoryMgr.getQCfrequency(_record.CartridgeType.RCMSchedule);
                }
                 return new DataElement() { 
                        Label = InventoryLabelConstants.QCFrequency,
                        Value = QCfrequency,
                        DisplayOrder = 5, GroupNum = 3,
                        Category = "LotQC",
                        CategoryDisplayOrder = 2,
                        CategoryLabel = LabelMgr.GetRuntimeLabel("LotQC")
                    };
            }
            set { }
        }
    }
}
