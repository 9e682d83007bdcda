/*
 * An order with accession, sample, patient and record identifiers, order type, provider and
 * service codes. Its ordering physician is held both as a protected key and as a loaded
 * PhysicianDO.
 */
using System;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// A test order from the LIS/HIS: accession number, patient, ordering provider and physician and the
    /// service ordered.
    /// </summary>
    public class OrderDO : BaseDO
    {
        #region Primitive properties

        public virtual string AccessionNum { get; set; }

        public virtual string SampleID { get; set; }

        public virtual string PatientID { get; set; }

        public virtual string MedicalRecordID { get; set; }

        public virtual string OrderType { get; set; }

        public virtual string OrderProviderID { get; set; }

        public virtual string ServiceProviderName { get; set; }

        public virtual string UniversalServiceID { get; set; }

        public virtual string TestServiceCode { get; set; }

        private Nullable<long> _orderPhysicianPKID;
        /// <summary>
        /// Example: with key 4 and a loaded OrderPhysician of ID 4, setting 9 leaves OrderPhysician
        /// null and the key at 9, while setting 4 again changes nothing.
        /// </summary>
        protected virtual Nullable<long> OrderPhysicianPKID
        {
            get { return _orderPhysicianPKID; }
            set
            {
                if (_orderPhysicianPKID != value)
                {
                    // A loaded OrderPhysician whose ID differs from the new key is dropped.
                    if (OrderPhysician != null && OrderPhysician.ID != value)
                    {
                        OrderPhysician = null;
                    }
                    _orderPhysicianPKID = value;
                }
            }
        }

        #endregion

        #region Navigation properties

        private PhysicianDO _orderPhysician;
        /// <summary>
        /// Only the reference is compared and stored, and OrderPhysicianPKID is not updated, so
        /// both must be set to keep them in step.
        /// </summary>
        public virtual PhysicianDO OrderPhysician
        {
            get { return _orderPhysician; }
            set
            {
                if (!ReferenceEquals(_orderPhysician, value))
                {
                    _orderPhysician = value;
                }
            }
        }

        #endregion
    }
}
