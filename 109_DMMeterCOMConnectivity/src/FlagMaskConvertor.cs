/*
 * Decodes two integer flag bitmaps from a meter result into the boolean and text flags of a test
 * record. Convert first calls _ProcessBitMap, which tests each single-bit mask against the common
 * bitmap. For a known test type it also tests the type-specific masks against the second bitmap,
 * storing each outcome in the mask's bitValue. _ResetFlagStringValue then turns the sample-type
 * bit into text. Convert copies each mask it finds onto the record. The mask objects are instance
 * fields reused on every call, so each call overwrites the values left by the previous one.
 */
using Cytebex.POC.DM.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;

using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;

namespace DM.MeterCOMConnectivity
{
    public class FlagMaskConvertor
    {


        /// <summary>
        /// These common masks are tested against commonFlag. Each MaskCode is a single bit, so a
        /// mask reads true exactly when that bit is set.
        /// </summary>
        protected FlagMaskData OperatorIDScanned = new DM.MeterCOMConnectivity.FlagMaskData()
        {
            PropName = FlagMaskConvertor.OprIDScannedStri,
            MaskCode = 0x01
        };
        protected FlagMaskData StripLotScanned = new DM.MeterCOMConnectivity.FlagMaskData()
        {
            PropName = FlagMaskConvertor.StripLotScannedStr,
            MaskCode = 0x02
        };
        protected FlagMaskData OperatorIDValidated = new DM.MeterCOMConnectivity.FlagMaskData()
        {
            PropName = FlagMaskConvertor.OprIDValidatedStr,
            MaskCode = 0x08
        };
        protected FlagMaskData StripLotValidated = new DM.MeterCOMConnectivity.FlagMaskData()
        {
            PropName = FlagMaskConvertor.StripLotValidatedStr,
            MaskCode = 0x10
        };
        protected FlagMaskData MeterTempInRange = new DM.MeterCOMConnectivity.FlagMaskData()
        {
            PropName = FlagMaskConvertor.MeterTempInRangeStr,
            MaskCode = 0x40
        };
        protected FlagMaskData StripTempInRange = new DM.MeterCOMConnectivity.FlagMaskData()
        {
            PropName = FlagMaskConvertor.StripTempInRangeStr,
            MaskCode = 0x80
        };

        ////PATIENT TEST
        protected FlagMaskData PatientIDScanned = new DM.MeterCOMConnectivity.FlagMaskData()
        {
            PropName= FlagMaskConvertor.PatientIDScannedStr,
            IsSubjectID = true,
            MaskCode = 0x01
        };
        /// <summary>
        /// Patient masks are tested against testTypeFlag, so bit 0x10 here is independent of
        /// StripLotValidated's 0x10 in the common bitmap. PatientIDScanned is the patient's subject
        /// mask, flagged IsSubjectID.
        /// </summary>
        protected FlagMaskData PatientIDValidated = new DM.MeterCOMConnectivity.FlagMaskData()
        {
            PropName = FlagMaskConvertor.PatientIDValidatedStr,
            MaskCode = 0x10
        };        
        ////CONTOL_TEST
        protected FlagMaskData ControlLotScanned = new DM.MeterCOMConnectivity.FlagMaskData()
        {
            TestTypeName = "CONTROL",
            PropName = FlagMaskConvertor.ControlLotScannedStr,
            IsSubjectID = true,
            MaskCode = 0x10
        };
        /// <summary>
        /// Each non-patient test type has one subject mask flagged IsSubjectID, which Convert reads
        /// into TestSubjectIDScanned. Control uses bit 0x10, while proficiency and linearity use
        /// 0x01.
        /// </summary>
        protected FlagMaskData ProfiencySampleIDScanned = new DM.MeterCOMConnectivity.FlagMaskData()
        {
            TestTypeName = "PROFICIENCY",
            PropName = FlagMaskConvertor.ProficiencySampleIDScannedStr,
            IsSubjectID = true,
            MaskCode = 0x01
        };
        protected FlagMaskData LinearityLotScanned = new DM.MeterCOMConnectivity.FlagMaskData()
        {
            TestTypeName = "LINEARITY_CONTROL",
            PropName = FlagMaskConvertor.LinearityLotScannedStr,
            IsSubjectID = true,
            MaskCode = 0x01
        };

