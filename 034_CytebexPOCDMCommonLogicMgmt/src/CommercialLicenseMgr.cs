using System.Management;
using System.Security;
using System.Security.Principal;
using Cytebex.POC.Framework;
using Cytebex.POC.Common;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Shared.CryptMgnt;


namespace Cytebex.POC.DM.CommonLogicMgmt
{
    /// <summary>
    /// This is a data structure for commercial license file info. Do it in that way to make the format consistent
    /// </summary>
    public class CommercialLicenseFileInfo
    {   
        public string HostID { get; set; }
        public string SerialNum { get; set; }
        public string ExpirationDate { get; set; }
        public string LicKey { get; set; }
        public string DateCode { get; set; }
    }


    /// <summary>
    /// this is a internal helper data structure for the trial license info. Do it in that way to make the format consistent
    /// </summary>
    public class TrialLicenseInfo
    {
        public bool TrialLicenseStarted { get; set; }
        public string TrialStartDate { get; set; }
        public string TrialDateCode { get; set; }
    }
}
