/*
 * Turns one CartridgeTypeDO into a single-group detail view that totals its cartridge lots.
 * GetDataElements reads six properties in a fixed order into the reused els list. Received,
 * Consumed and Disposed add up only the lots whose Active flag is true. Remaining delegates to
 * getRemainingQuantity, which also leaves out rejected lots and expired enabled lots.
 * InventoryWarningLevel opens its own DataAccessor on every read to look up the warning level for
 * the type's name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.InventoryManagement;

namespace Cytebex.POC.DM.InventoryUIService
{
    public class InventoryTypeDetailView : CommonInventoryDetailView
    {
        private CartridgeTypeDO _record;
        private List<DataElement> els;

        public InventoryTypeDetailView(CartridgeTypeDO ddo)
        {
            els = new List<DataElement>();
            _record = ddo;
        }            

        public override int GetGroupCount()
        {            
            // Every row of this view uses GroupNum 1.
            return 1;
        }

        public int getRemainingQuantity()
        {
            // Lots whose Active is null or false are ignored, the same filter used by Received,
            // Consumed and Disposed.
            List<CartridgeLotDO> Lots = _record.CartridgeLots.Where(c=>(c.Active??false)).ToList();

            int receivedQ = 0;
            int remainingQ = 0;
            int scannedQ = 0;

            for (int i = 0; i < Lots.Count; i++)
            {
                // Lots whose RCMStatus is exactly "REJ" add nothing to the remaining total; the
                // comparison is case-sensitive.
                if (Lots[i].RCMStatus != "REJ")
                {
                    scannedQ = scannedQ + Convert.ToInt32(Lots[i].ScannedTestCount);
                    receivedQ = receivedQ + Convert.ToInt32(Lots[i].PurchaseVolume);
                    // Null counts convert to 0. Each lot's figure is clamped at 0 before it is
                    // added, so an overdrawn lot cannot reduce another lot's remainder.
                    int lotRemaining = Convert.ToInt32(Lots[i].PurchaseVolume) - Convert.ToInt32(Lots[i].UnscannedTestCount) - Convert.ToInt32(Lots[i].ScannedTestCount);
                    // Only lots that are enabled and have an expiration date go through the expiry
                    // check. A lot whose Enabled is false or null, or that has no date, is counted
                    // regardless of dates.
                    if ((Lots[i].Enabled??false) && Lots[i].ExpirationDate != null)
                    {
                        DateTime expireD = Lots[i].ExpirationDate.Value.DateTime;
                        DateTime nowDate = DateTime.Now;
                        int resultD = DateTime.Compare(expireD, nowDate);
                        // A negative result means the expiry is earlier than now, and the lot is
                        // skipped. Example: an unexpired lot with 50 received, 5 disposed and 10
                        // consumed, an enabled lot with 20 left that expired yesterday, and a REJ
                        // lot with 40 left give 35.
                        if (resultD < 0)
                        {
                            continue;
                        }
                        remainingQ = remainingQ + ((lotRemaining<0)? 0 : lotRemaining);
                    }
                    else
                    {
                        remainingQ = remainingQ + ((lotRemaining < 0) ? 0 : lotRemaining);
                    }
                }
            }
            return remainingQ;
        }

        /// <summary>
        /// Like the lot view, this clears the list first, so repeated calls give one set of rows.
        /// </summary>
        public override DataElement[] GetDataElements()
        {
            els.Clear();
            els.Add(ReagentType);
            els.Add(InventoryWarningLevel);
            els.Add(Received);
            els.Add(Consumed);
            els.Add(Disposed);
            els.Add(Remaining);
            return els.ToArray();
        }

        public DataElement ReagentType
        {
            get
            {

                // Same LocalizeName rule as the lot view: only a true flag sends Name through
                // LabelMgr.GetRuntimeLabel.
                DataElement e = new DataElement { Label = InventoryLabelConstants.CartridgeType, Value = (_record.LocalizeName??false)?LabelMgr.GetRuntimeLabel(_record.Name):_record.Name, DisplayOrder = 1, GroupNum = 1};               
                return e;
            }
            set { }
        }

        public DataElement InventoryWarningLevel
        {
            get
            {
                string value = string.Empty;
                using (DataAccessor da = new DataAccessor())
                {
                    // A new DataAccessor is opened on each read and disposed by the using block.
                    // The first InventoryAdminDO whose MaterialType equals the type's Name
                    // supplies the level; with no match the value stays empty.
                    InventoryAdminDO admin = da.LoadQuery<InventoryAdminDO>().Where(c => c.MaterialType == _record.Name).FirstOrDefault();
                    if (admin != null)
                        value = admin.WarningLevel.ToString();
                }
                DataElement e = new DataElement
                {
                    Label = InventoryLabelConstants.InventoryWarningLevel,
                    Value = value,
                    DisplayOrder = 2,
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
                // Sums PurchaseVolume over active lots, with Sum skipping null values. Rejected
                // and expired lots count here but not in getRemainingQuantity, so Received minus
                // Consumed and Disposed need not equal Remaining.
                DataElement e = new DataElement
                {
                    Label = InventoryLabelConstants.Received,                     
                    Value = _record.CartridgeLots.Where(c=>(c.Active??false)).Sum(c => c.PurchaseVolume).ToString(),
                    DisplayOrder = 3,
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
                // Sums ScannedTestCount over the same active lots.
                DataElement e = new DataElement
                {
                    Label = InventoryLabelConstants.Consumed,
                    Value = _record.CartridgeLots.Where(c=>(c.Active??false)).Sum(c => c.ScannedTestCount).ToString(),
                    DisplayOrder = 4,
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
                // Sums UnscannedTestCount over the same active lots.
                DataElement e = new DataElement
                {
                    Label = InventoryLabelConstants.Disposed,
                    Value = _record.CartridgeLots.Where(c=>(c.Active??false)).Sum(c => c.UnscannedTestCount).ToString(),
                    DisplayOrder = 5,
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
                // Calls getRemainingQuantity again on each read, walking every lot of the type.
                DataElement e = new DataElement
                {                    
                    Label = InventoryLabelConstants.Remaining,                    
                    Value = this.getRemainingQuantity().ToString(),
                    DisplayOrder = 6,
                    GroupNum = 1,
                    Category = "InventoryQuantity",
                    CategoryDisplayOrder = 2,
                    CategoryLabel =LabelMgr.GetRuntimeLabel("InventoryQuantity")
                };
                return e;
            }
            set { }
        }       
    }
}
