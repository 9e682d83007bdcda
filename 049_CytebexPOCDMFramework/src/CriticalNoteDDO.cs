/*
 * Holds a notification entry tied to a test record by TestRecordPKID, as plain settable properties
 * on BaseDO.
 */
namespace Cytebex.POC.DM.Framework
{
	using System;
	using Cytebex.POC.Framework;

	public class CriticalNoteDDO : BaseDO
	{
        public long TestRecordPKID { get; set; }
        public string AnalyteName { get; set; }
        public string PatientFullName { get; set; }
        public string NotifiedCareGiver { get; set; }
        public bool ReadBack { get; set; }
        /// <summary>
        /// NotifiedDTTM is a non-nullable DateTime, so an unset value reads as default(DateTime),
        /// not null.
        /// </summary>
        public DateTime NotifiedDTTM { get; set; }
        public string Comment { get; set; }
        public string NotifedDTTUserAction { get; set; }	
	}
}
