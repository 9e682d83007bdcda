using System.Data.SqlClient;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.SQLDataAcess
{
    /// <summary>
    /// Tells the column mapper how to read each result column; SMALLINT is not handled there.
    /// </summary>
    public enum ColTypeDef
    {
        ST,   //string;
        ST2BIGINT,
        BL,   //BOOL
        DT,  //date
        DTOFFSET,//datetime with offset
        BIGINT, //long
        INT,
        BIGINT2INT,
        DOUBLE,
        SMALLINT,
    }
}
