using System.Collections.Generic;

namespace Cytebex.POC.Framework.DMLMessage
{
    /// <summary>
    /// Each entry carries its own UpdateAction.
    /// </summary>
    public class PatientsDMLDO : BaseISMessageDO
    {
        /// <summary>
        /// Many QRD, OBX Segment in this List
        /// </summary>
        public List<PatientUpdateDMLDO> PatientList { get; set; }
    }
}
