/*
 * Builds the read-only detail view for one cartridge type as a flat array of DataElement rows in
 * three groups: inventory quantities, initial QC criteria and periodic QC criteria.
 * GetDataElements fills a reused list in a fixed order, and each property getter builds a fresh
 * element from the cartridge type record. Most group 2 and 3 getters, like LiquidFluids, take
 * their DisplayOrder from the StartOrder counter and then advance it, so the counter is reset to 1
 * before each group. Quantities are summed over the record's active lots. The warning level and QC
 * setups are queried through a DataAccessor on each read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.InventoryUIService
{
    public class CartridgeTypeDetailView : CommonInventoryDetailView
    {
        /// <summary>
        /// The cartridge type whose lots and QC settings every row reads. It is set once by the
        /// constructor.
        /// </summary>
        CartridgeTypeDO _record;

        /// <summary>
        /// The element list is created here; GetDataElements clears it first, so a second call on
        /// one instance gives one set of rows.
        /// </summary>
        public CartridgeTypeDetailView(CartridgeTypeDO ddo)
        {
            els = new List<DataElement>();
            _record = ddo;
        }


        public override int GetGroupCount()
        {
            return 3;
        }

        /// <summary>
        /// Sums the remaining tests over active lots that are not "REJ". Each lot contributes
        /// purchase volume minus unscanned minus scanned counts, clamped at zero. For example, 100
        /// - 10 - 30 gives 60, while 100 - 10 - 120 gives 0 rather than -20. An enabled lot with an
        /// expiration date before now contributes nothing.
        /// </summary>
        public int getRemainingQuantity()
        {

            int totalpurchase = 0;
            int totalRemaining = 0;
            int consumed = 0;
            // Only lots whose Active equals true are counted.
            List<CartridgeLotDO> cartridgelots = _record.CartridgeLots.Where(c => c.Active == true).ToList();
            for (int i = 0; i < cartridgelots.Count; i++)
            {
                // Rejected lots are skipped entirely and add nothing to the total.
                if (cartridgelots[i].RCMStatus != "REJ")
                {
                    consumed += Convert.ToInt32(cartridgelots[i].ScannedTestCount);
                    totalpurchase += Convert.ToInt32(cartridgelots[i].PurchaseVolume);
                    int remain = Convert.ToInt32(cartridgelots[i].PurchaseVolume) - Convert.ToInt32(cartridgelots[i].UnscannedTestCount) - Convert.ToInt32(cartridgelots[i].ScannedTestCount);
                    // The expiry check only covers lots that are enabled and have a date. Disabled
                    // lots and lots without a date fall through to the addition below whatever
                    // their age.
                    if (cartridgelots[i].Enabled == true && cartridgelots[i].ExpirationDate != null)
                    {
                        DateTime Lotexp = cartridgelots[i].ExpirationDate.Value.DateTime;
                        DateTime Currentexp = DateTime.Now;
                        // Compares against the local current time; a negative result means the lot
                        // expired before now.
                        int flag = DateTime.Compare(Lotexp, Currentexp);

                        if (flag < 0)
                        {

                            continue;
                        }
                        else
                        {

                            totalRemaining += remain < 0 ? 0 : remain;
                            continue;
                        }
                    }
                    totalRemaining += remain < 0 ? 0 : remain;

                }
            }
            return totalRemaining;

        }


        /// <summary>
        /// Queries the QC setups for this cartridge type in the given phase. It adds one row per
        /// setup, labelled with the localized control type and a replicate-count value. Rows are
        /// numbered from the current StartOrder, so the caller must reset the counter first.
        /// </summary>
        public void LiquidFluids(string phase, int GroupNum, string CategoryLabel)
        {
            using (DataAccessor context = new DataAccessor())
            {
                var rcmsetup = context.LoadQuery<RCMQCSetupDO>().Where(x => x.CartridgeType.ID == _record.ID && x.RCMPhase == phase);
                List<RCMQCSetupDO> resultlts = rcmsetup.ToList().Distinct().ToList();
                if (resultlts != null)
                {
                    foreach (RCMQCSetupDO results in resultlts)
                    {
                        // A setup without a replica count is shown as one replicate.
                        string value = (results.ReplicaCount == null) ? "1" : results.ReplicaCount.ToString();
                        DataElement Fluid = new DataElement();
                        Fluid.Label = LabelMgr.GetRuntimeLabel(results.ControlType.RSKey);
                        Fluid.Value = LabelMgr.GetParameterizedLabel("Replicate_1", value);
                        // Takes the current counter value; the increment below gives the next
                        // fluid or criteria row the following number.
                        Fluid.DisplayOrder = StartOrder; ;
                        Fluid.GroupNum = GroupNum;
                        Fluid.CategoryLabel = LabelMgr.GetRuntimeLabel(CategoryLabel);
                        StartOrder++;
                        els.Add(Fluid);
                    }
                }
            }
        }

        /// <summary>
        /// Created once in the constructor and cleared at the start of every GetDataElements call.
        /// </summary>
        List<DataElement> els;
        /// <summary>
        /// Running DisplayOrder within the current QC group. Reading most group 2 and 3 properties
        /// advances it, so reading them outside GetDataElements shifts the numbering.
        /// </summary>
        int StartOrder;
        /// <summary>
        /// The call order here decides the order of rows within each group, because the QC rows
        /// draw consecutive numbers from StartOrder.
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
            // Initial QC rows number from 1. For example, two fluid setups take 1 and 2, then the
            // credit window takes 3, temperature monitoring 4 and the after-pass action 5.
            StartOrder = 1;
            // A null setup-active flag counts as false, so that group shows its "not configured"
            // row.
            bool isInitial = (bool)(_record.RCMInitialCriteriaSetupActive != null ? _record.RCMInitialCriteriaSetupActive : false);
            bool isPerodic = (bool)(_record.RCMPeriodicCriteriaSetupActive != null ? _record.RCMPeriodicCriteriaSetupActive : false);

            if (isInitial)
            {
                LiquidFluids("Initial", 2, "InitialQCCriteria");
                els.Add(QCCreditWindow);
                els.Add(RequireTemperatureMonitorPass);
                els.Add(AfterCompleteInitialRequirement);
            }
            else
            {
                // This row has a fixed DisplayOrder of 1 and does not touch the counter.
                els.Add(IntialNotConfigured);
            }
            // Periodic numbering restarts at 1, whatever number of rows the initial group used.
            StartOrder = 1;
            if (isPerodic)
            {
                LiquidFluids("Periodic", 3, "PeriodicQCCriteria");
                els.Add(QCWarning);
                els.Add(QCFrequency);
                els.Add(TestingDueTime);
                els.Add(GracePeriod);
            }
            else
            {
                // This row takes DisplayOrder from StartOrder, which is 1 at this point.
                els.Add(PeriodicNotConfigured);
            }
            return els.ToArray();
        }

        public DataElement ReagentType
        {
            get
            {
                // The name is passed through LabelMgr only when LocalizeName is true; otherwise
                // the raw name is shown.
                return new DataElement() { Label = InventoryLabelConstants.CartridgeType, Value = (_record.LocalizeName != null && (bool)_record.LocalizeName) ? LabelMgr.GetRuntimeLabel(_record.Name) : _record.Name, DisplayOrder = 1, GroupNum = 1 };
            }
            // Assignments are discarded here and in the other properties; every read rebuilds the
            // row from the record.
            set { }
        }

        public DataElement InventoryWarningLevel
        {
            get
            {
                string result = string.Empty;
                using (DataAccessor context = new DataAccessor())
                {
                    // Finds inventory admin settings whose MaterialType equals the cartridge type
                    // name and uses the first match. If none is found, the value stays empty.
                    var invAdmin = context.LoadQuery<InventoryAdminDO>().Where(c => c.MaterialType == _record.Name).FirstOrDefault();
                    if (invAdmin != null)
                    {
                        result = invAdmin.WarningLevel.ToString();
                    }
                }
                return new DataElement() { Label = InventoryLabelConstants.InventoryWarningLevel, Value = result, DisplayOrder = 2, GroupNum = 1 };
            }
            set { }
        }
        public DataElement Received
        {
            get
            {
                // Sums PurchaseVolume over active lots, rejected ones included, whereas Remaining
                // excludes them.
                return new DataElement() { Label = InventoryLabelConstants.Received, Value = _record.CartridgeLots.Where(c => c.Active == true).Sum(c => c.PurchaseVolume).ToString(), DisplayOrder = 3, GroupNum = 1, Category = "InventoryQuantity", CategoryDisplayOrder = 2, CategoryLabel = LabelMgr.GetRuntimeLabel("InventoryQuantity") };
            }
            set { }
        }

        public DataElement Consumed
        {
            get
            {
                // Consumed is the sum of ScannedTestCount over active lots.
                return new DataElement() { Label = InventoryLabelConstants.Consumed, Value = _record.CartridgeLots.Where(c => c.Active == true).Sum(c => c.ScannedTestCount).ToString(), DisplayOrder = 4, GroupNum = 1, Category = "InventoryQuantity", CategoryDisplayOrder = 2, CategoryLabel = LabelMgr.GetRuntimeLabel("InventoryQuantity") };
            }
            set { }
        }

        public DataElement Disposed
        {
            get
            {
                // Disposed is the sum of UnscannedTestCount over active lots.
                return new DataElement() { Label = InventoryLabelConstants.Disposed, Value = _record.CartridgeLots.Where(c => c.Active == true).Sum(c => c.UnscannedTestCount).ToString(), DisplayOrder = 5, GroupNum = 1, Category = "InventoryQuantity", CategoryDisplayOrder = 2, CategoryLabel = LabelMgr.GetRuntimeLabel("InventoryQuantity") };
            }
            set { }
        }

        public DataElement Remaining
        {
            get
            {
                // Recomputed through getRemainingQuantity on every read, so the result depends on
                // the current time.
                return new DataElement() { Label = InventoryLabelConstants.Remaining, Value = getRemainingQuantity().ToString(), DisplayOrder = 6, GroupNum = 1, Category = "InventoryQuantity", CategoryDisplayOrder = 2, CategoryLabel = LabelMgr.GetRuntimeLabel("InventoryQuantity") };
            }
            set { }
        }

        public DataElement IntialNotConfigured
        {
            get
            {
                return new DataElement() { Label = string.Empty, Value = InventoryLabelConstants.NotConfigured, DisplayOrder = 1, GroupNum = 2, Category = "InitialQCCriteria", CategoryDisplayOrder = 3, CategoryLabel = LabelMgr.GetRuntimeLabel("InitialQCCriteria") };
            }
            set { }
        }


        public DataElement QCCreditWindow
        {
            get
            {
                string val = string.Empty;
                if (_record.InitialQCTimeWindow != null)
                {
                    // The day count is inserted into the "Configure_days_1" label; a null window
                    // leaves the value empty.
                    val = LabelMgr.GetParameterizedLabel("Configure_days_1", _record.InitialQCTimeWindow.ToString());
                }
                return new DataElement() { Label = InventoryLabelConstants.QCCreditWindow, Value = val, DisplayOrder = StartOrder++, GroupNum = 2, Category = "InitialQCCriteria", CategoryDisplayOrder = 3, CategoryLabel = LabelMgr.GetRuntimeLabel("InitialQCCriteria") };
            }
            set { }
        }

        public DataElement RequireTemperatureMonitorPass
        {
            get
            {
                // A null temperature-monitor setting is shown as No.
                bool val = (_record.TemperatureMonitorRequired != null) ? (bool)_record.TemperatureMonitorRequired : false;
                return new DataElement() { Label = InventoryLabelConstants.RequireTemperatureMonitorPass, Value = val ? InventoryLabelConstants.Yes : InventoryLabelConstants.No, DisplayOrder = StartOrder++, GroupNum = 2, Category = "InitialQCCriteria", CategoryDisplayOrder = 3, CategoryLabel = LabelMgr.GetRuntimeLabel("InitialQCCriteria") };
            }
            set { }
        }

        public DataElement AfterCompleteInitialRequirement
        {
            get
            {
                // The stored after-pass action is treated as a label key and localized.
                string val = LabelMgr.GetRuntimeLabel(_record.AfterInitialPassAction);

                return new DataElement() { Label = InventoryLabelConstants.AfterCompleteInitialRequirement, Value = val, DisplayOrder = StartOrder++, GroupNum = 2, Category = "InitialQCCriteria", CategoryDisplayOrder = 3, CategoryLabel = LabelMgr.GetRuntimeLabel("InitialQCCriteria") };
            }
            set { }
        }

        public DataElement QCWarning
        {
            get
            {
                string val = string.Empty;
                if (_record.QCDueWarning != null)
                {
                    val = LabelMgr.GetParameterizedLabel("Configure_days_1", _record.QCDueWarning.ToString());
                }
                return new DataElement() { Label = InventoryLabelConstants.QCWarning, Value = val, DisplayOrder = StartOrder++, GroupNum = 3, Category = "PeriodicQCCriteria", CategoryDisplayOrder = 4, CategoryLabel = LabelMgr.GetRuntimeLabel("PeriodicQCCriteria") };
            }
            set { }
        }

        public DataElement PeriodicNotConfigured
        {
            get
            {
                return new DataElement() { Label = string.Empty, Value = InventoryLabelConstants.NotConfigured, DisplayOrder = StartOrder++, GroupNum = 3, Category = "PeriodicQCCriteria", CategoryDisplayOrder = 4, CategoryLabel = LabelMgr.GetRuntimeLabel("PeriodicQCCriteria") };
            }
            set { }
        }


        public DataElement QCFrequency
        {
            get
            {
                string val = string.Empty;
                if (!string.IsNullOrEmpty(_record.RCMSchedule))
                {
                    // The schedule string is formatted by InventoryMgr only when it is non-empty;
                    // otherwise the value stays empty.
                    val = InventoryManagement.InventoryMgr.getQCfrequency(_record.RCMSchedule);
                }
                return new DataElement() { Label = InventoryLabelConstants.QCFrequency, Value = val, DisplayOrder = StartOrder++, GroupNum = 3, Category = "PeriodicQCCriteria", CategoryDisplayOrder = 4, CategoryLabel = LabelMgr.GetRuntimeLabel("PeriodicQCCriteria") };
            }
            set { }
        }


        public DataElement TestingDueTime
        {
            get
            {
                string val = string.Empty;
                if (_record.TestingDueTime != null)
                {
                    // The due time is formatted by InventoryMgr.Convert2Time; when it is null, the
                    // value stays empty.
                    val = InventoryManagement.InventoryMgr.Convert2Time(_record.TestingDueTime);
                }
                return new DataElement() { Label = InventoryLabelConstants.TestingDueTime, Value = val, DisplayOrder = StartOrder++, GroupNum = 3, Category = "PeriodicQCCriteria", CategoryDisplayOrder = 4, CategoryLabel = LabelMgr.GetRuntimeLabel("PeriodicQCCriteria") };
            }
            set { }
        }

        public DataElement GracePeriod
        {
            get
            {
                string val = string.Empty;
                if (_record.GracePeriodHours != null)
                {
                    // The hour count is inserted into the "Configure_hours_1" label; a null grace
                    // period leaves the value empty.
                    val = LabelMgr.GetParameterizedLabel("Configure_hours_1", _record.GracePeriodHours.ToString());
                }
                return new DataElement() { Label = InventoryLabelConstants.GracePeriod, Value = val, DisplayOrder = StartOrder++, GroupNum = 3, Category = "PeriodicQCCriteria", CategoryDisplayOrder = 4, CategoryLabel = LabelMgr.GetRuntimeLabel("PeriodicQCCriteria") };
            }
            set { }
        }

    }
}
