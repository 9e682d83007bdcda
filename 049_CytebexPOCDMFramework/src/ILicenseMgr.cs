using System.ServiceModel;
using Cytebex.POC.Framework;
namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// Licensing check: a yes/no answer plus a warning that reports remaining days.
    /// </summary>
    public interface ILicenseMgr
    {
        ///<summary>
        /// Determine if the license file is val
        ///</summary>
        bool Licensed();
        ///<summary>
        /// Determines if the license file is still valid
        ///</summary>
        ///<returns>Number of days remaining on license</returns>
        int Warning(out int? RemainingDays);
    }
}
