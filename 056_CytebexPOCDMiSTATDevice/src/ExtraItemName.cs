using System.Collections.Generic;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.iSTATDevice
{
    /// <summary>
    /// Names of extra items attached to test records.
    /// </summary>
    public class ExtraItemName
    {
        public static string Level
        {
            get { return "LEVEL"; }
        }

        public static string ControlLot
        {
            get { return "CONTROLLOT"; }
        }

        public static string CartridgeLot
        {
            get { return "CARTRIDGELOT"; }
        }

        public static string Software
        {
            get { return "SOFTWARE"; }
        }

        public static string Result
        {
            get { return "RESULT"; }
        }

        /// <summary>
        /// Find the value of the last extra item whose upper-cased name matches the search parameter.
        /// </summary>
        public static string Find(string searchParam, ICollection<ExtraItemDO> itemList)
        {
            string value = null;
            // The loop does not stop at the first match, so if names repeat the last one wins. An
            // empty list gives null.
            foreach (ExtraItemDO item in itemList)
            {
                // Only the stored name is upper-cased, so searchParam must already be upper case,
                // as the constants above are. A null item name throws here.
                if (item.Name.ToUpper() == searchParam)
                {
                    value = item.Value;
                }
            }
            return value;
        }
    }
}
