/*
 * Holds one certification audit entry: an action, an annotation, a time and three protected keys,
 * all plain auto-properties with no loaded objects and no clearing logic.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class CertificationAuditLogDO : BaseDO
    {
        #region Primitive Properties

        protected virtual long CreatorPKID { get; set; }

        protected virtual long OperatorPKID { get; set; }

        protected virtual long? CetificationPKID { get; set; }

        public virtual string Action { get; set; }

        public virtual string Annotation { get; set; }

        public virtual DateTimeOffset? CreateTime { get; set; }

        #endregion
    }
}
