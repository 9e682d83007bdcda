/*
 * Adds an ExtraItems list to the base test record. The constructor only forwards its eight
 * arguments, so ExtraItems stays null until assigned.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework
{
    [DataContract]
    public class CommonResultInputDTO : BaseTestRecordInputDTO
    {
       
        public CommonResultInputDTO(OperatorInputDTO opr, ReagentInputDTO reagent, TestItemInputDTO[] testItems, string key, DateTimeOffset testTime, TestResultType testTypeName, ResultStatus status, bool isTraining)
            : base( opr, reagent, testItems, key, testTime, testTypeName, status, isTraining)
        {
            
        }
        /// <summary>
        /// Because the type is IList, any list implementation can be assigned.
        /// </summary>
        [DataMember]
        public IList<ExtraItemInputDTO> ExtraItems { get; set; }

    }
}
