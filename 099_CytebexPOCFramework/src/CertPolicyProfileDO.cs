/*
 * Records one certification's policy profile: its start, completion and certification dates, note,
 * source, status, publish flags and dates, an active flag, and a list of competency-by-profile
 * entries. It links to its Certification through a protected key whose setter drops a loaded
 * Certification that no longer matches. The policy key is a plain number.
 */
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace Cytebex.POC.Framework
{
    public class CertPolicyProfileDO : BaseDO
    {
    	#region Primitive properties
		
		public virtual DateTime? StartDate { get; set; }
		
		public virtual DateTime? CompleteDate { get; set; }
		
		public virtual string Note { get; set; }
		
		public virtual string InputSource { get; set; }
		
		public virtual DateTime? CertifiedDate { get; set; }
		
		/// <summary>
		/// Plain key with no navigation or guard, so nothing here checks it against any loaded
		/// policy object.
		/// </summary>
		public virtual long CertPolicyPKID { get; set; }

		public virtual string NotificationInfo { get; set; }
    	
    	/// <summary>
    	/// When the new key differs from the old one and a loaded Certification has another ID, the
    	/// object is cleared before the key is stored. For example, with Certification ID 12 and
    	/// the key set to 15, Certification becomes null and the key becomes 15.
    	/// </summary>
    	protected virtual long CertificationPKID
    	{
    	    get { return _certificationPKID; }
    	    set
    	    {
    	        if (_certificationPKID != value)
    	        {
    	            if (Certification != null && Certification.ID != value)
    	            {
    	                Certification = null;
    	            }
    	            _certificationPKID = value;
    	        }
    	    }
        }
		
		public virtual DateTimeOffset? CreateTime { get; set; }
		
		public virtual string Status { get; set; }
		
		/// <summary>
		/// Non-nullable, unlike the publish flags and Active, so an unset profile reads false
		/// rather than null.
		/// </summary>
		public virtual bool Current { get; set; }
		
		public virtual bool? publishedToDevice { get; set; }
		
		public virtual bool? publishedToHealthStream { get; set; }
		
		public virtual DateTime? publishToDeviceDate { get; set; }
		
		public virtual DateTime? publishToHealthStreamDate { get; set; }

		public virtual bool? Active { get; set; }

		#endregion

		#region Navigation properties

		public virtual CertificationDO Certification
    	{
    	    get { return _certification; }
    	    set
    	    {
    	        if (!ReferenceEquals(_certification, value))
    	        {
    	            _certification = value;
    	        }
    	    }
        }
    	
    	public virtual ICollection<CompetencyByPolicyProfileDO> CompetencyByPolicyProfiles
    	{
    	    get { return _competencyByPolicyProfiles; }
    	    set
    	    {
    	        if (!ReferenceEquals(_competencyByPolicyProfiles, value))
    	        {
    	            _competencyByPolicyProfiles = value;
    	        }
    	    }
        }
    	#endregion

        #region Fields
    	private long _certificationPKID;
        private CertificationDO _certification;
        private ICollection<CompetencyByPolicyProfileDO> _competencyByPolicyProfiles;
    	#endregion
    }
}
