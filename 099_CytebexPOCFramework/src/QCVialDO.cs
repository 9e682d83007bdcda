/*
 * Represents one physical vial of a QC lot, with its serial number, open and expiry dates, a scan
 * flag, and the QC records run from it. Its QCFileDefPKID key and QCFileDef reference follow the
 * shared rule. A key change clears a reference whose ID does not match, and assigning the
 * reference leaves the key as it is.
 */
using System;
using System.Collections.Generic;using System.ComponentModel.DataAnnotations;using System.ComponentModel.DataAnnotations.Schema;using System.Linq;

namespace Cytebex.POC.Framework
{
    public class QCVialDO : BaseDO 
    {
        public virtual String SerialNum {get;set;}
        private Nullable<long> _qCFileDefPKID;
        /// <summary>
        /// Protected key. Example: with a QCFileDef of ID 6 attached, assigning 6 keeps the
        /// reference, while assigning 2 clears it and stores 2.
        /// </summary>
        protected virtual Nullable<long> QCFileDefPKID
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
        public virtual Nullable<DateTimeOffset> OpenExpirationDate {get;set;}
        public virtual Nullable<DateTimeOffset> CreateTime {get;set;}
        public virtual Nullable<DateTimeOffset> VialOpenDate {get;set;}
        /// <summary>
        /// A plain bool, so a new vial reads false until it is marked as scanned.
        /// </summary>
        public virtual bool IsScanned {get;set;}
        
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
        
        /// <summary>
        /// Starts null. QC records also refer back through their own QCVial property, which nothing
        /// here sets.
        /// </summary>
        private ICollection<QCRecordDO> _qCRecords;
        public virtual ICollection<QCRecordDO> QCRecords 
        {
            get { return _qCRecords; }
            set
            {
                if(!object.ReferenceEquals(_qCRecords,value))
                {
                    _qCRecords = value;
                }
            }
            
        }
    }
}
