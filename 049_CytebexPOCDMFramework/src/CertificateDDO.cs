using System;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
	/// <summary>
	/// Domain object for Certificate
	/// </summary>
	///
	public class CertificateDDO : BaseDO
	{
		/// <summary>
		/// First name of operator
		/// </summary>
		public virtual string FirstName { get; set; }

        /// <summary>
        /// Middle name of operator
        /// </summary>
        public virtual string MiddleName {get;set;}
        /// <summary>
        /// OperatorPKID
        /// </summary>
        public virtual long OperatorPKID {get;set;}

		/// <summary>
		/// Last name of operator
		/// </summary>
		public virtual string LastName { get; set; }
        /// <summary>
        /// OperatorID
        /// </summary>
        public virtual string OperatorID { get; set; }

        /// <summary>
        /// MgrOperatorID
        /// </summary>
        public virtual string MgrOperatorID { get; set; }
        /// <summary>
        /// Email
        /// </summary>
        public virtual string Email { get; set; }
        /// <summary>
        /// IsManager
        /// </summary>
        public virtual string IsManager { get; set; }
        /// <summary>
        /// WorkPhone
        /// </summary>
        public virtual string WorkPhone { get; set; }
        /// <summary>
        /// RolePKID
        /// </summary>
        public virtual long RolePKID {get;set;}

        /// <summary>
        /// DeviceModelName
        /// </summary>
        public virtual string DeviceModelName { get; set; }
        /// <summary>
        /// LocationPKID
        /// </summary>
        public virtual long LocationPKID {get;set;}
        /// <summary>
        /// DeviceModelPKID
        /// </summary>
        public virtual long DeviceModelPKID {get;set;}

        /// <summary>
        /// Status
        /// </summary>
        public virtual string Status {get;set;}

        /// <summary>
        /// OriginalCertDate
        /// </summary>
        public virtual Nullable<DateTimeOffset> OriginalCertDate {get;set;}
        /// <summary>
        /// StartDate
        /// </summary>
        public virtual Nullable<DateTimeOffset> StartDate { get; set; }
        /// <summary>
        /// ExpirationDate
        /// </summary>
        public virtual Nullable<DateTimeOffset> ExpirationDate {get;set;}
        /// <summary>
        /// RoleName
        /// </summary>
        public virtual string RoleName {get;set;}
        /// <summary>
        /// RoleDescription
        /// </summary>
        public virtual string RoleDescription {get;set;}
        /// <summary>
        /// LastAcquisitionTime
        /// </summary>
        public virtual Nullable<DateTimeOffset> LastAcquisitionTime {get;set;}
        /// <summary>
        /// HomeLocation
        /// </summary>
        public virtual string HomeLocation {get;set;}
        /// <summary>
        /// Lockout
        /// </summary>
        public virtual Nullable<bool> Lockout { get; set; }
        /// <summary>
        /// OperatorLockout
        /// </summary>
        public virtual Nullable<bool> OperatorLockout { get; set; }
        /// <summary>
        /// Active
        /// </summary>
        public virtual string Active { get; set; }

        /// <summary>
        /// InitialCertDateFormated
        /// </summary>
        public virtual string InitialCertDateFormated{get;set;}
        /// <summary>
        /// StartDateFormated
        /// </summary>
        public virtual string StartDateFormated {get;set;}
        /// <summary>
        /// ExpirationDateFormated
        /// </summary>
        public virtual string ExpirationDateFormated {get;set;}


    }
}
