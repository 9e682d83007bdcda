/*
 * Mutable public fields; both test times stay null until set, unlike the other fields.
 */
using System;

namespace Cytebex.POC.DM.DataTrimming
{
    public class PartitionSchemaDTO
    {
        public DateTime? TestTimeStart;
        public DateTime? TestTimeEnd;
        public string SchemaName;
        public bool IsNew;
        public int CurrentCapacityDays;

        public PartitionSchemaDTO()
        {

        }
    }
}
