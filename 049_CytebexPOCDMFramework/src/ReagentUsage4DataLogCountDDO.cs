namespace Cytebex.POC.DM.Framework 
{
	/// <summary>
	/// This class represent the NCometReagentUsageRecord provide the total counts for Data Log record statistics.
	/// October 14th, 2012
	/// </summary>
	public class ReagentUsage4DataLogCountDDO : DataLogTestRecordDDO
	{
        /// <summary>
        /// Indicates how many counts.
        /// </summary>
        public long TotalCounts { get; set; }
	}
}
