/*
 * A link row joining one operator group and one operator, each held as a protected key and as a
 * loaded object. Changing either key clears a loaded object whose ID no longer matches, and
 * assigning an object leaves its key untouched.
 */
using System;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Puts an operator into an operator group.
    /// </summary>
    public class OperatorGroupByOperatorDO : BaseDO
    {
        #region Primitive properties

        private Nullable<long> _operatorGroupPKID;
        /// <summary>
        /// Only subclasses can set this key. An unchanged value skips the check entirely, so a
        /// mismatched OperatorGroup that was already assigned is kept.
        /// </summary>
        protected virtual Nullable<long> OperatorGroupPKID
        {
            get { return _operatorGroupPKID; }
            set
            {
                if (_operatorGroupPKID != value)
                {
                    // A loaded OperatorGroup whose ID differs from the new key is dropped.
                    if (OperatorGroup != null && OperatorGroup.ID != value)
                    {
                        OperatorGroup = null;
                    }
                    _operatorGroupPKID = value;
                }
            }
        }

        private Nullable<long> _userPKID;
        /// <summary>
        /// This works like OperatorGroupPKID, but for Operator.
        /// </summary>
        protected virtual Nullable<long> UserPKID
        {
            get { return _userPKID; }
            set
            {
                if (_userPKID != value)
                {
                    // A loaded Operator whose ID differs from the new key is dropped.
                    if (Operator != null && Operator.ID != value)
                    {
                        Operator = null;
                    }
                    _userPKID = value;
                }
            }
        }

        #endregion

        #region Navigation properties

        private OperatorGroupDO _operatorGroup;
        /// <summary>
        /// Setting OperatorGroup to null does not clear OperatorGroupPKID, so the key can still
        /// name a group after the object is gone.
        /// </summary>
        public virtual OperatorGroupDO OperatorGroup
        {
            get { return _operatorGroup; }
            set
            {
                if (!ReferenceEquals(_operatorGroup, value))
                {
                    _operatorGroup = value;
                }
            }
        }

        private OperatorDO _operator;
        public virtual OperatorDO Operator
        {
            get { return _operator; }
            set
            {
                if (!ReferenceEquals(_operator, value))
                {
                    _operator = value;
                }
            }
        }

        #endregion
    }
}
