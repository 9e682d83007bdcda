using System.Collections.Generic;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.OperatorManagement
{
    /// <summary>
    /// Helpers shared by the managers of one kind of data object.
    /// </summary>
    public class BaseMgr<T> where T : BaseDO
    {
        /// <summary>
        /// The location keys of the given location ID strings; empty entries are skipped.
        /// </summary>
        public List<long> ConvertLocIDStrToLongList(List<string> locIDs)
        {
            List<long> keys = new List<long>();
            foreach (string id in locIDs)
            {
                if (!string.IsNullOrEmpty(id))
                {
                    keys.Add(long.Parse(id));
                }
            }
            return keys;
        }
    }
}
