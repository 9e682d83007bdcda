/*
 * Carries the data for one operator change event to OnOperatorEventChange. Each constructor fills
 * only the fields one handler path reads; the rest keep their defaults (OpPKID 0, lists and
 * nullable values null). The list constructor goes with OperatorList and the facility constructor
 * with Facility. OpPKID with a CUD code goes with Opertor or operator-wide Certification, and a
 * CertPKID with a CUD code goes with single-certification Certification.
 */
using System.Collections.Generic;
using Cytebex.POC.Common;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.OperatorManagement
{
    public class OperatorEventArgs
    {
        public List<BaseDO> OpList { get; set; }

        public List<long> certList { get; set; }

        public long OpPKID { get; set; }

        /// <summary>
        /// Null selects the path that updates all of an operator's certifications.
        /// </summary>
        public long? CertPKID { get; set; }

        /// <summary>
        /// Nullable; copied as it is onto the CUDCode of the entities being saved.
        /// </summary>
        public short? CUDCode { get; set; }

        public List<string> WorkFacilities { get; set; }

        public OperatorEventChangeType EventType { get; set; }

        public OperatorEventArgs(OperatorEventChangeType EventType)
        {
            this.EventType = EventType;
        }

        public OperatorEventArgs(List<BaseDO> Op, short? CUDCode, OperatorEventChangeType EventType)
        {
            this.OpList = Op;
            this.CUDCode = CUDCode;
            this.EventType = EventType;
        }

        public OperatorEventArgs(long OpPKID, short? CUDCode, OperatorEventChangeType EventType)
        {
            this.OpPKID = OpPKID;
            this.CUDCode = CUDCode;
            this.EventType = EventType;
        }

        public OperatorEventArgs(long OpPKID, List<string> Facilities, OperatorEventChangeType EventType)
        {
            this.OpPKID = OpPKID;
            this.WorkFacilities = Facilities;
            this.EventType = EventType;
        }

        public OperatorEventArgs(short? CUDCode, long CertPKID, OperatorEventChangeType EventType)
        {
            this.CertPKID = CertPKID;
            this.CUDCode = CUDCode;
            this.EventType = EventType;
        }
    }
}
