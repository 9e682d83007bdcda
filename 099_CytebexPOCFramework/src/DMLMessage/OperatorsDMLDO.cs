using System.Collections.Generic;

namespace Cytebex.POC.Framework.DMLMessage
{
    /// <summary>
    /// Each entry carries its own UpdateAction, so one message can mix update kinds.
    /// </summary>
    public class OperatorsDMLDO : BaseISMessageDO
    {
        /// <summary>
        /// Many QRD, OBX Segment in this List
        /// </summary>
        public List<OperatorUpdateDMLDO> UpdateList { get; set; }
    }
}
