/*
 * Data object holding a nullable ParentFunctionPKID and a creation time. It has no navigation
 * property for the parent, so only the raw key is kept.
 */
using System;
using System.Linq.Expressions;
using Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.Framework
{
    public class FunctionDO : BaseDO
    {
        public virtual long? ParentFunctionPKID
        {
            get;
            set;
        }
        
        public virtual DateTimeOffset? CreateTime
        {
            get;
            set;
        }
    }
}
