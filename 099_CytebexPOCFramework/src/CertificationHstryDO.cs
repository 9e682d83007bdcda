/*
 * Keeps a history entry for a certification: location, certified and expiration dates, profile
 * name and version, comment, who certified it and the phase, plus a list of profile-history rows.
 * Changing the certification key clears a loaded Certification with another ID. The device-model
 * key is a plain number with no navigation.
 */
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace Cytebex.POC.Framework
{
    public class CertificationHstryDO : BaseDO
    {
    	#region Primitive properties
		
		public virtual string LocationName { get; set; }
		
		/// <summary>
		/// This date, ExpirationDate and CreateTime are non-nullable, so an entry built without
		/// setting them holds the default DateTimeOffset value rather than null.
		/// </summary>
		public virtual System.DateTimeOffset CertifiedDate { get; set; }
		
		public virtual int? OCMProfileVersion { get; set; }
		
		public virtual string OCMProfileName { get; set; }
		
		public virtual string Comment { get; set; }
		
		public virtual System.DateTimeOffset ExpirationDate { get; set; }
		
		public virtual long DeviceModelPKID { get; set; }
		
		public virtual System.DateTimeOffset CreateTime { get; set; }
    	
    	/// <summary>
    	/// Public, so callers may set the key on its own. For example, with Certification ID 20
    	/// loaded and the key set to 21, Certification is null until it is loaded again.
    	/// </summary>
    	public virtual long CertificationPKID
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
		
		public virtual string CertifyBy { get; set; }
		
		public virtual string CertPhase { get; set; }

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
    	
    	/// <summary>
    	/// Swapped only by reference; the child rows keep their own CertificationHstryPKID values.
    	/// </summary>
    	public virtual ICollection<CertificationProfileHstryDO> CertificationProfileHstries
    	{
    	    get { return _certificationProfileHstries; }
    	    set
    	    {
    	        if (!ReferenceEquals(_certificationProfileHstries, value))
    	        {
    	            _certificationProfileHstries = value;
    	        }
    	    }
        }
    	#endregion

    	#region Fields
    	private long _certificationPKID;
    	private CertificationDO _certification;
    	private ICollection<CertificationProfileHstryDO> _certificationProfileHstries;
    	#endregion
    }
}
