/*
 * Holds a start and end DateTime pair. The constructor copies both unchecked, so a start after the
 * end is kept as given. The parameterless constructor leaves both at DateTime.MinValue.
 */
using System;

namespace Cytebex.POC.DM.DataTrimming
{
    public class PartitionRangeDTO
    {
        private DateTime _startDt;
        private DateTime _endDt;

        public PartitionRangeDTO(DateTime startDt, DateTime endDt)
        {
            this._startDt = startDt;
            this._endDt = endDt;
        }

        public PartitionRangeDTO()
        {
            
        }

        public DateTime StartDt { get => _startDt; set => _startDt = value; }
        public DateTime EndDt { get => _endDt; set => _endDt = value; }

    }
}
