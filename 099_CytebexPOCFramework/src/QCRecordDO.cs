/*
 * Records one QC run. It ties together a QC file definition, a test record, a QC record group and
 * a QC vial, with a result status, sample details and an omit flag. All four relations use
 * protected nullable keys paired with public references. A key change that the attached
 * reference's ID does not match sets that reference to null before the key is stored. Setting a
 * reference never writes the key, so after attaching a reference the key may still hold an older
 * value.
 */
using System;
using System.Collections.Generic;using System.ComponentModel.DataAnnotations;using System.ComponentModel.DataAnnotations.Schema;using System.Linq;

namespace Cytebex.POC.Framework
{
    public class QCRecordDO : BaseDO 
    {
        private Nullable<long> _qCFileDefPKID;
        /// <summary>
        /// Protected, so outside code sees this relation only through QCFileDef. Example: with a
        /// QCFileDef of ID 10 attached, changing the key to 11 sets QCFileDef to null and stores
        /// 11. Changing the key back to 10 restores nothing, and the reference stays null.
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
        private Nullable<long> _testRecordPKID;
        /// <summary>
        /// Same rule for TestRecord. Assigning null drops an attached TestRecord, because its ID
        /// has a value.
        /// </summary>
        protected virtual Nullable<long> TestRecordPKID
        {
			get { return _testRecordPKID; }
            set
            {
                if (_testRecordPKID != value)
                {
                    if (this.TestRecord != null && this.TestRecord.ID != value) 
                    {
                        this.TestRecord = null;
                    }
                    _testRecordPKID = value;
                }
           }
        }
        public virtual String ResultStatus {get;set;}
        private Nullable<long> _qCRecordGroupPKID;
        /// <summary>
        /// Links this record to a group whose QCRecordGroupDO.QCRecords collection holds the other
        /// side. This setter does not touch that collection.
        /// </summary>
        protected virtual Nullable<long> QCRecordGroupPKID
        {
			get { return _qCRecordGroupPKID; }
            set
            {
                if (_qCRecordGroupPKID != value)
                {
                    if (this.QCRecordGroup != null && this.QCRecordGroup.ID != value) 
                    {
                        this.QCRecordGroup = null;
                    }
                    _qCRecordGroupPKID = value;
                }
           }
        }
        public virtual Nullable<DateTimeOffset> CreateTime {get;set;}
        private Nullable<long> _qCVialPKID;
        /// <summary>
        /// Same rule for QCVial. The vial's own QCRecords collection is not updated here.
        /// </summary>
        protected virtual Nullable<long> QCVialPKID
        {
			get { return _qCVialPKID; }
            set
            {
                if (_qCVialPKID != value)
                {
                    if (this.QCVial != null && this.QCVial.ID != value) 
                    {
                        this.QCVial = null;
                    }
                    _qCVialPKID = value;
                }
           }
        }
        public virtual String QCOriginalSampleID {get;set;}
        public virtual String QCSampleSource {get;set;}
        public virtual String QCSpecies {get;set;}
        /// <summary>
        /// Nullable, so a record may have no omit decision at all (null), as well as true or false.
        /// </summary>
        public virtual Nullable<bool> IsOmitted {get;set;}
        
        private QCFileDefDO _qCFileDef;
        public virtual QCFileDefDO QCFileDef 
        {
            get { return _qCFileDef; }
            set
            {
                // Reference equality decides whether the stored object is replaced. QCFileDefPKID
                // keeps its value either way.
                if(!object.ReferenceEquals(_qCFileDef,value))
                {
                    _qCFileDef = value;
                }
            }
            
        }
        
        private QCRecordGroupDO _qCRecordGroup;
        public virtual QCRecordGroupDO QCRecordGroup 
        {
            get { return _qCRecordGroup; }
            set
            {
                if(!object.ReferenceEquals(_qCRecordGroup,value))
                {
                    _qCRecordGroup = value;
                }
            }
            
        }
        
        private TestRecordDO _testRecord;
        public virtual TestRecordDO TestRecord 
        {
            get { return _testRecord; }
            set
            {
                if(!object.ReferenceEquals(_testRecord,value))
                {
                    _testRecord = value;
                }
            }
            
        }
        
        private QCVialDO _qCVial;
        public virtual QCVialDO QCVial 
        {
            get { return _qCVial; }
            set
            {
                if(!object.ReferenceEquals(_qCVial,value))
                {
                    _qCVial = value;
                }
            }
            
        }
    }
}
