/*
 * Holds the edition name of a SQL Server instance.
 */
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    public class SQLServerInfoDO : BaseDO
    {
        public string SQLServerEdition { get; set; }
    }
}
