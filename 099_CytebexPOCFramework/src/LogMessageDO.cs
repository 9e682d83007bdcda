/*
 * Data object for a log message. It holds an operation code, short text with an optional resource
 * id, verbose text, troubleshooting text and a creation time. It has no relations, and every
 * property is a string or nullable, so unset values stay null.
 */
using System;
using System.Linq.Expressions;
using Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.Framework
{
    public class LogMessageDO : BaseDO
    {
        public virtual string OperationCode
        {
            get;
            set;
        }
        
        public virtual long? TerseTextResID
        {
            get;
            set;
        }
        
        public virtual string TerseText
        {
            get;
            set;
        }
        
        public virtual string VerboseText
        {
            get;
            set;
        }
        
        public virtual string TroubleShooting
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
