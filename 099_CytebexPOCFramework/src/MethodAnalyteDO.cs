/*
 * Data object that pairs a method with an analyte. It carries a measured flag, a value type, an
 * order number and a creation time, and it lists its per-cartridge-type placements. Both keys are
 * protected, required longs that start at 0, and each setter clears the matching loaded Method or
 * Analyte when that object's ID differs from the new key. The loaded objects are skipped by
 * serialization, but the collection field is not marked.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.Framework
{
    public class MethodAnalyteDO : BaseDO
    {
        public virtual bool? IsMeasured
        {
            get;
            set;
        }
        
        public virtual string ValueType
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

        private long _methodPKID;
        /// <summary>
        /// Only a different value triggers any work. Changing 0 to 7 with no Method loaded just
        /// stores 7; if a Method with ID 3 is loaded, it is cleared first.
        /// </summary>
        protected virtual long MethodPKID
        {
            get{return _methodPKID;}
            set
            {
                if (_methodPKID != value)
                    { 
                        if(Method != null)
                	    {
    			            if(Method.ID != value)
    			            {
    				            Method = null;
    			            }
                        }
                    	_methodPKID = value;
                    }
            }
        }
        private long _analytePKID;
        /// <summary>
        /// Same rule for Analyte: a loaded Analyte whose ID already equals the new key is kept.
        /// </summary>
        protected virtual long AnalytePKID
        {
            get{return _analytePKID;}
            set
            {
                if (_analytePKID != value)
                    { 
                        if(Analyte != null)
                	    {
    			            if(Analyte.ID != value)
    			            {
    				            Analyte = null;
    			            }
                        }
                    	_analytePKID = value;
                    }
            }
        }
        
    	[NonSerialized]
    	private AnalyteDO _analyte;
        /// <summary>
        /// Assigning Analyte does not set AnalytePKID.
        /// </summary>
        public virtual AnalyteDO Analyte 
        {
            get{return _analyte;}
    		set
    		{
                if(!ReferenceEquals( _analyte, value))
                {
                    _analyte = value;
                }
            }
        }
        
    	[NonSerialized]
    	private MethodDO _method;
        public virtual MethodDO Method 
        {
            get{return _method;}
    		set
    		{
                if(!ReferenceEquals( _method, value))
                {
                    _method = value;
                }
            }
        }

    	private ICollection<MethodAnalyteByCartridgeTypeDO> _methodAnalyteByCartridgeTypes;
        /// <summary>
        /// Rows of MethodAnalyteByCartridgeTypeDO. The setter stores the reference only and does
        /// not set MethodAnalytePKID on the items.
        /// </summary>
        public virtual ICollection<MethodAnalyteByCartridgeTypeDO> MethodAnalyteByCartridgeTypes
        {
            get{return _methodAnalyteByCartridgeTypes;}
    		set
    		{
                if(!ReferenceEquals( _methodAnalyteByCartridgeTypes, value))
                {
                    _methodAnalyteByCartridgeTypes = value;
                }
            }
        }

        #endregion
    }
}
