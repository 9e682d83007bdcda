/*
 * Base of the data-contract test records, adding environment, result notes, internal simulators
 * and a device DTO to the shared fields. The constructor only forwards to its base, so all four
 * additions stay null until assigned. Each of them is a data member.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework
{
    [DataContract]
    public class DFTestRecordInputDTO : BaseTestRecordInputDTO
    {
        public DFTestRecordInputDTO(OperatorInputDTO opr, ReagentInputDTO reagent, TestItemInputDTO[] testItems, 
            string key, DateTimeOffset testTime, TestResultType testTypeName, 
            ResultStatus status, bool isTraining)
            : base(opr, reagent, testItems, key, testTime, testTypeName, status, isTraining)
        {
            
        }

        [DataMember]
        public EnvInputDTO Environment { get; set; }
        [DataMember]
        public List<ResultNoteInputDTO> ResultNotes { get; set; }

        [DataMember]
        public List<InternalSIMInputDTO> InternalSimulators { get; set; }
        [DataMember]
        public DragonFlyDeviceDTO DragonflyDeviceDTO { get; set; }
    }
}
