/*
 * Static data lookups for the cartridge lot and compliance reports, called by RCMQCStatusDSHandler
 * and RCMComplianceDSHandler. Neither method reads its filters; each returns null, which the
 * handlers pass on.
 */
using System.Collections.Generic;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.CommonLogicMgmt;

namespace Cytebex.POC.DM.WebReports
{
    public class RCM
    {
        public static List<CartridgeLotDTO> GetCartridgeLot(List<FilterDO> filters)
        {
            return null;
        }

        public static List<RCMComplianceDTO> GetRCMCompliance(List<FilterDO> filters)
        {
            return null;
        }

      
    }
}