        /// <summary>
        /// Bit 0x20 of a patient test's second bitmap gives the sample type: set means "Venous" and
        /// clear means "Arterial/Capillary", as resolved in _ResetFlagStringValue.
        /// </summary>
        protected FlagMaskData SampleType4Patient = new DM.MeterCOMConnectivity.FlagMaskData()
        {
            TestTypeName = "PATIENT",
            PropName = FlagMaskConvertor.SampleType4PatientStr,
            MaskCode = 0x20
        };

          
        /// <summary>
        /// These PropName values are the keys Convert uses to find each mask in the list returned
        /// by _ProcessBitMap.
        /// </summary>
        public const string OprIDScannedStri = "OprIDScanned";
        public const string OprIDValidatedStr = "OprIDValidated";
        public const string StripLotScannedStr = "StripLotScanned";
        public const string StripLotValidatedStr = "StripLotValidated";

        public const string PatientIDValidatedStr = "PatientIDValidated";
        public const string PatientIDScannedStr = "PatientIDScanned";

        public const string ControlLotScannedStr = "ControlLotScanned";
        public const string LinearityLotScannedStr = "LinearityLotScanned";
        public const string ProficiencySampleIDScannedStr = "ProficiencySampleIDScanned";


        public const string MeterTempInRangeStr = "MeterTempInRange";
        public const string StripTempInRangeStr = "StripTempInRange";
        public const string SampleType4PatientStr = "SampleType4Patient";
        
        //////returns as string value than Bit because there could be more than 2 values in future.
        public const string SampleType_VenousStr = "Venous";
        public const string SampleType_ArterialStr = "Arterial/Capillary";


        /// <summary>
        /// The steps must run in this order: _ProcessBitMap sets bitValue, _ResetFlagStringValue
        /// derives stringValue from it, and only then are fields copied. An unrecognised test type
        /// name gives an empty list. In that case the only changes to the record are
        /// OperatorCertified set to null and TestSubjectIDScanned set to false. record.TestType
        /// must be non-null.
        /// </summary>
        public void Convert(TestRecordDO record, int commonFlag, int testTypeFlag)
        {
            // For example, commonFlag 0x4B (binary 0100 1011) sets bits 0x01, 0x02, 0x08 and 0x40.
            // That means operator ID scanned and validated, strip lot scanned, and meter
            // temperature in range, while strip lot validated (0x10) and strip temperature (0x80)
            // read false.
            List<FlagMaskData> maskList = _ProcessBitMap(commonFlag, testTypeFlag, record.TestType.Name);
            _ResetFlagStringValue(maskList);
            FlagMaskData flagMask = maskList.Where(c => c.PropName == OprIDValidatedStr).FirstOrDefault();
            // Unlike most flags below, OperatorCertified becomes null when its mask is absent
            // instead of keeping its prior value.
            record.OperatorCertified = flagMask == null ? null : new bool?(flagMask.bitValue);
              
            /////scanned or manual
            flagMask = maskList.Where(c => c.PropName == OprIDScannedStri).FirstOrDefault();
            if (flagMask != null)
            {
                record.OperatorDataInputType = flagMask.bitValue ? TestRecordConstants.TestRecord_OperatorInputType_Scanned : TestRecordConstants.TestRecord_OperatorInputType_Manual;
            }

            flagMask = maskList.Where(c => c.PropName == StripLotScannedStr).FirstOrDefault();
            if (flagMask != null)
            {
                record.ReagentScanned = flagMask.bitValue;
            }

            
            flagMask = maskList.Where(c => c.PropName == StripLotValidatedStr).FirstOrDefault();
            if (flagMask != null)
            {
                record.ReagentValidated = flagMask.bitValue;
            }
            ////////Sample type
            flagMask = maskList.Where(c => c.PropName == SampleType4PatientStr).FirstOrDefault();
            // Only patient tests carry this mask. The same text goes into both SampleOrigin and
            // SampleID.
            if (flagMask != null)
            {
                ///we can set both
                record.SampleOrigin = record.SampleID = maskList.Where(c => c.PropName == SampleType4PatientStr).FirstOrDefault().stringValue;
            }


            flagMask = maskList.Where(c => c.PropName == MeterTempInRangeStr).FirstOrDefault();
            if (flagMask != null)
            {
                record.MeterTempInRange= flagMask.bitValue;
            }
            flagMask = maskList.Where(c => c.PropName == StripTempInRangeStr).FirstOrDefault();
            if (flagMask != null)
            {
                record.StripTempInRange= flagMask.bitValue;
            }
            // The subject mask is the first in the list flagged IsSubjectID. No common mask
            // carries that flag, so it always comes from the type-specific list. The field is
            // cleared first so that a missing mask reads false.
            flagMask = maskList.Where(c =>c.IsSubjectID).FirstOrDefault();
            record.TestSubjectIDScanned = false;
            if (flagMask != null)
            {
                record.TestSubjectIDScanned= flagMask.bitValue;
            }

            // PatientIDValidated is in the patient list only, so for other test types
            // PatientIDVerified keeps its prior value.
            flagMask = maskList.Where(c => c.PropName == PatientIDValidatedStr).FirstOrDefault();
            if (flagMask != null)
            {
                record.PatientIDVerified = new bool?(flagMask.bitValue);
            }
        }


