/*
 * Holds one operator certification entry, with the operator's identity and home location,
 * certification and expiration dates, profile name and version, phase and certifier, as virtual
 * settable properties.
 */
namespace Cytebex.POC.DM.Framework
{
	using System;
	using Cytebex.POC.Framework;

	public class OCMOprCertificationHstryDDO : BaseDO
	{
		public virtual System.Int64 ID { get; set; }
		
		public virtual System.Int64 OperatorPKID { get; set; }
		
		public virtual System.String OperatorID { get; set; }
		
		public virtual System.String FirstName { get; set; }
		
		public virtual System.String LastName { get; set; }
		
		public virtual System.String OperatorName { get; set; }
		
		/// <summary>
		/// CertExpirationDate and CertifiedDate are non-nullable, so an entry without them reads as
		/// default(DateTimeOffset) rather than null.
		/// </summary>
		public virtual System.DateTimeOffset CertExpirationDate { get; set; }
		
		public virtual System.Int64 LocationPKID { get; set; }
		
		public virtual System.String HomeLocationName { get; set; }
		
		public virtual System.DateTimeOffset CertifiedDate { get; set; }
		
		public virtual System.String ProfileName { get; set; }
		
		/// <summary>
		/// ProfileVersion is nullable, so an entry may carry a ProfileName with no version.
		/// </summary>
		public virtual System.Nullable<System.Int32> ProfileVersion { get; set; }
		
		public virtual System.String Comment { get; set; }
		
		public virtual System.Int64 DeviceModelPKID { get; set; }
		
		public virtual System.String DMDescription { get; set; }
		
		public virtual System.Int64 CertificationPKID { get; set; }
		
		public virtual System.String CertPhase { get; set; }
		
		public virtual System.String CertifyBy { get; set; }


	}

}
