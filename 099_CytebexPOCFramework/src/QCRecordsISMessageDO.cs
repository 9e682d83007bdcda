using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// The constructor starts with an empty list, never null.
    /// </summary>
    public class QCRecordsISMessageDO : BaseISMessageDO
    {
        public QCRecordsISMessageDO()
        {
            QCList = new List<QCRecordDO>();
        }

        /// <summary>
        /// Implement trigger event R01 Query Snapshot to Request DM for data: QCRecords
        /// </summary>
        public List<QCRecordDO> QCList { get; set; }
    }
}
