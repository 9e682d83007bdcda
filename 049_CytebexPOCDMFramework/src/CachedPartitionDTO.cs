using System;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// The containor to hold Partition key information.
    /// </summary>
    public class CachedPartitionDTO : CachedItemDTO
    {
        /// <summary>
        /// Start record DTT of this partition.
        /// </summary>
        public DateTime DtStart{ get; set; }

        /// <summary>
        ///  End record DTT of this partition.
        /// </summary>
        public DateTime DtEnd { get; set; }

        /// <summary>
        /// Schema
        /// </summary>
        public string Schema { get; set; }

        /// <summary>
        /// No Key is assigned here. The period from dtStart to dtEnd is stored as given, with no
        /// check that the start comes before the end.
        /// </summary>
        public CachedPartitionDTO(long id, string schema, DateTime dtStart, DateTime dtEnd)
        {
            this.ID = id.ToString();
            this.DtStart = dtStart;
            this.DtEnd = dtEnd;
            this.Schema = schema;
        }
    }

}
