/*
 * Holds one question text that belongs to a certification, together with the list of its answer
 * options. Only the key's setter reconciles the nullable certification key with the Certification
 * object.
 */
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace Cytebex.POC.Framework
{
    public class CertTestDO : BaseDO
    {
    	#region Primitive properties
		
		public virtual string QuestionText { get; set; }
    	
    	/// <summary>
    	/// Setting the key to null clears a loaded Certification whose ID has a value, because the
    	/// lifted comparison with null is true. A changed non-null key clears it only when the IDs
    	/// differ.
    	/// </summary>
    	protected virtual long? CertificationPKID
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
    	/// Replaced only as a whole collection; the guard skips reassigning the same reference and
    	/// does not touch the options' own CertTest links.
    	/// </summary>
    	public virtual ICollection<CertTestOptionDO> CertTestOptions
    	{
    	    get { return _certTestOptions; }
    	    set
    	    {
    	        if (!ReferenceEquals(_certTestOptions, value))
    	        {
    	            _certTestOptions = value;
    	        }
    	    }
        }
    	#endregion

    	#region Fields

    	private long? _certificationPKID;
    	private CertificationDO _certification;
    	private ICollection<CertTestOptionDO> _certTestOptions;
    	#endregion
    }
}
