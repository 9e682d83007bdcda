/*
 * Looks up a named system configuration value through a DataAccessor, matching names without
 * regard to case and taking the first match. Any exception is logged and turned into an empty
 * string, so callers get the same empty result for a missing setting as for a failed lookup.
 */
using System;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.LogManagement;

namespace Cytebex.POC.DM.ServicesMgr
{
    public class DBUtility
    {
        /// <summary>
        /// Get system configuration value
        /// </summary>
        public static String GetSysConfigValue(String name)
        {
            DataAccessor dbAccessor = null;
            
            try
            {
                dbAccessor = DataAccessor.GetInstance();
                // Compare with ignoreCase true lets "Timeout" match "TIMEOUT"; FirstOrDefault
                // yields null when no row matches.
                SysConfigValueDO sysConfigValueDO = (from s in dbAccessor.LoadQuery<SysConfigValueDO>()
                                                     where (String.Compare(s.Name, name, true) == 0)
                                                     select s).FirstOrDefault();
                return (sysConfigValueDO == null ? String.Empty : sysConfigValueDO.Value);
            }
            catch (Exception ex)
            {
                LogMgr.Instance.LogError(ex);
                return (String.Empty);
            }
            finally
            {
                // The null check covers GetInstance throwing before dbAccessor is assigned.
                if (dbAccessor != null)
                {
                    dbAccessor.Dispose();
                }
            }
        }
    }
}
