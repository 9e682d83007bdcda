/*
 * Carries a name with an integer count as a plain property pair, with no logic or validation.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.DeviceManagement;
using System.Data.OleDb;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.FileIODataMangement;
using Cytebex.POC.DM.SystemConfigManagement;
using Cytebex.POC.DM.ReportPlugInMgr;

namespace Cytebex.POC.DM.GlobalServerUIService
{
    public class AlertCountDTO
    {
        public string Name { get; set; }
        /// <summary>
        /// Starts at 0 and is not checked for negative values.
        /// </summary>
        public int Count { get; set; }
    }
}
