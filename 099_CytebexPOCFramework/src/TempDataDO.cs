/*
 * Holds a data payload as text with its Type and DataType labels, a device model name, a
 * SerialsNum value, a processed flag and a creation time. It has no logic, and every property is a
 * plain stored value.
 */
namespace Cytebex.POC.Framework
{
using System;
    
public class TempDataDO : BaseDO
    {
        public virtual string Type {
            get;
            set;
        }
        public virtual Nullable<bool> Processed {
            get;
            set;
        }
        public virtual string Data {
            get;
            set;
        }
        public virtual string DataType {
            get;
            set;
        }
        public virtual string DeviceModelName {
            get;
            set;
        }
        public virtual string SerialsNum {
            get;
            set;
        }
        public virtual Nullable<System.DateTimeOffset> CreateTime {
            get;
            set;
        }
    }

}
