/*
 * Translates a linearity QC result into a test record and saves it. It reuses the QC translator's
 * common attribute mapping and save step, but takes its level and lot from the linearity fields.
 * Unlike the control translator, it sets no cartridge limits or reference ranges.
 */
using Cytebex.POC.DM.MeterCOM.Common;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.QCTestResultsManagement;
namespace DM.MeterCOMConnectivity
{
    public class LinearityResultTranlator : QCResultTranslator
    {
        public override TestRecordDO Translate(ResultDTO dto)
        {
            // common attributes
            TestRecordDO record = _TranslateCommonAttr(dto);

            // Particular set 
 
            // Qc Level
            string qcLevelStr;
            // When the level text is empty, the level is recorded as "n/a" on the record, the QC
            // file definition and the level reference alike.
            if (!string.IsNullOrEmpty(dto.LinearityLevel.ToString()))
            {
                qcLevelStr = dto.LinearityLevel.ToString();
            }
            else
            {
                qcLevelStr = "n/a";
            }
            record.QCLevel = qcLevelStr;

            string qcLot = dto.LinearityLot;
            // QCFileDefRef
            record.QCFileDef = new QCFileDefDO()
            {
                QCLevel = qcLevelStr,
                LotNum = qcLot,              
                Name = qcLot,
                TestType = new TestTypeDO()
                {
                    Name = MeterCOMConstants.ConvertTestType(dto.TestType)
                }
            };

            record.QCFileDef.QCLevelRef = new QCLevelDO()
            {
                Code = qcLevelStr,
                Name = qcLevelStr,
                Description=qcLevelStr

            };


            // Save
            return _SaveQCRecord(record);
        }


    }
}
