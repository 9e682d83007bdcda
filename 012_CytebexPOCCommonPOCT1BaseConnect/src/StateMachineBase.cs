/*
 * Runs a fixed sequence of states: Execute asks the subclass for its list and enters each in order
 * with the same exchanger; an exception from any state stops the loop and propagates to the
 * caller.
 */
namespace Cytebex.POC.Common.POCT1BaseConnector
{
    using System.Collections.Generic;

    public abstract class StateMachineBase : IStateMachine
    {
        #region Variables

        protected DMtoMeterConnectorContext _ConnectionContext = null;

        #endregion

        #region Constructors

        public StateMachineBase(DMtoMeterConnectorContext context)
        {
            _ConnectionContext = context;
        }

        #endregion
        #region IStateMachine Members

        public virtual void Execute(IDataExchangeMgr dataExhanger)
        {
            List<BaseState> stateList = GetStateList();

            foreach (BaseState state in stateList)
            {
                state.Enter(dataExhanger);
            }
        }

        /// <summary>
        /// Separate from the constructor's _ConnectionContext; DMtoMeterConnector sets this one
        /// before Execute.
        /// </summary>
        public DMtoMeterConnectorContext ConnectorContext { get; set; }
        #endregion

        public abstract System.Collections.Generic.List<BaseState> GetStateList();
    }
}
