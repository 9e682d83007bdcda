/*
 * Groups QC records under one creation time, holding them in a QCRecords collection. The
 * collection starts null and changes only when a different collection instance is assigned, and
 * adding records to it does not set their QCRecordGroup reference.
 */
using System;
using System.Collections.Generic;using System.ComponentModel.DataAnnotations;using System.ComponentModel.DataAnnotations.Schema;using System.Linq;

namespace Cytebex.POC.Framework
{
    public class QCRecordGroupDO : BaseDO 
    {
        public virtual Nullable<DateTimeOffset> CreateTime {get;set;}
        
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
