/*
 * Bundles one QC test record for the base test-record type with four extra parts: order,
 * environment, result note and control. The constructor hands the shared fields to the base and
 * keeps the four extras. They are exposed through getters only, so they stay fixed after
 * construction.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class BDQCTestInputDTO : BaseTestRecordInputDTO
    {
        private OrderInputDTO _order;
        private EnvInputDTO _environment;
        private ResultNoteInputDTO _resultNote;
        private ControlInputDTO _control;

        public BDQCTestInputDTO(OperatorInputDTO opr, ReagentInputDTO reagent, TestItemInputDTO[] testItems, 
            string key, DateTime testTime, TestResultType testTypeName, 
            ResultStatus status, bool isTraining, 
            OrderInputDTO order, EnvInputDTO environment, ResultNoteInputDTO resultNote, ControlInputDTO control)
            : base(opr, reagent, testItems, key, testTime, testTypeName, status, isTraining)
        {
            // Stored as given with no null check, so a missing part shows up only as a null
            // property.
            _order = order;
            _environment = environment;
            _resultNote = resultNote;
            _control = control;

        }
        public OrderInputDTO Order { get { return _order; } }
        public EnvInputDTO Environment { get { return _environment; } }
        public ResultNoteInputDTO ResultNote { get { return _resultNote; } }
        public ControlInputDTO Control { get { return _control; } }
    }
}
