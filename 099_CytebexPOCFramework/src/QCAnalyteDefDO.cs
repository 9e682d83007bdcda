/*
 * Holds one analyte's expected QC values for a QC file definition, and links it to a QCFileDefDO,
 * an AnalyteDO and a WestgardDO. Each relation is stored twice: once as a numeric key and once as
 * an object reference. If a key changes to a value that the attached reference's ID does not
 * match, that reference is set to null, so a key change never leaves the old object attached.
 * Setting a reference never changes its key, so a caller that attaches an object must set the key
 * too if the two are to agree.
 */
using System;
using System.Collections.Generic;using System.ComponentModel.DataAnnotations;using System.ComponentModel.DataAnnotations.Schema;using System.Linq;

namespace Cytebex.POC.Framework
{
    public class QCAnalyteDefDO : BaseDO 
    {
        private long _qCFileDefPKID;
        /// <summary>
        /// Public key to the owning QC file definition. Example: with a QCFileDef of ID 5 attached,
        /// assigning 7 sets QCFileDef to null and stores 7. Assigning 5 instead keeps the
        /// reference. Assigning the current key again does nothing at all.
        /// </summary>
        public virtual long QCFileDefPKID
        {
			get { return _qCFileDefPKID; }
            set
            {
                if (_qCFileDefPKID != value) 
                {
                    if (this.QCFileDef != null && this.QCFileDef.ID != value) 
                    {
                        this.QCFileDef = null;
                    }
                    _qCFileDefPKID = value;
                }
            }
        }
        private Nullable<long> _analytePKID;
        /// <summary>
        /// Protected, so only this class and its subclasses can assign the analyte key. Assigning
        /// null drops an attached Analyte whose ID has a value, because the lifted comparison
        /// treats null and a number as unequal.
        /// </summary>
        protected virtual Nullable<long> AnalytePKID
        {
			get { return _analytePKID; }
            set
            {
                if (_analytePKID != value)
                {
                    if (this.Analyte != null && this.Analyte.ID != value) 
                    {
                        this.Analyte = null;
                    }
                    _analytePKID = value;
                }
           }
        }
        public virtual Nullable<decimal> ExpectedMean {get;set;}
        private Nullable<long> _westgardPKID;
        /// <summary>
        /// Follows the same key and reference rule as AnalytePKID, applied to the Westgard
        /// reference.
        /// </summary>
        protected virtual Nullable<long> WestgardPKID
        {
			get { return _westgardPKID; }
            set
            {
                if (_westgardPKID != value)
                {
                    if (this.Westgard != null && this.Westgard.ID != value) 
                    {
                        this.Westgard = null;
                    }
                    _westgardPKID = value;
                }
           }
        }
        public virtual Nullable<DateTimeOffset> CreateTime {get;set;}
        public virtual Nullable<decimal> ExpectedLimitLow {get;set;}
        public virtual Nullable<decimal> ExpectedLimitHigh {get;set;}
        public virtual String Type {get;set;}
        public virtual Nullable<decimal> User2SD {get;set;}
        public virtual Nullable<decimal> UserMean {get;set;}
        public virtual Nullable<bool> status {get;set;}
        public virtual String Unit {get;set;}
        
        private AnalyteDO _analyte;
        public virtual AnalyteDO Analyte 
        {
            get { return _analyte; }
            set
            {
                // Compares by reference, so assigning a distinct instance with the same ID still
                // replaces the stored object. AnalytePKID is left as it was.
                if(!object.ReferenceEquals(_analyte,value))
                {
                    _analyte = value;
                }
            }
            
        }
        
        private QCFileDefDO _qCFileDef;
        public virtual QCFileDefDO QCFileDef 
        {
            get { return _qCFileDef; }
            set
            {
                if(!object.ReferenceEquals(_qCFileDef,value))
                {
                    _qCFileDef = value;
                }
            }
            
        }
        
        private WestgardDO _westgard;
        public virtual WestgardDO Westgard 
        {
            get { return _westgard; }
            set
            {
                if(!object.ReferenceEquals(_westgard,value))
                {
                    _westgard = value;
                }
            }
            
        }
    }
}
