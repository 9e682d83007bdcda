namespace Cytebex.POC.DM.Framework 
{
	/// <summary>
	/// This class represent the NCometReagentQCRecord which is subset of test record (special for failed statistics data) for statitics failed qcc count.
	/// May.30th, 2012
	/// </summary>
    public class ReagentUsage4QCCCountDDO:FailedTestRecordDDO
    {
        ///<summary>
        ///
        /// Count for total result.
        ///</summary>
        public long TotalCounts { get; set; }
	}
}
