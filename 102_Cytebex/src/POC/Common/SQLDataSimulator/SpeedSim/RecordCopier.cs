/*
 * Copy takes a test record, does not read it, and always returns zero.
 */
using System.Data.SqlClient;
using Cytebex.POC.Common.SQLDataEntity;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.SQLDataSimulator.SpeedSim
{
    public class RecordCopier
    {
        public int Copy ( TestRecordDO record )
        {
            int result = 0 ;
            return result ;
        }
    }
}
