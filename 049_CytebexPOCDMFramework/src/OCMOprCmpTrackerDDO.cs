/*
 * Holds tracking state for one operator on one device model and location, grouping profile and
 * recertification profile keys, criteria, credit counts, tracking window, certification phase and
 * status, and certification dates into plain settable properties with no logic.
 */
namespace Cytebex.POC.DM.Framework
{
	using System;
	using Cytebex.POC.Framework;

	public class OCMOprCmpTrackerDDO : BaseDO
	{
		public virtual System.String TrackerID { get; set; }
		
		public virtual System.Int64 OperatorPKID { get; set; }
		
		public virtual System.Nullable<System.Int64> OprCmpPKID { get; set; }
		
		public virtual System.Int64 LocationPKID { get; set; }
		
		public virtual System.Int64 DeviceModelPKID { get; set; }
		
		public virtual System.Nullable<System.Int64> ProfilePKID { get; set; }
		
		public virtual System.String OperatorID { get; set; }
		
		public virtual System.String DeviceModelName { get; set; }
		
		public virtual System.String DMDescription { get; set; }
		
		public virtual System.String OperatorName { get; set; }
		
		public virtual System.String FirstName { get; set; }
		
		public virtual System.String LastName { get; set; }
		
		public virtual System.String LocationName { get; set; }
		
		public virtual System.String ProfileName { get; set; }
		
		public virtual System.String CriteriaName { get; set; }
		
		/// <summary>
		/// Credit, HasCriteria and InWindow are Int32 values, not bools, so a check must compare
		/// numbers, and each reads 0 when unset.
		/// </summary>
		public virtual System.Int32 Credit { get; set; }
		
		public virtual System.Int32 HasCriteria { get; set; }
		
		/// <summary>
		/// These three criteria keys are not virtual, unlike the other members, so a subclass
		/// cannot override them.
		/// </summary>
		public System.Nullable<System.Int64> CriteriaPKID { get; set; }
		
		public System.Nullable<System.Int64> CriteriaCategoryPKID { get; set; }
		
		public System.Nullable<System.Int64> CriteriaSubCategoryPKID { get; set; }
		
		/// <summary>
		/// TrackingStartDate and TrackingEndDate are set independently and may each be null.
		/// </summary>
		public virtual System.Nullable<System.DateTimeOffset> TrackingStartDate { get; set; }
		
		public virtual System.Nullable<System.DateTimeOffset> TrackingEndDate { get; set; }
		
		public virtual System.String ProfileSource { get; set; }
		
		public virtual System.String RecertProfileSource { get; set; }
		
		public virtual System.Nullable<System.Int64> RecertProfilePKID { get; set; }
		
		public virtual System.Nullable<System.Int64> CertificationPKID { get; set; }
		
		public virtual System.Nullable<System.DateTimeOffset> CertExpirationDate { get; set; }
		
		public virtual System.String CertPhase { get; set; }
		
		public virtual System.String Status { get; set; }
		
		/// <summary>
		/// AutoCertEnabled is a plain bool, so it reads false when unset, unlike the nullable
		/// fields around it.
		/// </summary>
		public virtual System.Boolean AutoCertEnabled { get; set; }
		
		public virtual System.Int32 InWindow { get; set; }
		
		public virtual System.String CertifiedBy { get; set; }
		
		public virtual System.Nullable<System.DateTimeOffset> OriginalCertDate { get; set; }
		
		public virtual System.Nullable<System.DateTimeOffset> LastCertifiedDate { get; set; }
		
		public virtual System.Nullable<System.DateTimeOffset> UpdateTime { get; set; }


	}

}
