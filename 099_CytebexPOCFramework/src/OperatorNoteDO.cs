using System;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// A note on an operator; Description holds the text, LoginName the user who wrote it.
    /// </summary>
    public class OperatorNoteDO : BaseDO
    {
        #region Primitive properties

        public virtual string LoginName { get; set; }

        public virtual Nullable<DateTimeOffset> CreateTime { get; set; }

        private Nullable<long> _userPKID;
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
