/*
 * Handles a proficiency result like a QC result: the common fields are copied, SampleID comes from
 * the result, and the inherited QC step saves and returns the record.
 */
using System.Collections.Concurrent;
using Cytebex.POC.DM.MeterCOM.Common;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.PatientTestResultsManagement;

namespace DM.MeterCOMConnectivity
{
	public class ProficiencyRersultTranslator : QCResultTranslator
	{
		public override TestRecordDO Translate(ResultDTO dto)
		{
			TestRecordDO outTestRecordDO = _TranslateCommonAttr(dto);

			outTestRecordDO.SampleID = dto.SampleId;//set it to be the same as the ProficiencyID

			return _SaveQCRecord(outTestRecordDO);
		}
	}
}
