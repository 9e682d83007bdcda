/*
 * Stores one profile-history row under a certification history entry: device model, criteria
 * category and subcategory keys, version, status, details, comment, source and event time. Only
 * the parent history key is reconciled with an object; the other keys are plain numbers.
 */
using System;
using System.CodeDom.Compiler;

namespace Cytebex.POC.Framework
{
    public class CertificationProfileHstryDO : BaseDO
    {
    	#region Primitive properties

        /// <summary>
        /// Changing this key clears a loaded CertificationHstry whose ID differs and then stores
        /// the key; setting the same value leaves everything as it is.
        /// </summary>
        public virtual long CertificationHstryPKID
    	{
    	    get { return _certificationHstryPKID; }
    	    set
    	    {
    	        if (_certificationHstryPKID != value)
    	        {
    	            if (CertificationHstry != null && CertificationHstry.ID != value)
    	            {
    	                CertificationHstry = null;
    	            }
    	            _certificationHstryPKID = value;
    	        }
    	    }
        }
    	
    	public virtual long DeviceModelPKID { get; set; }
		
		public virtual long CriteriaCategoryPKID { get; set; }
		
		public virtual long CriteriaSubCategoryPKID { get; set; }
		
		/// <summary>
		/// Version is text here, unlike the nullable integer OCMProfileVersion on the parent
		/// history row.
		/// </summary>
		public virtual string Version { get; set; }
		
		public virtual string Status { get; set; }
		
		public virtual string SuperUser { get; set; }
		
		public virtual string CriteriaDetails { get; set; }
		
		public virtual string Comment { get; set; }
		
		/// <summary>
		/// Non-nullable, while EventTime is nullable, so only the event time can actually be
		/// absent.
		/// </summary>
		public virtual System.DateTimeOffset CreateTime { get; set; }
		
		public virtual string Source { get; set; }
		
		public virtual System.DateTimeOffset? EventTime { get; set; }

    	#endregion

    	#region Navigation properties

    	public virtual CertificationHstryDO CertificationHstry
    	{
    	    get { return _certificationHstry; }
    	    set
    	    {
    	        if (!ReferenceEquals(_certificationHstry, value))
    	        {
    	            _certificationHstry = value;
    	        }
    	    }
        }
    	#endregion

    	#region Fields
        private long _certificationHstryPKID;
        private CertificationHstryDO _certificationHstry;
    	#endregion
    }
}
