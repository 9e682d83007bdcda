/*
 * Translates a patient test result into a test record and adds the patient's name, ID, gender and
 * birth date to the common fields. It then runs device range processing on the record and saves it
 * through the patient test record manager before returning it.
 */
using System.Collections.Concurrent;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.MeterCOM.Common;
using Cytebex.POC.DM.PatientTestResultsManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;

namespace DM.MeterCOMConnectivity
{
	public class PatientResultTranslator : CommonResultTranslator
	{
		public override TestRecordDO Translate(ResultDTO dto)
		{
			TestRecordDO outTestRecordDO = _TranslateCommonAttr(dto);

			outTestRecordDO.PatientFN = dto.FirstName;
			outTestRecordDO.PatientLN = dto.LastName;
			outTestRecordDO.PatientID = dto.PatientID;
			outTestRecordDO.OriginalOperatorID = dto.PatientID;
			outTestRecordDO.PatientGender = dto.Gender.ToString();
			outTestRecordDO.PatientDOB = dto.DateofBirth;

			DeviceRangeProcessor drp = new DeviceRangeProcessor();
			drp.Process(outTestRecordDO, dto);

			IPatientTestRecordMgr testSaver = new PatientTestRecordMgr();
			testSaver.Add(outTestRecordDO);

			return outTestRecordDO;
		}
	}
}
