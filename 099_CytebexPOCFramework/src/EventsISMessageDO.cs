/*
 * Carries a terse code with a list of operation log entries.
 */
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
    public class EventsISMessageDO : BaseISMessageDO
    {
        public int TerseCode { get; set; }

        public List<OperationLogDO> OperationLogList { get; set; }
    }
}
