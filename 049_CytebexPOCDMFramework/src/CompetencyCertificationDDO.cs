using System;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
	/// <summary>
	/// Defines the Domain Model object for a competency certification
	/// </summary>
	public class CompetencyCertificationDDO : BaseDO
	{
        /// <summary>
        /// CertificationPKID
        /// </summary>
        public virtual long CertificationPKID { get; set; }
		/// <summary>
        /// IsInitial
		/// </summary>
        /// 
        public virtual bool IsInitial { get; set; }

        /// <summary>
        /// LockOut
        /// </summary>
        public virtual Nullable<bool> LockOut { get; set; }

        /// <summary>
        /// Expiration date
        /// </summary>
        public virtual Nullable<DateTimeOffset> ExpirationDate { get; set; }
        /// <summary>
        /// GrantedExpirationDate
        /// </summary>
        public virtual Nullable<DateTimeOffset> GrantedExpirationDate { get; set; }

        /// <summary>
        /// RolePKID
        /// </summary>
        public virtual long RolePKID { get; set; }

        /// <summary>
        /// RoleDescription
        /// </summary>
        public virtual string RoleDescription { get; set; }

        /// <summary>
        /// Operator PK
        /// </summary>
        public virtual long OperatorPKID { get; set; }

        /// <summary>
        /// FirstName
        /// </summary>
        public virtual string FirstName { get; set; }
        /// <summary>
        /// MiddleName
        /// </summary>
        public virtual string MiddleName { get; set; }
        /// <summary>
        /// LastName
        /// </summary>
        public virtual string LastName { get; set; }

        /// <summary>
        /// OperatorID
        /// </summary>
        public virtual string OperatorID { get; set; }

        /// <summary>
        /// DeviceModelPKID
        /// </summary>
        public virtual long DeviceModelPKID { get; set; }
        /// <summary>
        /// DeviceModelDescription
        /// </summary>
        public virtual string DeviceModelDescription { get; set; }

        /// <summary>
        /// Status
        /// </summary>
        public virtual string CompetencyStatus { get; set; }

        /// <summary>
        /// PolicyPKID
        /// </summary>
        public virtual Nullable<long> PolicyPKID { get; set; }

        /// <summary>
        /// HomeLocation
        /// </summary>
        public virtual string HomeLocation { get; set; }

        /// <summary>
        /// LocationPKID
        /// </summary>
        public virtual long LocationPKID { get; set; }
	}
}
