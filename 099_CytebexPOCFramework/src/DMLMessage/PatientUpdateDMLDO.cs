/*
 * Pairs one list update action with a list of patient entries.
 */
using System.Collections.Generic;

namespace Cytebex.POC.Framework.DMLMessage
{
    public class PatientUpdateDMLDO : BaseISMessageDO
    {
        public ListUpdateAction UpdateAction { get; set; }

        public List<PatientDMLDO> PatientList { get; set; }
    }
}
