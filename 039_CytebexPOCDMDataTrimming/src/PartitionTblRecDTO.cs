/*
 * Public-field record whose times are non-nullable, so any unset time reads as DateTime.MinValue
 * rather than null.
 */
using System;

namespace Cytebex.POC.DM.DataTrimming
{
    public class PartitionTblRecDTO
    {
        public int Id;
        public DateTime CreateTimeStart;
        public DateTime CreateTimeEnd;
        public DateTime TestTimeStart;
        public DateTime TestTimeEnd;
        public string SchemaName;

        public PartitionTblRecDTO()
        {

        }
    }
}
