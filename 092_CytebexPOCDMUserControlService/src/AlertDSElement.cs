/*
 * Holds one target record of type T together with a reference list of records of the same type,
 * where T must derive from BaseDO.
 */
using System.Collections.Generic;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.UserControlService
{
    public class AlertDSElement<T> where T : BaseDO
    {
        public AlertDSElement()
        {
        }
        public T TargetRecord { get; set; }
        public List<T> ReferenceSet { get; set; }
    }
}
