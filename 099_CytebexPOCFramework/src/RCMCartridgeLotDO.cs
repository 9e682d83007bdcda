/*
 * Persisted cartridge lot row holding a lot ID and its ID type, status, method and type name, plus
 * nullable lockout, creation, expiration and UDExpirationDate values. Every member is a plain
 * virtual auto-property with no checks, so any ordering or consistency between the dates is left
 * to callers.
 */
using System;

namespace Cytebex.POC.Framework
{
    public partial class RCMCartridgeLotDO : BaseDO
    {


        #region properties
        public virtual string LotID
        {
            get;
            set;
        }
        public virtual string LotIDType
        {
            get;
            set;
        }
        public virtual string Status
        {
            get;
            set;
        }
        public virtual string Method
        {
            get;
            set;
        }
        public virtual Nullable<DateTimeOffset> LockoutDate
        {
            get;
            set;
        }
        public virtual Nullable<DateTimeOffset> CreateTime
        {
            get;
            set;
        }
        public virtual string TypeName
        {
            get;
            set;
        }
        public virtual Nullable<DateTimeOffset> ExpirationDate
        {
            get;
            set;
        }
        public virtual Nullable<DateTimeOffset> UDExpirationDate
        {
            get;
            set;
        }

        #endregion
        #region constructors
        public RCMCartridgeLotDO() : base()
        {
        }
        #endregion


    }
}
