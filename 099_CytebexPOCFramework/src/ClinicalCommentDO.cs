/*
 * Attaches a clinical comment text to one patient ADT record, with an optional commenter key and a
 * creation time.
 */
using System;
using System.CodeDom.Compiler;

namespace Cytebex.POC.Framework
{
    public class ClinicalCommentDO : BaseDO
    {
    	#region Primitive properties
    	
    	/// <summary>
    	/// Protected key reconciled with PatientADT: changing it to a value other than the loaded
    	/// object's ID drops that object before the key is stored.
    	/// </summary>
    	protected virtual long PatientADTPKID
    	{
    	    get { return _patientADTPKID; }
    	    set
    	    {
    	        if (_patientADTPKID != value)
    	        {
    	            if (PatientADT != null && PatientADT.ID != value)
    	            {
    	                PatientADT = null;
    	            }
    	            _patientADTPKID = value;
    	        }
    	    }
        }
		
		public virtual string ClinicalComment { get; set; } 
		
		/// <summary>
		/// Plain nullable key with no navigation, so no object is cleared when it changes.
		/// </summary>
		protected virtual long? CommentorPKID { get; set; }
		
		public virtual DateTimeOffset? CreateTime { get; set; }

    	#endregion

    	#region Navigation properties

    	public virtual PatientADTDO PatientADT
    	{
    	    get { return _patientADT; }
    	    set
    	    {
    	        if (!ReferenceEquals(_patientADT, value))
    	        {
    	            _patientADT = value;
    	        }
    	    }
        }
    	#endregion

    	#region Fields

    	private long _patientADTPKID;
    	private PatientADTDO _patientADT;
    	#endregion
    }
}
