/*
 * Holds a channel's outcome and unit for the test record given by TestRecordPKID, along with three
 * paired value and outcome strings, L1 to L3, all as plain strings.
 */
namespace Cytebex.POC.DM.Framework
{
	using System.ServiceModel;
	using Cytebex.POC.Framework;

	public class InternalSim4DFDDO : BaseDO
	{
		public long TestRecordPKID { get; set; }
		
		public string channel { get; set; }
		
		public string Config { get; set; }
		
		public string chanOutcome { get; set; }
		
		public string ChanUnit { get; set; }
		
		public string L1 { get; set; }
		
		public string L1Outcome { get; set; }
		
		public string L2 { get; set; }
		
		public string L2Outcome { get; set; }
		
		public string L3 { get; set; }
		
		public string L3Outcome { get; set; }
		
		public string Analyte { get; set; }

	}
}
