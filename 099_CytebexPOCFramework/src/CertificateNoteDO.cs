/*
 * Holds a note entry tied to one certification, with a login name and a creation time. The
 * protected key clears the loaded Certification when set to a value different from its ID, and
 * assigning Certification leaves the key unchanged.
 */
using System;


namespace Cytebex.POC.Framework
{
    public class CertificateNoteDO : BaseDO
    {
        private long _certificationPKID;

        private CertificationDO _certification;
        #region Primitive Properties

        protected virtual long CertificationPKID
        {
            get
            {
                return _certificationPKID;
            }
            set
            {
                if (_certificationPKID != value)
                {
                    // Example: Certification has ID 1 and the key is set to 2, so Certification
                    // becomes null and the key holds 2.
                    if (Certification != null && Certification.ID != value)
                    {
                        Certification = null;
                    }
                    _certificationPKID = value;
                }
            }
        }

        public virtual string LoginName { get; set; }

        public virtual DateTimeOffset? CreateTime { get; set; }

        #endregion
        #region Navigation Properties

        public virtual CertificationDO Certification
        {
            get
            {
                return _certification;
            }
            set
            {
                if (!object.ReferenceEquals(_certification, value))
                {
                    _certification = value;
                }
            }
        }

        #endregion
    }
}
