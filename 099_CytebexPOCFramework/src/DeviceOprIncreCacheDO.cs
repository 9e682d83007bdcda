/*
 * Plain record pairing an operator key and a device key with an old operator ID and update times;
 * no key is kept in step with an object.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class DeviceOprIncreCacheDO : BaseDO
    {
        public DeviceOprIncreCacheDO() { }

        public virtual long? OperatorPKID { get; set; }

        public virtual long? DevicePKID { get; set; }

        public virtual string OldOperatorID { get; set; }

        public virtual DateTimeOffset? IncreUpdateTime { get; set; }

        public virtual DateTimeOffset CreateTime { get; set; }
    }
}
