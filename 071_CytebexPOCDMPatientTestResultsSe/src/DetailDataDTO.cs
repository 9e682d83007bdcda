/*
 * Carries what LoadDetailsHandler.LoadDetail builds: the selected record followed by up to two of
 * its history records in HistoryList, the device-model tab list, and view configurations.
 * STATNotesViewDTO and ExtraDataViewDTO are set only for i-STAT500 records.
 */
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.PatientTestResultsServerUIService
{
	public class DetailDataDTO
	{
		public List<PatientTestDetailDTO> HistoryList
		{
			get;
			set;
		}

		public List<PatientTestDetailDTO> RepeatList
		{
			get;
			set;
		}

		public DetailTabsByDeviceModelDTO DetailTabsList
		{
			get;
			set;
		}

		public DetailViewDTO DetailViewDTO
		{
			get;
			set;
		}

		public DetailViewDTO STATNotesViewDTO
		{
			get;
			set;
		}

		public DetailViewDTO ExtraDataViewDTO
		{
			get;
			set;
		}

		public string TestType
		{
			get;
			set;
		}
	}
}
