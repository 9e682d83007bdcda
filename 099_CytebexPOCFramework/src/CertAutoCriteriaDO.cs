/*
 * Holds a criteria value for a cartridge type, with a protected type key and a lower-case
 * cartridgeType object, plus a device model key that has no object. Changing the type key to a
 * value other than the loaded object's ID clears that object.
 */
using System;


namespace Cytebex.POC.Framework
{
    public class CertAutoCriteriaDO : BaseDO
    {
        private long? _cartridgeTypePKID;

        private CartridgeTypeDO _cartridgeType;
        #region Primitive Properties

        public virtual string CriteiaValue { get; set; }

        /// <summary>
        /// A plain auto-property: setting it checks nothing and clears nothing, since no device
        /// model object is kept here.
        /// </summary>
        protected virtual long? DeviceModelPKID { get; set; }

        protected virtual long? CartridgeTypePKID
        {
            get
            {
                return _cartridgeTypePKID;
            }
            set
            {
                if (_cartridgeTypePKID != value)
                {
                    if (cartridgeType != null && cartridgeType.ID != value)
                    {
                        cartridgeType = null;
                    }
                    _cartridgeTypePKID = value;
                }
            }
        }

        public virtual DateTimeOffset? CreateTime { get; set; }

        #endregion
        #region Navigation Properties

        public virtual CartridgeTypeDO cartridgeType
        {
            get
            {
                return _cartridgeType;
            }
            set
            {
                if (!object.ReferenceEquals(_cartridgeType, value))
                {
                    _cartridgeType = value;
                }
            }
        }

        #endregion
    }
}
