using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.InventoryUIService
{
    /// <summary>
    /// The tabs of the inventory detail panel for a lookup type: "CartridgeType", "CartridgeLot",
    /// or "CartridgeLotQCEnabled" (a lot whose QC is tracked also shows its QC tracking tab).
    /// The details tab opens first.
    /// </summary>
    public class InventoryDetailTabConfig
    {
        public static List<InventoryDetailTabDTO> LookupTypeLotQC(string lookupType)
        {
            var tabs = new List<InventoryDetailTabDTO>();
            if (lookupType == "CartridgeType")
                tabs.Add(_Tab("CartridgeTypeDetails", InventoryLabelConstants.CartridgeTypeDetailsTab_Label, true));
            else
                tabs.Add(_Tab("CartridgeLotDetails", InventoryLabelConstants.LotNo, true));
            if (lookupType == "CartridgeLotQCEnabled")
                tabs.Add(_Tab("LotQCTrackingStatus", InventoryLabelConstants.LotQCTrackingStatus, false));
            tabs.Add(_Tab("AuditTrail", InventoryLabelConstants.AuditTrailTab_Label, false));
            for (int i = 0; i < tabs.Count; i++)
                tabs[i].Order = i + 1;
            return tabs;
        }

        private static InventoryDetailTabDTO _Tab(string id, string label, bool isDefault)
        {
            return new InventoryDetailTabDTO { TabID = id, Label = label, IsDefault = isDefault };
        }
    }
}
