/*
 * One analyte result line of a test record. It holds numeric and quality values, unit, several
 * variants of reference range, flags and interpretation, display grouping and order, and the
 * internal QC level statuses. Equality and hashing use DisplayName alone, so hashed collections
 * and LINQ Distinct treat two items with the same display name as a single item, whatever their
 * values.
 */
using System;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Utilities;
using System.Linq;

namespace Cytebex.POC.DM.Framework 
{
    /// <summary>
    /// Reference limits are strings rather than numbers, so comparing QuantityValue with a range
    /// needs parsing first. QuantityValue is a double, so it may hold NaN.
    /// </summary>
    public class TestItemDDO : BaseDO
    {

        ///<summary>
        ///
        /// Design for customer logics in SSDK presenter for build tree structure dynamically.
        ///</summary>
        public String DisplayName { get; set; }

        /// <summary>
        /// Analyte pkid
        /// </summary>
        public long AnalytePKID { get; set; }

        /// <summary>
        /// Indicate the relational test record in UI-BL or underlayer. Needed for Test item insert dynamically.
        /// </summary>
        public long TestRecordPKID { get; set; }

        /// <summary>
        /// Value of Test Item, NaN, Invalid value of length exceed character definition
        /// </summary>
        public Double QuantityValue { get; set; }

        /// <summary>
        /// Quality flags
        /// </summary>
        public String QualityValue { get; set; }

        ///<summary>
        /// The underlayer reported quality value.
        ///</summary>
        public String ReportedQualityValue { get; set; }

        /// <summary>
        /// Unit
        /// <example>xxx</example>
        /// </summary>
        public String UnitLabel { get; set; }

        /// <summary>
        /// Analysis Method Code
        /// <example>100</example>
        /// </summary>
        public String MethodCode { get; set; }

        /// <summary>
        /// Flag Name, Optional
        /// </summary>
        public String FlagName { get; set; }

        /// <summary>
        /// Result Type Name
        /// <example>HIGH</example>
        /// </summary>
        public String Interpretation { get; set; }

        /// <summary>
        /// Low end 
        /// </summary>
        public String RefLow { get; set; }

        /// <summary>
        /// High end
        /// </summary>
        public String RefHigh { get; set; }

        ///<summary>
        /// Low end of reference in CLINICAL sample loop (for samples in the Patient sample group)
        ///</summary>
        public String RefCLow { get; set; }

        /// <summary>
        /// Upper limit of reference in CLINICAL sample loop(for samples in the Patient sample group)
        /// </summary>
        public String RefCHigh { get; set; }

        ///<summary>
        /// Lower mnemonic (available only if the annotation is printed in Cartridge Exit Action with mnemonics)
        ///</summary>
        public String RefMLow { get; set; }

        /// <summary>
        /// Upper mnemonic (available only if the annotation is printed in Cartridge ExitAction with mnemonics)
        /// </summary>
        public String RefMHigh { get; set; }

        /// <summary>
        /// CV - dirty Result values for critical analytes are assigned different data types in each level:
        /// 1 - critical test
        /// 0 - Not critical Test
        /// </summary>
        public Boolean CriticalTest { get; set; }

        /// <summary>
        /// Physical grouping for test item to be displayed together in UI
        /// </summary>
        public int GroupOrder { get; set; }
        /// <summary>
        /// Logical order Test Item to be displayed in UI
        /// </summary>
        public int AnalyteOrder { get; set; }
        /// <summary>
        /// Test item categories
        /// </summary>
        public String GroupName { get; set; }
        /// <summary>
        /// internationalization for GroupName
        /// </summary>
        public String GroupDescription { get; set; }
        /// <summary>
        /// Name of Test Item
        /// </summary>
        public string AnalyteName { get; set; }
        /// <summary>
        /// Result source from ANALYTE RESULT, if false from INIT_ERR result..
        /// </summary>
        public bool IsMeasured { get; set; }

        /// <summary>
        /// Blood Gases: According to CSA requirement, if the value is not avaliable reason
        /// should be an empty NOT AN EMPTY STRING, It is int the TestItemDDO instead of TestRecordDDO because
        /// there may be special requirement for different test in the future. E.g: NC1 ...
        /// </summary>
        public string Notes { get; set; }
        /// <summary>
        /// Store IntQC Level1 status ("Pass" or "Fail") result
        /// </summary>
        public String IntQCL1Status { get; set; }
        /// <summary>
        /// Store IntQC Level2 status ("Pass" or "Fail") result
        /// </summary>
        public String IntQCL2Status { get; set; }
        /// <summary>
        /// Store IntQC Level3 status ("Pass" or "Fail") result
        /// </summary>
        public String IntQCL3Status { get; set; }

        /// <summary>
        /// Identity is the display name only; every other field is ignored, QuantityValue and
        /// AnalytePKID included. For example, two items both named "X", one with 140 and one with
        /// 150, compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // as yields null for null or for any object that is not a TestItemDDO, and that case
            // returns false. A subclass instance is accepted and compared by DisplayName as well.
            TestItemDDO compareTo = obj as TestItemDDO;
            if (compareTo == null)
                return false;
            // Static String.Equals is ordinal and case-sensitive and treats two nulls as equal, so
            // items whose DisplayName was never set equal each other.
            return String.Equals(this.DisplayName, compareTo.DisplayName);
        }

        /// <summary>
        /// Must stay consistent with Equals: equal display names give equal hashes. If DisplayName
        /// changes after the item is added to a hashed collection, the item stays under its old
        /// hash and lookups miss it.
        /// </summary>
        public override int GetHashCode()
        {
            // A null name hashes to 0, which matches Equals treating two null names as equal.
            // Other names use the ordinary string hash, which agrees with the ordinal comparison.
            return this.DisplayName == null ? 0 : this.DisplayName.GetHashCode();
        }

    }

}
