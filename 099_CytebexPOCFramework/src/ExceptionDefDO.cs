/*
 * Data object for an exception definition: a code, a recommended action, a severity link and the
 * collection of exceptions that use it. The severity link is kept as both a loaded SeverityDef and
 * a nullable key, and changing the key drops a SeverityDef whose ID no longer matches.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
    public class ExceptionDefDO : BaseDO
    {
        private Nullable<long> _severityPKID;
        private SeverityDefDO _severityDef;

        #region Extra Properties
        public virtual string code { get; set; }

        public virtual string RecommendedAction { get; set; }

        public virtual Nullable<DateTimeOffset> CreateTime { get; set; }

        public virtual SeverityDefDO SeverityDef
        {
            get { return _severityDef;}

            set
            {
                if (!Object.ReferenceEquals(_severityDef, value))
                {
                    _severityDef = value;
                }
            }
        }

        private ICollection<ExceptionDO> _exceptions;
        public virtual ICollection<ExceptionDO> Exceptions
        {
            get
            {
                // Exceptions is never created on read; it stays null until a collection is
                // assigned.
                if (_exceptions == null)
                {
                    // EF 4.1 useless code
                    System.Collections.IEnumerable unused = _exceptions;
                }
                return _exceptions;
            }
            set
            {
                if (!System.Object.ReferenceEquals(_exceptions, value))
                {
                    _exceptions = value;
                }
            }
        }

        protected virtual Nullable<long> SeverityPKID
        {
            get { return _severityPKID; }
            set
            {
                if (_severityPKID != value)
                {
                    // Example: SeverityDef.ID is 2 and SeverityPKID changes to 3, so SeverityDef
                    // is cleared before the key is stored as 3.
                    if ((SeverityDef != null) && (SeverityDef.ID != value))
                    {
                        SeverityDef = null;
                    }
                    _severityPKID = value;
                }
            }
        }
        #endregion
    }
}
