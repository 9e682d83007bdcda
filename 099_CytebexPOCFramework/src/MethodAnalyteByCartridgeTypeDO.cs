/*
 * Data object that places a method analyte on a cartridge type, with an order number, an optional
 * disciplinary link and a creation time. Unlike most of these objects, its keys are public. The
 * cartridge type key is a plain auto-property, so the cartridge type object is only re-checked
 * inside the MethodAnalytePKID setter. The loaded objects are excluded from serialization.
 */
using System;
using System.Linq.Expressions;
using Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.Framework
{
    public class MethodAnalyteByCartridgeTypeDO : BaseDO
    {
        /// <summary>
        /// Setting this key alone does not clear CartridgeType. A mismatch is only acted on the
        /// next time MethodAnalytePKID changes.
        /// </summary>
        public virtual long CartridgeTypePKID
        {
            get;
            set;
        }
        
        public virtual int? OrderNumber
        {
            get;
            set;
        }
        
        public virtual DateTimeOffset? CreateTime
        {
            get;
            set;
        }


        #region Relations

        private long _methodAnalytePKID;
        /// <summary>
        /// On a change, it first drops CartridgeType if its ID differs from the current
        /// CartridgeTypePKID, then drops MethodAnalyte if its ID differs from the new value, and
        /// then stores the value. Example: with CartridgeTypePKID 8, CartridgeType.ID 6,
        /// MethodAnalyte.ID 5 and key 5, setting 5 does nothing, while setting 9 clears both
        /// objects and stores 9.
        /// </summary>
        public virtual long MethodAnalytePKID
        {
            get{return _methodAnalytePKID;}
            set
            {
                if (_methodAnalytePKID != value)
                    { 
                        // This compares against CartridgeTypePKID rather than value, so it checks
                        // the cartridge key that is already stored.
                        if(CartridgeType != null)
                	    {
    			            if(CartridgeType.ID != CartridgeTypePKID)
    			            {
    				            CartridgeType = null;
    			            }
                        }
                    	if(MethodAnalyte != null)
                	    {
    			            if(MethodAnalyte.ID != value)
    			            {
    				            MethodAnalyte = null;
    			            }
                        }
                    	_methodAnalytePKID = value;
                    }
            }
        }
        private long? _disciplinaryPKID;
        /// <summary>
        /// Nullable and public. A loaded Disciplinary with a different ID is cleared before the new
        /// key is stored.
        /// </summary>
        public virtual long? DisciplinaryPKID
        {
            get{return _disciplinaryPKID;}
            set
            {
                if (_disciplinaryPKID != value)
                    { 
                        if(Disciplinary != null)
                	    {
    			            if(Disciplinary.ID != value)
    			            {
    				            Disciplinary = null;
    			            }
                        }
                    	_disciplinaryPKID = value;
                    }
            }
        }
        
    	[NonSerialized]
    	private CartridgeTypeDO _cartridgeType;
        /// <summary>
        /// Setting CartridgeType does not update CartridgeTypePKID.
        /// </summary>
        public virtual CartridgeTypeDO CartridgeType 
        {
            get{return _cartridgeType;}
    		set
    		{
                if(!ReferenceEquals( _cartridgeType, value))
                {
                    _cartridgeType = value;
                }
            }
        }
        
    	[NonSerialized]
    	private DisciplinaryDO _disciplinary;
        public virtual DisciplinaryDO Disciplinary 
        {
            get{return _disciplinary;}
    		set
    		{
                if(!ReferenceEquals( _disciplinary, value))
                {
                    _disciplinary = value;
                }
            }
        }
        
    	[NonSerialized]
    	private MethodAnalyteDO _methodAnalyte;
        public virtual MethodAnalyteDO MethodAnalyte 
        {
            get{return _methodAnalyte;}
    		set
    		{
                if(!ReferenceEquals( _methodAnalyte, value))
                {
                    _methodAnalyte = value;
                }
            }
        }

        #endregion
    }
}
