/*
 * Tracks a test run as a state machine and reports notifications through the base class as VHx
 * tests. Only two states carry an action: entering Idle clears the stored error text, and entering
 * Error calls Stop, which hands straight back to Idle. Start moves Idle to GetVersion, and that
 * state has no action of its own. Initialize and UnInitialize both leave the machine in Idle
 * around the base communicator setup and teardown.
 */
using System;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.Common.Utilities.DataFeeds
{
    public class AutoMateVHxStates : AutoMateBase
    {
        protected bool _receivedEventForZeroRecords;
        private Operation _currentState;
        private String _lastOperationError;

        public AutoMateVHxStates()
            : base()
        {
            // Overwrites the shared base result template so that later notifications carry the VHx
            // test type.
            _result.Test = TestType.VHxTest;
        }

        private enum Operation
        {
            Idle = 0,
            Error,
            GetVersion,
            GetPatients,
            GetOperators,
            GetInstrumentLocations,
            GetNumUnsent,
            SetAllUnsent,
            WaitingResultsSave,
        }

        public string LastOperationError
        {
            get { return _lastOperationError; }
            set { _lastOperationError = value; }
        }
        
        public override void Initialize(object o)
        {
            base.Initialize(null);

            _currentState = Operation.Idle;

            _ChangeState(_currentState);
        }

        public override void UnInitialize()
        {
            // Stop runs before the base teardown, so the machine returns to Idle while the
            // communicator client still exists.
            Stop();
            base.UnInitialize();

            _ChangeState(Operation.Idle);
        }

        private void _ChangeState(Operation newState)
        {
            _currentState = newState;
            switch (_currentState)
            {
                case Operation.Idle:
                    _Clear();
                    break;

                case Operation.Error:
                    Stop();
                    break;
            }
        }

        public void Start()
        {
            try
            {
                // Start has an effect only from Idle, so a repeated call while another state is
                // active is ignored.
                if (_currentState == Operation.Idle)
                {
                    _ChangeState(Operation.GetVersion);
                }
            }
            catch (Exception ex)
            {
                _lastOperationError = ex.Message;
                _ChangeState(Operation.Error);
            }
        }

        public void Stop()
        {
            _ChangeState(Operation.Idle);
        }

        private void _Clear()
        {
            _lastOperationError = String.Empty;
        }
    }
}
