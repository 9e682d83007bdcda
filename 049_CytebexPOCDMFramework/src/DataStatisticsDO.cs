/*
 * Holds two counts: the total number of items and how many of them are alerted.
 */
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    public class DataStatisticsDO
    {
        public int TotalCount { get; set; }

        public int AlertedCount { get; set; }
    }
}
