/*
 * A patient record as a BaseDO subclass, holding name parts, gender, birth date, record ID, race
 * and phone numbers. Its members are virtual, so subclasses can override them.
 */
using System;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// Remark: This class is not supported by cslascriptgen. Hand maintain this class until cslascriptgen supports this type.
    /// </summary>
    public class PatientDDO : BaseDO
    {
        #region Constructors...

        #endregion Constructors...

        #region Instance Variables

        #endregion

        #region Properties

        public virtual string FirstName { get; set; }
        public virtual string MiddleName { get; set; }
        public virtual string LastName { get; set; }
        /// <summary>
        /// FullName is stored on its own and is not built from the name parts.
        /// </summary>
        public virtual string FullName { get; set; }
        public virtual string Gender { get; set; }
        /// <summary>
        /// Nullable, so an unknown birth date stays null.
        /// </summary>
        public virtual DateTime? BirthDate { get; set; }

        public virtual string MedicalRecordID { get; set; }

        /// <summary>
        /// Protected, unlike the other members, so only this class and its subclasses can reach the
        /// address key.
        /// </summary>
        protected virtual long? AddressPKID { get; set; }

        public virtual string Race { get; set; }

        public virtual string HomePhone { get; set; }

        public virtual string WorkPhone { get; set; }

        public virtual string MobilePhone { get; set; }

        public virtual string datasource { get; set; }
        #endregion
    }
}
