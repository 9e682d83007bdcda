/*
 * Links a validation rule to a named object and column, either for all rows or for one row key. It
 * holds both the rule's key and a reference to the rule, and setting the key drops a rule
 * reference that no longer matches it.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class ValidatorRuleMapDO : BaseDO
    {
        private Int64 _validatorRulePKID;

        private ValidatorRuleDO _validatorRule;

        protected virtual Int64 ValidatorRulePKID
        {
            get
            {
                return this._validatorRulePKID;
            }
            // Setting a new key drops a loaded rule whose ID differs from it. For example, with
            // rule ID 5 loaded, setting the key to 7 clears ValidatorRule, while setting it to 5
            // keeps the rule. The ValidatorRule setter does not update this key in turn.
            set
            {
                if (this._validatorRulePKID != value)
                {
                    if (this.ValidatorRule != null && this.ValidatorRule.ID != value)
                    {
                        this.ValidatorRule = null;
                    }
                    this._validatorRulePKID = value;
                }
            }
        }

        public virtual string ObjectName { get; set; }

        public virtual string ColName { get; set; }

        public virtual bool ApplyToAllRow { get; set; }

        public virtual string RowKey { get; set; }

        public virtual Nullable<DateTimeOffset> CreateTime { get; set; }

        public virtual ValidatorRuleDO ValidatorRule
        {
            get
            {
                return this._validatorRule;
            }
            // The rule is stored only when a different instance comes in, so assigning the same
            // object again does nothing.
            set
            {
                if (!System.Object.ReferenceEquals(this._validatorRule, value))
                {
                    this._validatorRule = value;
                }
            }
        }
    }
}
