/*
 * Gathers QC settings: a vial expiry in days, analyte id groups for linearity, calibration
 * verification, the RETC ids and liquid QC, and two QC file ids. Every group is built from
 * AnalyteDef constants, so each entry carries the number AnalyteDef defines.
 */
using System.Collections.Generic;

namespace Cytebex.POC.Framework {
    public class QCDef {
        public const int VIAL_EXPIRATION_DAYS = 90;

        /***************** Specific Analytes List *******************/
        public static List<int> LINEARITY_ANALYTES = new List<int>() {
            AnalyteDef.WBC, 
            AnalyteDef.RBC,
            AnalyteDef.HGB,
            AnalyteDef.HCT,
            AnalyteDef.PLT,    
        };

        /// <summary>
        /// Holds the same ten ids as AnalyteDef.CALVER_ANALYTES in a different order, so code
        /// walking both lists in order sees different sequences.
        /// </summary>
        public static List<int> CALVER_ANALYTES = new List<int>() { 
            AnalyteDef.WBC, 
            AnalyteDef.RBC,
            AnalyteDef.HGB,
            AnalyteDef.HCT,
            AnalyteDef.MCV,
            AnalyteDef.MCH, 
            AnalyteDef.MCHC, 
            AnalyteDef.RDW,         
            AnalyteDef.PLT, 
            AnalyteDef.MPV, 
        };


        public static List<int> RETICS_ANALYTES = new List<int> {
            AnalyteDef.RETC_COUNT,
            AnalyteDef.RETC_PERCENT
        };

        /// <summary>
        /// Holds 30 of AnalyteDef's 32 ids. It leaves out RETC_COUNT and RETC_PERCENT, which
        /// RETICS_ANALYTES carries instead.
        /// </summary>
        public static List<int> LIQUID_ANALYTES = new List<int>() { 
            AnalyteDef.WBC,
            AnalyteDef.NEU_COUNT,
            AnalyteDef.LYM_COUNT,
            AnalyteDef.MONO_COUNT,
            AnalyteDef.EOS_COUNT,
            AnalyteDef.BASO_COUNT,            
            AnalyteDef.RBC,
            AnalyteDef.HGB,
            AnalyteDef.HCT,
            AnalyteDef.MCV,
            AnalyteDef.MCH,
            AnalyteDef.MCHC,
            AnalyteDef.RDW,
            AnalyteDef.PLT, 
            AnalyteDef.MPV, 
            AnalyteDef.PCT, 
            AnalyteDef.PDW, 
            AnalyteDef.NEU_PERCENT,
            AnalyteDef.LYM_PERCENT,
            AnalyteDef.MONO_PERCENT,
            AnalyteDef.EOS_PERCENT,
            AnalyteDef.BASO_PERCENT,
            AnalyteDef.GRAN_COUNT,
            AnalyteDef.GRAN_PERCENT,
            AnalyteDef.IG_COUNT,
            AnalyteDef.IG_PERCENT,
            AnalyteDef.NRBC_COUNT,
            AnalyteDef.NRBC_PERCENT,
            AnalyteDef.MCHr,
            AnalyteDef.HYPO_PERCENT,
        };

        /// <summary>
        /// These are static mutable ints rather than const, so they are read at run time. Their
        /// values, 0 and -1, differ, so the two cases can be told apart.
        /// </summary>
        public static int Default_QCFile_ID = 0;
        public static int Modified_Default_QCFile_ID = -1;
    }
}
