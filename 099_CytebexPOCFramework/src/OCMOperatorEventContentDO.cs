/*
 * Holds one code and value pair recorded under an operator event, together with the code of the
 * subcategory attribute it refers to. The parent event is kept as a key and as an OCMOperatorEvent
 * object. The key setter drops the object when the IDs do not match, and the object setter leaves
 * the key as it is.
 */
using System;
using System.ServiceModel;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations;

namespace Cytebex.POC.Framework
{
    public class OCMOperatorEventContentDO: BaseDO
    {
        #region Primitive Properties
    
        /// <summary>
        /// Non-nullable, so an entry with no event set carries key 0. Moving the key to another
        /// number nulls a loaded OCMOperatorEvent whose ID differs.
        /// </summary>
        public virtual long OperatorEventPKID
        {
            get { return _operatorEventPKID; }
            set
            {
                if (_operatorEventPKID != value)
                {
                    if (OCMOperatorEvent != null && OCMOperatorEvent.ID != value)
                    {
                        OCMOperatorEvent = null;
                    }
                    _operatorEventPKID = value;
                }
            }
        }
        private long _operatorEventPKID;
    
        public virtual string Code
        {
            get;
            set;
        }
    
        /// <summary>
        /// Always stored as text, whatever the attribute's type, and nothing here converts it.
        /// </summary>
        public virtual string Value
        {
            get;
            set;
        }
    
        public virtual string CriteriaSubCatAttCode
        {
            get;
            set;
        }
    
        public virtual Nullable<System.DateTimeOffset> CreateTime
        {
            get;
            set;
        }

        #endregion
        #region Navigation Properties
    
        public virtual OCMOperatorEventDO OCMOperatorEvent
        {
            get { return _oCMOperatorEvent; }
            set
            {
                if (!ReferenceEquals(_oCMOperatorEvent, value))
                {
                    _oCMOperatorEvent = value;
                }
            }
        }
        private OCMOperatorEventDO _oCMOperatorEvent;

        #endregion
    }
}
