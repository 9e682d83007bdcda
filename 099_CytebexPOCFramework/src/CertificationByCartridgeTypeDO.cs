/*
 * Joins one certification to one cartridge type, holding both keys publicly alongside the two
 * navigation objects. Each key setter clears its navigation object when the new key no longer
 * matches that object's ID, so a reassigned key cannot keep serving the old object.
 */
using System;
using System.CodeDom.Compiler;

namespace Cytebex.POC.Framework
{
    public class CertificationByCartridgeTypeDO : BaseDO
    {
    	#region Primitive properties

    	/// <summary>
    	/// Setting the same value has no effect. With Certification ID 3 and a new key of 8,
    	/// Certification becomes null and the key becomes 8. If Certification already had ID 8, it
    	/// is kept.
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
    	
    	/// <summary>
    	/// Reads the lowercase cartridgeType property rather than its field, so the check goes
    	/// through that virtual getter and any override of it.
    	/// </summary>
    	public virtual long CartridgeTypePKID
    	{
    	    get { return _cartridgeTypePKID; }
    	    set
    	    {
    	        if (_cartridgeTypePKID != value)
    	        {
    	            if (cartridgeType != null && cartridgeType.ID != value)
    	            {
    	                cartridgeType = null;
    	            }
    	            _cartridgeTypePKID = value;
    	        }
    	    }
        }
    	
    	public virtual System.DateTimeOffset? CreateTime { get; set; }

    	#endregion

    	#region Navigation properties

    	/// <summary>
    	/// Setting this object leaves CartridgeTypePKID as it was.
    	/// </summary>
    	public virtual CartridgeTypeDO cartridgeType
    	{
    	    get { return _cartridgeType; }
    	    set
    	    {
    	        if (!ReferenceEquals(_cartridgeType, value))
    	        {
    	            _cartridgeType = value;
    	        }
    	    }
        }
    	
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
    	
    	#endregion

    	#region Fields
    	
    	private long _certificationPKID;
    	private long _cartridgeTypePKID;
    	private CartridgeTypeDO _cartridgeType;
    	private CertificationDO _certification;	
    	#endregion
    }
}