        /// <summary>
        /// Returns the common masks followed by the type-specific masks, all with bitValue freshly
        /// set. The common masks are evaluated before the switch, so their bitValue changes even
        /// when an unrecognised test type returns the empty list. Matching on testType is exact and
        /// case-sensitive.
        /// </summary>
        protected List<FlagMaskData> _ProcessBitMap(int commonMaskValue, int testTypeUniqueFlagMask, string testType)
        {
            //Test Run Contexts: Patient (PATIENT), Control (CONTROL), Linearity (LINEARITY_CONTROL), Proficiency testing (PROFICIENCY)
            //Actual BIT set will be dependent on which test-type
            List<FlagMaskData> maskList = new List<FlagMaskData>();
            #region IterateCommonMask
            //apply the common mask first
            int result;
            bool bitResult;
            foreach (FlagMaskData mask in _CommonMaskList)
            {
                result = mask.MaskCode & commonMaskValue;
                // With one-bit masks this just tests that the bit is set. A mask of several bits
                // would need all of them set.
                bitResult = (result == mask.MaskCode) ? true : false;
                mask.bitValue = bitResult;
            }
            #endregion
            //then apply the  mask bitwise- testType/unique needed.
            List<FlagMaskData> uniqueMaskList = null;
            switch (testType)
            {
                case "PATIENT":
                    uniqueMaskList = _PatientMaskList;
                    break;
                case "CONTROL":
                    uniqueMaskList = _ControlMaskList;
                    break;
                case "LINEARITY_CONTROL":
                    uniqueMaskList = _LinearityMaskList;
                    break;
                case "PROFICIENCY":
                    uniqueMaskList = _ProfiencyMaskList;
                    break;
                default:
                    return maskList;
            }
            maskList.AddRange(_CommonMaskList);
            #region IterateTestTypeMask1
            //type specific below
            if (uniqueMaskList == null)
            {
                return maskList;
            }
            foreach (FlagMaskData mask in uniqueMaskList)
            {
                // Type-specific masks read the second bitmap, not commonMaskValue.
                result = mask.MaskCode & testTypeUniqueFlagMask;
                bitResult = (result == mask.MaskCode) ? true : false;
                mask.bitValue = bitResult;
            }    
            #endregion IterateTestTypeMask1
            maskList.AddRange(uniqueMaskList);
            
            return maskList;

          
        }

        /// <summary>
        /// Only SampleType4Patient gets a string value. Other masks keep whatever stringValue they
        /// had, and Convert never reads it.
        /// </summary>
        protected void _ResetFlagStringValue(List<FlagMaskData> flagMaskList)
        {
            foreach (FlagMaskData mask in flagMaskList)
            {
                switch (mask.PropName)
                {
                    case FlagMaskConvertor.SampleType4PatientStr:
                        mask.stringValue = mask.bitValue ?
                            FlagMaskConvertor.SampleType_VenousStr
                            : FlagMaskConvertor.SampleType_ArterialStr;
                        break;
                }
            }
        }

        /// <summary>
        /// Each getter builds a new list, but the list holds the same field instances. A bitValue
        /// written through one list is therefore seen through the field and through every other
        /// list.
        /// </summary>
        protected List<FlagMaskData> _CommonMaskList
        {
            get
            {
                List<FlagMaskData> commonMaskList = new List<FlagMaskData>()
                {
                    OperatorIDScanned,OperatorIDValidated,StripLotScanned, StripLotValidated, MeterTempInRange,StripTempInRange
                };
                return commonMaskList;
            }
        }
        protected List<FlagMaskData> _PatientMaskList
        {
            get
            {
                List<FlagMaskData> maskList = new List<FlagMaskData>()
                {
                    PatientIDScanned,PatientIDValidated,SampleType4Patient
                };
                return maskList;
            }
        }
        protected List<FlagMaskData> _ControlMaskList
        {
            get
            {
                List<FlagMaskData> maskList = new List<FlagMaskData>()
                {
                    ControlLotScanned
                };
                return maskList;
            }
        }

        protected List<FlagMaskData> _ProfiencyMaskList
        {
            get
            {
                List<FlagMaskData> maskList = new List<FlagMaskData>()
                {
                    ProfiencySampleIDScanned
                };
                return maskList;
            }
        }

        protected List<FlagMaskData> _LinearityMaskList
        {
            get
            {
                List<FlagMaskData> maskList = new List<FlagMaskData>()
                {
                    LinearityLotScanned
                };
                return maskList;
            }
        }
    }
}
