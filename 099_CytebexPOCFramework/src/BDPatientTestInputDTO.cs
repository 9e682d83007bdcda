/*
 * Carries a test record together with the patient, the order and a result note.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class BDPatientTestInputDTO : BaseTestRecordInputDTO
    {
        #region private members
        private PatientInputDTO _patient;
        private OrderInputDTO _order;
        private ResultNoteInputDTO _resultNote;
        #endregion

        /// <summary>
        /// The first eight arguments go straight to BaseTestRecordInputDTO, and the last three are
        /// stored here. All three are exposed read-only, so they can only be fixed at construction.
        /// Null arguments are stored as given.
        /// </summary>
        public BDPatientTestInputDTO(OperatorInputDTO opr, ReagentInputDTO reagent, TestItemInputDTO[] testItems, string key,
          DateTime testTime,
          TestResultType testTypeName, ResultStatus status, bool isTraining, PatientInputDTO patient, OrderInputDTO order, ResultNoteInputDTO resultNote)
            : base(opr, reagent, testItems, key, testTime, testTypeName, status, isTraining)
        {
            _patient = patient;
            _order = order;
            _resultNote = resultNote;
        }

        #region Properties
        public PatientInputDTO Patient
        {
            get { return _patient; }
        }

        public OrderInputDTO Order
        {
            get { return _order; }
        }

        public ResultNoteInputDTO ResultNote
        {
            get { return _resultNote; }
        }
        #endregion
    }
}
