/*
 * Holds a creation time and the set of exception definitions linked to this severity. The
 * collection is never created here, so it stays null until assigned, and its setter only swaps the
 * reference.
 */
namespace Cytebex.POC.Framework
{
using System;
    using System.Collections.Generic;
    
public class SeverityDefDO : BaseDO
    {
        public virtual Nullable<System.DateTimeOffset> CreateTime {
            get;
            set;
        }

        private System.Collections.Generic.ICollection<ExceptionDefDO> _exceptionDefs;
        public virtual System.Collections.Generic.ICollection<ExceptionDefDO> ExceptionDefs
        {
            get
            {
                return _exceptionDefs;
            }
            set
            {
                if (!object.ReferenceEquals(_exceptionDefs, value))
                {
                    _exceptionDefs = value;
                }
            }

        }
    }

}
