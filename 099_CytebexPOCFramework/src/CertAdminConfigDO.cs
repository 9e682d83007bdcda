/*
 * Holds certification admin settings and a creation time as plain properties with no logic.
 * CertValidDuration and WarningInterval are DateTime? values, not spans.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class CertAdminConfigDO : BaseDO
    {
        #region Primitive Properties

        public virtual DateTime? CertValidDuration { get; set; }

        public virtual string WarningNotice { get; set; }

        public virtual DateTime? WarningInterval { get; set; }

        public virtual string SupportLockout { get; set; }

        public virtual DateTimeOffset? CreateTime { get; set; }

        #endregion
    }
}
