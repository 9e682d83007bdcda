/*
 * Holds one validation rule: its data type, integer and date bounds, string length and format,
 * whether a value is required, and a hint text and a correction text. It also holds the rule maps
 * that point to it.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class ValidatorRuleDO : BaseDO
    {
        private System.Collections.Generic.ICollection<ValidatorRuleMapDO> _validatorRuleMaps;

        public virtual bool IsFixed { get; set; }

        public virtual string DataType { get; set; }

        /// <summary>
        /// Each bound and the length are nullable, so a rule can leave any of them without a value.
        /// </summary>
        public virtual Nullable<Int32> MinInteger { get; set; }

        public virtual Nullable<Int32> MaxInteger { get; set; }

        public virtual Nullable<Int32> StringLength { get; set; }

        public virtual Nullable<System.DateTime> MinDateTime { get; set; }

        public virtual Nullable<System.DateTime> MaxDateTime { get; set; }

        public virtual string StringFormat { get; set; }

        public virtual Nullable<bool> Required { get; set; }

        public virtual string DisplayedFormatHint { get; set; }

        public virtual string CorrectionMgs { get; set; }

        public virtual Nullable<DateTimeOffset> CreateTime { get; set; }

        public virtual System.Collections.Generic.ICollection<ValidatorRuleMapDO> ValidatorRuleMaps
        {
            get
            {
                return this._validatorRuleMaps;
            }
            // The setter stores the collection only when a different instance comes in. The check
            // compares references, so an equal but separate collection still replaces the stored
            // one.
            set
            {
                if (!System.Object.ReferenceEquals(this._validatorRuleMaps, value))
                {
                    this._validatorRuleMaps = value;
                }
            }
        }
    }
}
