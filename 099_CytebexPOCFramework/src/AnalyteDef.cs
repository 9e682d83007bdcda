/*
 * Gives each blood-count analyte a fixed integer id and groups some of those ids into lists. The
 * name table and the lists are built from the const ids, so they follow any renumbering made here.
 * A name lookup goes from text to id, for example BACKEND_ANALYTE_LIST["NEU#"] gives 101 and
 * ["NEU%"] gives 117. A "#" suffix selects the count id and a "%" suffix the percent id. The table
 * holds all 32 ids once each.
 */
using System.Collections.Generic;

namespace Cytebex.POC.Framework {
    /// <summary>
    /// Holds only static members. The const ids are copied into calling assemblies at compile time,
    /// so changing a number means rebuilding the code that uses it.
    /// </summary>
    public class AnalyteDef {
        /***************** CBC Analytes *******************/
        public const int WBC = 100;
        public const int NEU_COUNT = 101;
        public const int LYM_COUNT = 102;
        public const int MONO_COUNT = 103;
        public const int EOS_COUNT = 104;
        public const int BASO_COUNT = 105;
        public const int RBC = 106;
        public const int HGB = 107;
        public const int HCT = 108;
        public const int MCV = 109;
        public const int MCH = 110;
        public const int MCHC = 111;
        public const int RDW = 112;
        public const int PLT = 113;
        public const int MPV = 114;
        public const int PCT = 115;
        public const int PDW = 116;
        public const int NEU_PERCENT = 117;
        public const int LYM_PERCENT = 118;
        public const int MONO_PERCENT = 119;
        public const int EOS_PERCENT = 120;
        public const int BASO_PERCENT = 121;
        /***************** CBC & DIFF Analytes *******************/
        public const int RETC_COUNT = 122;
        /// <summary>
        /// RETC_COUNT (122) and RETC_PERCENT (123) are the only ids in this file that
        /// QCDef.LIQUID_ANALYTES leaves out. QCDef.RETICS_ANALYTES holds exactly these two.
        /// </summary>
        public const int RETC_PERCENT = 123;
        public const int GRAN_COUNT = 124;
        public const int GRAN_PERCENT = 125;
        public const int IG_COUNT = 126;
        public const int IG_PERCENT = 127;
        public const int NRBC_COUNT = 128;
        public const int NRBC_PERCENT = 129;
        /// <summary>
        /// The name table keys this id as "MCHr" and the next id as "Hypo%". The dictionary uses
        /// the default case-sensitive comparer, so lookups must match that mixed casing exactly.
        /// </summary>
        public const int MCHr = 130;
        public const int HYPO_PERCENT = 131;

        /***************** CBC & DIFF Analytes Name<-> Id dictionary *******************/
        public static Dictionary<string, int> BACKEND_ANALYTE_LIST = new Dictionary<string, int>() {
             { "WBC", AnalyteDef.WBC}, 
             { "NEU#", AnalyteDef.NEU_COUNT}, 
             { "LYM#", AnalyteDef.LYM_COUNT}, 
             { "MONO#", AnalyteDef.MONO_COUNT }, 
             { "EOS#", AnalyteDef.EOS_COUNT }, 
             { "BASO#", AnalyteDef.BASO_COUNT }, 
             { "RBC", AnalyteDef.RBC }, 
             { "HGB", AnalyteDef.HGB }, 
             { "HCT", AnalyteDef.HCT }, 
             { "MCV", AnalyteDef.MCV }, 
             { "MCH", AnalyteDef.MCH }, 
             { "MCHC", AnalyteDef.MCHC }, 
             { "RDW", AnalyteDef.RDW }, 
             { "PLT", AnalyteDef.PLT }, 
             { "MPV", AnalyteDef.MPV }, 
             { "PCT", AnalyteDef.PCT }, 
             { "PDW", AnalyteDef.PDW }, 
             { "NEU%", AnalyteDef.NEU_PERCENT }, 
             { "LYM%", AnalyteDef.LYM_PERCENT }, 
             { "MONO%", AnalyteDef.MONO_PERCENT }, 
             { "EOS%", AnalyteDef.EOS_PERCENT }, 
             { "BASO%", AnalyteDef.BASO_PERCENT }, 
             { "RETC#", AnalyteDef.RETC_COUNT }, 
             { "RETC%", AnalyteDef.RETC_PERCENT }, 
             { "GRAN#", AnalyteDef.GRAN_COUNT }, 
             { "GRAN%", AnalyteDef.GRAN_PERCENT }, 
             { "IG#", AnalyteDef.IG_COUNT }, 
             { "IG%", AnalyteDef.IG_PERCENT }, 
             { "NRBC#", AnalyteDef.NRBC_COUNT }, 
             { "NRBC%", AnalyteDef.NRBC_PERCENT }, 
             { "MCHr", AnalyteDef.MCHr }, 
             { "Hypo%", AnalyteDef.HYPO_PERCENT }, 
        };


        /***************** Specific Analytes List *******************/
        public static List<int> LINEARITY_ANALYTES = new List<int>() {
            AnalyteDef.WBC, 
            AnalyteDef.RBC,
            AnalyteDef.HGB,
            AnalyteDef.HCT,
            AnalyteDef.PLT,
        };

        /// <summary>
        /// Holds ten ids, and the five LINEARITY_ANALYTES ids are a subset of them.
        /// QCDef.CALVER_ANALYTES holds the same ten in a different order, which matters only to
        /// code that walks or indexes the lists.
        /// </summary>
        public static List<int> CALVER_ANALYTES = new List<int>() {
            AnalyteDef.WBC, 
            AnalyteDef.RBC,
            AnalyteDef.HGB,
            AnalyteDef.HCT,
            AnalyteDef.MCV,
            AnalyteDef.PLT, 
            AnalyteDef.MPV, 
            AnalyteDef.MCH, 
            AnalyteDef.MCHC, 
            AnalyteDef.RDW, 
        };
    }
}
