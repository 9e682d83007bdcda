/*
 * Physician data object with contact and name fields and two navigation collections, orders and
 * patient ADT entries. Each collection setter replaces its field only when a different instance is
 * assigned.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
    public class PhysicianDO : BaseDO
    {
        #region fields
        /// <summary>
        /// Both collections are null until assigned, and no empty collection is created, so callers
        /// must check Orders and PatientADTs for null before enumerating them.
        /// </summary>
        private ICollection<OrderDO> _orders = null;
        private ICollection<PatientADTDO> _patientADTs = null;
        #endregion
        #region properties
        public virtual string PhysicianID
        { get; set; }
        public virtual string Phone
        { get; set; }
        public virtual string Title
        { get; set; }
        public virtual string Suffix
        { get; set; }
        public virtual string Address
        { get; set; }
        public virtual Nullable<DateTimeOffset> CreateTime
        { get; set; }
        public virtual string FirstName
        { get; set; }
        public virtual string LastName
        { get; set; }
        public virtual string MidleName
        { get; set; }
        public virtual ICollection<OrderDO> Orders
        {
            get
            {
                return _orders ;
            }
            set
            {
                // Compares references, not contents, so a new collection holding the same items
                // still replaces the field.
                if (!object.ReferenceEquals(_orders, value))
                {
                    _orders = value;
                }
            }
        }
        public virtual ICollection<PatientADTDO> PatientADTs
        {
            get
            {
                return _patientADTs ;
            }
            set
            {
                if (!object.ReferenceEquals(_patientADTs, value))
                {
                    _patientADTs = value;
                }
            }
        }
        #endregion
        #region constructors
        public PhysicianDO() :base()
        {
        }
        #endregion
    }
}
