/*
 * Links one cartridge type to one QC level, with a protected key and a loaded object for each side
 * and a creation time. Changing a key to a value other than the loaded object's ID clears that
 * object, so a stale object can't be read with a new key. Assigning an object never writes its
 * key.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class CartridgeTypeByQCLevelDefDO : BaseDO
    {
        private long _cartridgeTypePKID;

        private long _qCLevelPKID;

        private CartridgeTypeDO _cartridgeType;

        private QCLevelDO _qCLevel;
        #region Primitive Properties

        protected virtual long CartridgeTypePKID
        {
            get
            {
                return _cartridgeTypePKID;
            }
            set
            {
                if (_cartridgeTypePKID != value)
                {
                    if (CartridgeType != null && CartridgeType.ID != value)
                    {
                        CartridgeType = null;
                    }
                    _cartridgeTypePKID = value;
                }
            }
        }

        /// <summary>
        /// Example: QCLevel has ID 2 and QCLevelPKID goes from 2 to 6, so QCLevel becomes null.
        /// Setting 2 when the key is already 2 is skipped by the first test, which keeps QCLevel.
        /// </summary>
        protected virtual long QCLevelPKID
        {
            get
            {
                return _qCLevelPKID;
            }
            set
            {
                if (_qCLevelPKID != value)
                {
                    if (QCLevel != null && QCLevel.ID != value)
                    {
                        QCLevel = null;
                    }
                    _qCLevelPKID = value;
                }
            }
        }

        public virtual DateTimeOffset? CreateTime { get; set; }

        #endregion
        #region Navigation Properties

        public virtual CartridgeTypeDO CartridgeType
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

        /// <summary>
        /// Any instance or null is stored; only re-assigning the same instance is skipped.
        /// </summary>
        public virtual QCLevelDO QCLevel
        {
            get
            {
                return _qCLevel;
            }
            set
            {
                if (!object.ReferenceEquals(_qCLevel, value))
                {
                    _qCLevel = value;
                }
            }
        }

        #endregion
    }
}
