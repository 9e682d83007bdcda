namespace Cytebex.POC.DM.Framework 
{
	/// <summary>
	/// This class represent the QCCRecord that satisy the compexity requirement.
	/// 
	/// June.5th, 2012
	/// </summary>
    public class QCCReport4CountDDO : FailedTestRecordDDO
	{
	}
}
