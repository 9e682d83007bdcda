using System;
namespace Cytebex.POC.Framework
{
    /// <summary>
    /// DataObject for the TrainingMaterial data object.
    /// </summary>
    public partial class TrainingMaterialDO
        : BaseDO
    {
        /// <summary>
        /// Text of Training Material section
        /// </summary>
        public virtual string SectionText { get; set; }
        private System.Nullable<System.Int64> _certificationPKID;
        /// <summary>
        /// Protected Foreign key for the 
        /// TrainingMaterial ==> Certification relationship.
        /// </summary>        
        protected virtual System.Nullable<System.Int64> CertificationPKID
        {
            get { return _certificationPKID; }
            set
            {
                if (_certificationPKID != value)
                {
                    // A loaded Certification with a different ID is detached when the key changes,
                    // keeping key and reference consistent. The key is protected, so only this
                    // class or subclasses can move it.
                    if (this.Certification != null && this.Certification.ID != value)
                    {
                        this.Certification = null;
                    }
                    _certificationPKID = value;
                }
            }
        }
        /// <summary>
        /// Point of creation of the training material.  I.E. the timestamp that
        /// the object was created in it's current instance.
        /// </summary>
        public virtual System.Nullable<System.DateTimeOffset> CreateTime { get; set; }
        private CertificationDO _certification;
        /// <summary>
        /// Public property for the TrainingMaterialDO ==> CertificationDO relationship.
        /// </summary>
        public virtual CertificationDO Certification
        {
            get { return _certification; }
            set
            {
                // Setting Certification does not write CertificationPKID; the key keeps whatever
                // value it had.
                if (!(object.ReferenceEquals(_certification, value)))
                {
                    _certification = value;
                }
            }
        }
    }
}
