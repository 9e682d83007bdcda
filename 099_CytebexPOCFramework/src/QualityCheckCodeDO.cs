/*
 * Quality check code record holding a code, its type, a device type name and a nullable creation
 * time, with no logic beyond calling BaseDO's constructor.
 */
using System;

namespace Cytebex.POC.Framework
{
    public partial class QualityCheckCodeDO : BaseDO
    {


        #region properties
        public virtual string Code
        {
            get;
            set;
        }
        public virtual string Type
        {
            get;
            set;
        }
        public virtual string DeviceTypeName
        {
            get;
            set;
        }
        public virtual Nullable<DateTimeOffset> CreateTime
        {
            get;
            set;
        }

        #endregion
        #region constructors
        public QualityCheckCodeDO() : base()
        {
        }
        #endregion


    }
}
