/*
 * Pairs one list update action with a list of operator entries.
 */
using System.Collections.Generic;

namespace Cytebex.POC.Framework.DMLMessage
{
    public class OperatorUpdateDMLDO : BaseISMessageDO
    {
        public ListUpdateAction UpdateAction { get; set; }

        public List<OperatorDMLDO> OperatorList { get; set; }
    }
}
