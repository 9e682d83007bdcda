/*
 * Reports whether ADT is supported by asking a newly created SystemConfigMgr on each call.
 */
using Cytebex.POC.DM.SystemConfigManagement;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.PatientServerUIService
{
    class PatientUIUtility
    {
        
        public static bool IsADTSupported()
        {
            SystemConfigMgr systemConfigMgr = new SystemConfigMgr();
            return systemConfigMgr.IsADTSupported();        
        }


    }
}
