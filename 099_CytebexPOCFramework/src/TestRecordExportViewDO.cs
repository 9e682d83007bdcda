/*
 * Flat view of one test record for export. It holds identifying and device fields, cartridge data,
 * timing, patient and sample details, and QC material details, followed by one fixed five-member
 * group per measured analyte. All members are plain auto-properties with no checks or conversions,
 * so each read returns exactly the value last set, and unset reference or nullable members read as
 * null. Each analyte group is a prefix plus Counts (decimal?), Units, AnalyteNumber (int?), Name
 * and Flags (strings); for example, WBC gives WBCCounts, WBCUnits, WBCAnalyteNumber, WBCName and
 * WBCFlags. A new analyte keeps this pattern only if all five members are added with the same
 * prefix and types.
 */
using System;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Framework
{
    public class TestRecordExportViewDO : BaseDO
    {
        //adding bases properties to sub-class so its easier to include subclass just the way it is.
        #region Base Properties

        public virtual long RecordID { get; set; }

        /// <summary>
        /// IsQC is an int, not a bool, so any integer can be stored; nothing here restricts it to
        /// two values.
        /// </summary>
        public virtual int IsQC { get; set; }

        public virtual string DeviceSerialNo { get; set; }

        public virtual string DeviceModel { get; set; }

        public virtual string DeviceType { get; set; }

        public virtual string DeviceLocation { get; set; }

        public virtual String TestType { get; set; }

        public virtual String CartridgeID { get; set; }

        public virtual String CartridgeLotNo { get; set; }

        public virtual String CartridgeSerialNo { get; set; }
      
        /// <summary>
        /// CartridgeExpirationDate is a DateTimeOffset? and keeps its offset, unlike BirthDate
        /// further down, which is a DateTime? without one.
        /// </summary>
        public virtual DateTimeOffset? CartridgeExpirationDate { get; set; }

        public virtual String CartridgeType { get; set; }

        /// <summary>
        /// SequenceNo is a nullable long, so a missing number reads as null rather than 0.
        /// </summary>
        public virtual System.Nullable<long> SequenceNo { get; set; }

        /// <summary>
        /// OperatorID is text here, not a numeric key.
        /// </summary>
        public virtual string OperatorID { get; set; }

        /// <summary>
        /// The four timestamps are independent nullable values; nothing here checks that StartTime
        /// precedes CompletionTime or that the load times come first.
        /// </summary>
        public virtual DateTimeOffset? SampleLoadTime { get; set; }

        public virtual DateTimeOffset? CartridgeLoadTime { get; set; }

        public virtual DateTimeOffset? StartTime { get; set; }

        public virtual DateTimeOffset? CompletionTime { get; set; }

        public virtual String SoftwareVersion { get; set; }

        public virtual String AlgorithmVersion { get; set; }

        public virtual String Status { get; set; }

        public virtual string PanelName { get; set; }

        /// <summary>
        /// PatientID and SampleID are separate free strings; neither is required, and both read as
        /// null when unset.
        /// </summary>
        public virtual String PatientID { get; set; }

        public virtual String PatientIDSource { get; set; }

        public virtual String SampleID { get; set; }

        public virtual String FirstName { get; set; }
        
        public virtual String MiddleName { get; set; }
        
        public virtual String LastName { get; set; }
        
        public virtual String MedicalRecordNo { get; set; }
        
        /// <summary>
        /// BirthDate is a DateTime? with no offset, while DrawTime below is a plain string and so
        /// is not parsed or validated as a time.
        /// </summary>
        public virtual DateTime? BirthDate { get; set; }
        
        public virtual String Gender { get; set; }
        
        public virtual String Physician { get; set; }
                
        public virtual String SampleSource { get; set; }
        
        public virtual String DrawTime { get; set; }

        public virtual String Species { get; set; }

        public virtual String CustomLabelName { get; set; }

        public virtual String CustomLabel { get; set; }

        public virtual string Comment { get; set; }

        /// <summary>
        /// Annotations holds one string, so several notes have to be combined into it before
        /// assignment.
        /// </summary>
        public virtual String Annotations { get; set; }

        /// <summary>
        /// The QC members are not tied to IsQC in this class; they can hold values whatever IsQC
        /// is.
        /// </summary>
        public virtual String QCControlType { get; set; }
                
        public virtual String QCLotNo { get; set; }
              
        /// <summary>
        /// QCLotExpirationDate and QCVialOpenExpirationDate are separate nullable offsets, and no
        /// order between them is enforced.
        /// </summary>
        public virtual DateTimeOffset? QCLotExpirationDate { get; set; }
        
        public virtual String QCVialSerialNo { get; set; }
               
        public virtual DateTimeOffset? QCVialOpenExpirationDate { get; set; }

        /// <summary>
        /// QCLevel is an int?, so a missing level reads as null, not 0.
        /// </summary>
        public virtual int? QCLevel { get; set; }

        public virtual string QCOriginalSampleID { get; set; }        

        public virtual String QCSampleSource { get; set; }
                
        public virtual String QCSpecies { get; set; }

        /// <summary>
        /// First analyte group. Counts is a decimal?, so a missing result stays null instead of
        /// becoming 0, and decimal keeps the exact digits that were set.
        /// </summary>
        public virtual decimal? WBCCounts { get; set; }

        public virtual String WBCUnits { get; set; }

        /// <summary>
        /// AnalyteNumber is an int? in every group; nothing here checks that the groups carry
        /// distinct numbers.
        /// </summary>
        public virtual Nullable<int> WBCAnalyteNumber { get; set; }

        public virtual String WBCName { get; set; }

        /// <summary>
        /// Each group's Flags is one string for that analyte only; PtFlags and QCFlags at the end
        /// are separate.
        /// </summary>
        public virtual String WBCFlags { get; set; }

        public virtual decimal? RBCCounts { get; set; }

        public virtual String RBCUnits { get; set; }

        public virtual Nullable<int> RBCAnalyteNumber { get; set; }

        public virtual String RBCName { get; set; }

        public virtual String RBCFlags { get; set; }

        public virtual decimal? HGBCounts { get; set; }

        public virtual String HGBUnits { get; set; }

        public virtual Nullable<int> HGBAnalyteNumber { get; set; }

        public virtual String HGBName { get; set; }

        public virtual String HGBFlags { get; set; }

        public virtual decimal? HCTCounts { get; set; }

        public virtual String HCTUnits { get; set; }

        public virtual Nullable<int> HCTAnalyteNumber { get; set; }

        public virtual String HCTName { get; set; }

        public virtual String HCTFlags { get; set; }

        public virtual decimal? PLTCounts { get; set; }

        public virtual String PLTUnits { get; set; }

        public virtual Nullable<int> PLTAnalyteNumber { get; set; }

        public virtual String PLTName { get; set; }

        public virtual String PLTFlags { get; set; }

        /// <summary>
        /// Pound and Percent groups with the same base, such as NEUPoundCounts and
        /// NEUPercentCounts, are fully separate members, and neither is computed from the other.
        /// </summary>
        public virtual decimal? NEUPoundCounts { get; set; }

        public virtual String NEUPoundUnits { get; set; }

        public virtual Nullable<int> NEUPoundAnalyteNumber { get; set; }

        public virtual String NEUPoundName { get; set; }

        public virtual String NEUPoundFlags { get; set; }

        public virtual decimal? NEUPercentCounts { get; set; }

        public virtual String NEUPercentUnits { get; set; }

        public virtual Nullable<int> NEUPercentAnalyteNumber { get; set; }

        public virtual String NEUPercentName { get; set; }

        public virtual String NEUPercentFlags { get; set; }

        /// <summary>
        /// Same Pound/Percent pairing for LYM; each of its ten members is set independently.
        /// </summary>
        public virtual decimal? LYMPoundCounts { get; set; }

        public virtual String LYMPoundUnits { get; set; }

        public virtual Nullable<int> LYMPoundAnalyteNumber { get; set; }

        public virtual String LYMPoundName { get; set; }

        public virtual String LYMPoundFlags { get; set; }

        public virtual decimal? LYMPercentCounts { get; set; }

        public virtual String LYMPercentUnits { get; set; }

        public virtual Nullable<int> LYMPercentAnalyteNumber { get; set; }

        public virtual String LYMPercentName { get; set; }

        public virtual String LYMPercentFlags { get; set; }

        /// <summary>
        /// The MONO pair follows the same five-member layout in both variants.
        /// </summary>
        public virtual decimal? MONOPoundCounts { get; set; }

        public virtual String MONOPoundUnits { get; set; }

        public virtual Nullable<int> MONOPoundAnalyteNumber { get; set; }

        public virtual String MONOPoundName { get; set; }

        public virtual String MONOPoundFlags { get; set; }

        public virtual decimal? MONOPercentCounts { get; set; }

        public virtual String MONOPercentUnits { get; set; }

        public virtual Nullable<int> MONOPercentAnalyteNumber { get; set; }

        public virtual String MONOPercentName { get; set; }

        public virtual String MONOPercentFlags { get; set; }

        /// <summary>
        /// EOS pair; as in every group, Counts can read null while its Units, Name and Flags still
        /// hold text.
        /// </summary>
        public virtual decimal? EOSPoundCounts { get; set; }

        public virtual String EOSPoundUnits { get; set; }

        public virtual Nullable<int> EOSPoundAnalyteNumber { get; set; }

        public virtual String EOSPoundName { get; set; }

        public virtual String EOSPoundFlags { get; set; }

        public virtual decimal? EOSPercentCounts { get; set; }

        public virtual String EOSPercentUnits { get; set; }

        public virtual Nullable<int> EOSPercentAnalyteNumber { get; set; }

        public virtual String EOSPercentName { get; set; }

        public virtual String EOSPercentFlags { get; set; }

        /// <summary>
        /// BASO pair, with the same member types as the groups above.
        /// </summary>
        public virtual decimal? BASOPoundCounts { get; set; }

        public virtual String BASOPoundUnits { get; set; }

        public virtual Nullable<int> BASOPoundAnalyteNumber { get; set; }

        public virtual String BASOPoundName { get; set; }

        public virtual String BASOPoundFlags { get; set; }

        public virtual decimal? BASOPercentCounts { get; set; }

        public virtual String BASOPercentUnits { get; set; }

        public virtual Nullable<int> BASOPercentAnalyteNumber { get; set; }

        public virtual String BASOPercentName { get; set; }

        public virtual String BASOPercentFlags { get; set; }

        /// <summary>
        /// GRAN pair; both variants are stored directly and are not summed from the NEU, EOS or
        /// BASO values.
        /// </summary>
        public virtual decimal? GRANPoundCounts { get; set; }

        public virtual String GRANPoundUnits { get; set; }

        public virtual Nullable<int> GRANPoundAnalyteNumber { get; set; }

        public virtual String GRANPoundName { get; set; }

        public virtual String GRANPoundFlags { get; set; }

        public virtual decimal? GRANPercentCounts { get; set; }

        public virtual String GRANPercentUnits { get; set; }

        public virtual Nullable<int> GRANPercentAnalyteNumber { get; set; }

        public virtual String GRANPercentName { get; set; }

        public virtual String GRANPercentFlags { get; set; }

        /// <summary>
        /// RETC pair; like every group it has its own Units string, so no unit is shared or assumed
        /// across groups.
        /// </summary>
        public virtual decimal? RETCPoundCounts { get; set; }

        public virtual String RETCPoundUnits { get; set; }

        public virtual Nullable<int> RETCPoundAnalyteNumber { get; set; }

        public virtual String RETCPoundName { get; set; }

        public virtual String RETCPoundFlags { get; set; }

        public virtual decimal? RETCPercentCounts { get; set; }

        public virtual String RETCPercentUnits { get; set; }

        public virtual Nullable<int> RETCPercentAnalyteNumber { get; set; }

        public virtual String RETCPercentName { get; set; }

        public virtual String RETCPercentFlags { get; set; }

        /// <summary>
        /// From MCV through PDW, each group has a single prefix and no Pound/Percent variant.
        /// </summary>
        public virtual decimal? MCVCounts { get; set; }

        public virtual String MCVUnits { get; set; }

        public virtual Nullable<int> MCVAnalyteNumber { get; set; }

        public virtual String MCVName { get; set; }

        public virtual String MCVFlags { get; set; }

        /// <summary>
        /// MCH group; its Counts is MCHCounts, while MCHCCounts below belongs to the MCHC group.
        /// </summary>
        public virtual decimal? MCHCounts { get; set; }

        public virtual String MCHUnits { get; set; }

        public virtual Nullable<int> MCHAnalyteNumber { get; set; }

        public virtual String MCHName { get; set; }

        public virtual String MCHFlags { get; set; }

        /// <summary>
        /// MCHC group: read the names as MCHC plus Counts, Units and so on, for example MCHCCounts
        /// and MCHCUnits.
        /// </summary>
        public virtual decimal? MCHCCounts { get; set; }

        public virtual String MCHCUnits { get; set; }

        public virtual Nullable<int> MCHCAnalyteNumber { get; set; }

        public virtual String MCHCName { get; set; }

        public virtual String MCHCFlags { get; set; }

        /// <summary>
        /// RDW, MPV, PCT and PDW each follow the same single-prefix layout.
        /// </summary>
        public virtual decimal? RDWCounts { get; set; }

        public virtual String RDWUnits { get; set; }

        public virtual Nullable<int> RDWAnalyteNumber { get; set; }

        public virtual String RDWName { get; set; }

        public virtual String RDWFlags { get; set; }

        public virtual decimal? MPVCounts { get; set; }

        public virtual String MPVUnits { get; set; }

        public virtual Nullable<int> MPVAnalyteNumber { get; set; }

        public virtual String MPVName { get; set; }

        public virtual String MPVFlags { get; set; }

        /// <summary>
        /// PCT group; PCTCounts is this group's Counts and is distinct from the Percent groups such
        /// as NEUPercentCounts.
        /// </summary>
        public virtual decimal? PCTCounts { get; set; }

        public virtual String PCTUnits { get; set; }

        public virtual Nullable<int> PCTAnalyteNumber { get; set; }

        public virtual String PCTName { get; set; }

        public virtual String PCTFlags { get; set; }

        public virtual decimal? PDWCounts { get; set; }

        public virtual String PDWUnits { get; set; }

        public virtual Nullable<int> PDWAnalyteNumber { get; set; }

        public virtual String PDWName { get; set; }

        public virtual String PDWFlags { get; set; }

        /// <summary>
        /// IG returns to the Pound/Percent pairing, as does NRBC below.
        /// </summary>
        public virtual decimal? IGPoundCounts { get; set; }

        public virtual String IGPoundUnits { get; set; }

        public virtual Nullable<int> IGPoundAnalyteNumber { get; set; }

        public virtual String IGPoundName { get; set; }

        public virtual String IGPoundFlags { get; set; }

        public virtual decimal? IGPercentCounts { get; set; }

        public virtual String IGPercentUnits { get; set; }

        public virtual Nullable<int> IGPercentAnalyteNumber { get; set; }

        public virtual String IGPercentName { get; set; }

        public virtual String IGPercentFlags { get; set; }

        public virtual decimal? NRBCPoundCounts { get; set; }

        public virtual String NRBCPoundUnits { get; set; }

        public virtual Nullable<int> NRBCPoundAnalyteNumber { get; set; }

        public virtual String NRBCPoundName { get; set; }

        public virtual String NRBCPoundFlags { get; set; }

        public virtual decimal? NRBCPercentCounts { get; set; }

        public virtual String NRBCPercentUnits { get; set; }

        public virtual Nullable<int> NRBCPercentAnalyteNumber { get; set; }

        public virtual String NRBCPercentName { get; set; }

        public virtual String NRBCPercentFlags { get; set; }

        /// <summary>
        /// The MCHr group uses a lowercase r, so MCHrCounts through MCHrFlags are separate from the
        /// MCH and MCHC groups.
        /// </summary>
        public virtual decimal? MCHrCounts { get; set; }

        public virtual String MCHrUnits { get; set; }

        public virtual Nullable<int> MCHrAnalyteNumber { get; set; }

        public virtual String MCHrName { get; set; }

        public virtual String MCHrFlags { get; set; }

        /// <summary>
        /// HypoPercent has no Pound counterpart, and it is the last analyte group.
        /// </summary>
        public virtual decimal? HypoPercentCounts { get; set; }

        public virtual String HypoPercentUnits { get; set; }

        public virtual Nullable<int> HypoPercentAnalyteNumber { get; set; }

        public virtual String HypoPercentName { get; set; }

        public virtual String HypoPercentFlags { get; set; }

        /// <summary>
        /// PtFlags and QCFlags are not part of any analyte group and are distinct from every
        /// per-analyte Flags member.
        /// </summary>
        public virtual String PtFlags { get; set; }

        public virtual String QCFlags { get; set; }
        #endregion
    }
}
