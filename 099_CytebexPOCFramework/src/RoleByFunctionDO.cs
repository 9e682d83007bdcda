/*
 * Links a role, held by its name rather than a key, to a function key, and records a creation
 * time.
 */
namespace Cytebex.POC.Framework
{
using System;
    
public class RoleByFunctionDO : BaseDO
    {
        public virtual string RoleName {
            get;
            set;
        }
        public virtual Nullable<long> FunctionPKID {
            get;
            set;
        }
        public virtual Nullable<System.DateTimeOffset> CreateTime {
            get;
            set;
        }
    }

}
