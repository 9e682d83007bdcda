/*
 * Stores one answer option of a test question: its text, a correctness marker held as a string,
 * and a link to the owning CertTest.
 */
using System;
using System.CodeDom.Compiler;

namespace Cytebex.POC.Framework
{
    public class CertTestOptionDO : BaseDO
    {
    	#region Primitive properties
    	
    	/// <summary>
    	/// Keeps the nullable question key and the CertTest object from diverging when the key
    	/// changes: a loaded CertTest with another ID is set to null first. Assigning CertTest does
    	/// not update this key.
    	/// </summary>
    	protected virtual long? CertTestPKID
    	{
    	    get { return _certTestPKID; }
    	    set
    	    {
    	        if (_certTestPKID != value)
    	        {
    	            if (CertTest != null && CertTest.ID != value)
    	            {
    	                CertTest = null;
    	            }
    	            _certTestPKID = value;
    	        }
    	    }
        }
		
		public virtual string OptionText { get; set; }
		
		public virtual string IsCorrect { get; set; }
		
		public virtual DateTimeOffset? CreateTime { get; set; }

    	#endregion

    	#region Navigation properties

    	public virtual CertTestDO CertTest
    	{
    	    get { return _certTest; }
    	    set
    	    {
    	        if (!ReferenceEquals(_certTest, value))
    	        {
    	            _certTest = value;
    	        }
    	    }
        }
    	#endregion

    	#region Fields

    	private long? _certTestPKID;
    	private CertTestDO _certTest;
    	#endregion
    }
}
