/*
 * Translates a control QC result into a test record and stores it as a QC record. Translate maps
 * the common attributes and sets the control level. It fills the cartridge lot limit pair that
 * matches that level and builds the QC file definition from a cleaned control lot. It then copies
 * the limits onto the first test item's reference range and saves. The range flag override marks
 * the record passed or failed and attaches a flag for any qualification other than normal, and
 * subclasses reuse _SaveQCRecord after building their own record.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Cytebex.POC.DM.MeterCOM.Common;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.QCTestResultsManagement;

namespace DM.MeterCOMConnectivity
{
    public class QCResultTranslator : CommonResultTranslator
    {
        public override TestRecordDO Translate(ResultDTO dto)
        {
            // common attributes
            TestRecordDO record = _TranslateCommonAttr(dto);

            // Particular set 
 
            // Qc Level
            string qcLevelStr = dto.ControlLevel.ToString();
            record.QCLevel = qcLevelStr;

            // A lot already set by the common mapping is kept, and only a newly created one takes
            // the reagent lot ID.
            if (record.CartridgeLot == null)
            {
                // Cartridge Lot
                record.CartridgeLot = new CartridgeLotDO();
                record.CartridgeLot.LotNum = dto.ReagentLotID;
            }


            // Only levels "L", "N" and "H" store limits; any other level leaves all limit fields
            // unchanged.
            switch (qcLevelStr)
            {
                case "L":
                    record.CartridgeLot.LowStartLimit = dto.LowerLimit;
                    record.CartridgeLot.LowEndLimit = dto.UpperLimit;
                    break;
                case "N":
                    record.CartridgeLot.NormalStartLimit = dto.LowerLimit;
                    record.CartridgeLot.NormalEndLimit = dto.UpperLimit;
                    break;
                case "H":
                    record.CartridgeLot.HighStartLimit = dto.LowerLimit;
                    record.CartridgeLot.HighEndLimit = dto.UpperLimit;
                    break;
            }




            string qcLot = dto.ControlLot;
            // ControlLot must not be null here. When it contains "!", the last two characters are
            // dropped wherever the "!" is, so "1234!A" becomes "1234".
            if (dto.ControlLot.Contains("!"))
            {
                qcLot = dto.ControlLot.Substring(0, dto.ControlLot.Length - 2);
            }
            // QCFileDefRef
            record.QCFileDef = new QCFileDefDO()
            {
                QCLevel = dto.ControlLevel.ToString(),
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
                Description = qcLevelStr

            };



            // To translate the first test item

            TestItemDO testItem = record.TestItems.FirstOrDefault();

            // Reference High and Low

            string referenceLow = string.Empty;
            string referenceHigh = string.Empty;

            // Missing limits leave the reference bounds as empty strings rather than null.
            if (dto.LowerLimit != null)
            {
                referenceLow = dto.LowerLimit.ToString();
            }

            if (dto.UpperLimit != null)
            {
                referenceHigh = dto.UpperLimit.ToString();
            }

            // Only the first test item gets the reference range; a record with no items is saved
            // without one.
            if (testItem != null)
            {
                testItem.RefLow = referenceLow;
                testItem.RefHigh = referenceHigh;
            }


            // Save
            return _SaveQCRecord(record);
        }

        protected override void _ProcessTestTypeRangeFlags(ResultDTO dto, TestRecordDO record)
        {
            // First throws if the record has no test items.
            TestItemDO testItem = record.TestItems.First();

            // A qualification of 0 is treated as normal and written back to the DTO as 'N'.
            if (dto.RangeQualification == 0)
            {
                dto.RangeQualification = 'N';
            }
            switch (dto.RangeQualification)
            {
                case 'N':
                    record.Status = TestRecordConstants.Passed_Status;
                    break;
                default:
                    TestItemFlagDO testItemFlag = new TestItemFlagDO()
                    {
                        TestItem = testItem,
                        Flag = new FlagDO()
                        {
                            Name = MeterCOMConstants.FlagMap[dto.RangeQualification]
                        }
                    };
                    // The flag list is replaced, so any flags already on the item are dropped and
                    // the item keeps just this one.
                    testItem.TestItemFlags = new List<TestItemFlagDO>();
                    testItem.TestItemFlags.Add(testItemFlag);
                    record.Status = TestRecordConstants.Failed_Status;
                    break;
            }

        }


        /// <summary>
        /// Returns the record on success; a failure is written to the console and thrown on to the
        /// caller, as the patient translator's save failure is.
        /// </summary>
        protected TestRecordDO _SaveQCRecord(TestRecordDO record)
        {

            try
            {
                // Save
                IQCTestRecordMgr patientTestMgr = new QCTestRecordMgr();
                // The QC record reuses the record's own QCFileDef, so Translate must set it before
                // calling this.
                QCRecordDO qcRecord = new QCRecordDO()
                {
                    TestRecord = record,
                    QCFileDef = record.QCFileDef
                };
                patientTestMgr.Add(qcRecord);

                return record;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                throw;
            }
        }
    }
}
