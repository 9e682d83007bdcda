/*
 * Runs one meter session as an ordered list of states: device status, device events and
 * observations, then the operator, patient, reagent, canned comment and directive downloads, and
 * finally termination. Execute enters the states in list order. If the events state reports event
 * codes after it runs, the matching query states are inserted right after observations, so updates
 * made on the meter are handled before the downloads.
 */
using System.Collections.Generic;
using Cytebex.POC.Common.POCT1BaseConnector;
using Cytebex.POC.Common.Utilities.Logger;

namespace Cytebex.POC.DM.CysaVex
{

    public class AccuChek2StateMachine : StateMachineBase
    {
        #region fields

        /// <summary>
        /// These event codes can trigger a query state. Only OPM, SEP and STP have entries in the
        /// map, so CTL and LIN yield no state.
        /// </summary>
        private static string Triger_CTL = "CTL";
        private static string Triger_LIN = "LIN";
        private static string Triger_MTN = "MTN";
        private static string Triger_OPM = "OPM";
        private static string Triger_SEP = "SEP";
        private static string Triger_STP = "STP";

        /// <summary>
        /// Built once per machine by _init, so the same state instances are returned each time a
        /// code matches.
        /// </summary>
        private IDictionary<string, BaseState> _DeviceEvtCode2StateMap;

        #endregion fields

        #region constructor

        public AccuChek2StateMachine(DMtoMeterConnectorContext context) : base(context)
        {
            _init(context);
        }

        #endregion constructor

        #region public methods

        /// <summary>
        /// Each call builds a new state list and enters every state with the one exchange manager
        /// it is given.
        /// </summary>
        public override void Execute(IDataExchangeMgr dataExhanger)
        {
            var stateList = GetStateList();
            // The loop bound is read again on each pass, so states inserted during the loop are
            // entered too. Example: the events state at index 1 reports OPM, so
            // OperatorUpdatedByMeterState is inserted at index 3, after ObservationsState at index
            // 2, and is entered on the next pass.
            for (var i = 0; i < stateList.Count; i++)
            {
                var state = stateList[i];
                state.Enter(dataExhanger);
                var eventsState = state as DeviceEventsState;
                if (eventsState != null && eventsState.DeviceEventCodeList != null && eventsState.DeviceEventCodeList.Count > 0)
                {
                    // FindIndex finds the ObservationsState that GetStateList always adds, and it
                    // comes after the events state, so the inserted states have not been passed
                    // yet.
                    stateList.InsertRange(stateList.FindIndex(s => s is ObservationsState) + 1,
                                          _GetMeterQueryStateList(eventsState.DeviceEventCodeList));
                }
            }
        }


        /// <summary>
        /// Each call returns a new list of new state objects. Only the meter query states come from
        /// the shared map.
        /// </summary>
        public override List<BaseState> GetStateList()
        {
            var stateList = new List<BaseState>();
            
            BaseState state = new DeviceStatusState(_ConnectionContext);
            stateList.Add(state);

            state = new DeviceEventsState(_ConnectionContext);
            stateList.Add(state);
            // No state has been entered when the list is built, so the event code list is still
            // empty here; Execute adds the query states once the events state has run.
            var deviceEventsState = (DeviceEventsState)state;
            var deviceEventCodeList = deviceEventsState.DeviceEventCodeList;

            stateList.Add(new ObservationsState(_ConnectionContext));

            if (deviceEventCodeList != null && deviceEventCodeList.Count > 0)
            {
                stateList.AddRange(_GetMeterQueryStateList(deviceEventCodeList));
            }

            // The standard download states always end the list, with TerminateState last.
            stateList.AddRange(_GetStaticStdStateList());

            return stateList;
        }

        #endregion public methods

        #region protected methods

        protected List<BaseState> _GetStaticStdStateList()
        {
            var stateList = new List<BaseState>
                                {
                                    new OperatorListState(_ConnectionContext),
                                    new PatientListState(_ConnectionContext),
                                    new TelvimexReagentListState(_ConnectionContext),
                                    new MeterCannedCommentListState(_ConnectionContext),
                                    new DeviceDirectiveState(_ConnectionContext), 
                                    new TerminateState(_ConnectionContext, false, "") 
                                    
                                };
            return stateList;
        }

        /// <summary>
        /// The output order is always CTL, LIN, OPM, SEP, STP, whatever order the codes come in,
        /// and a code listed twice still adds its state once. OPM, SEP and STP are read with the
        /// indexer, which works because _init puts them in the map.
        /// </summary>
        protected List<BaseState> _GetMeterQueryStateList(List<string> eventCodeList)
        {
            var stateList = new List<BaseState>();
            BaseState queryState;

            if (eventCodeList.Contains(Triger_CTL) && _DeviceEvtCode2StateMap.TryGetValue(Triger_CTL, out queryState))
            {
                stateList.Add(queryState);
            }
            if (eventCodeList.Contains(Triger_LIN) && _DeviceEvtCode2StateMap.TryGetValue(Triger_LIN, out queryState))
            {
                stateList.Add(queryState);
            }
            if (eventCodeList.Contains(Triger_OPM))
            {
                stateList.Add(_DeviceEvtCode2StateMap[Triger_OPM]);
            }
            if (eventCodeList.Contains(Triger_SEP))
            {
                stateList.Add(_DeviceEvtCode2StateMap[Triger_SEP]);
            }
            if (eventCodeList.Contains(Triger_STP))
            {
                stateList.Add(_DeviceEvtCode2StateMap[Triger_STP]);
            }

            return stateList;
        }
        #endregion protected methods

        #region private

        /// <summary>
        /// Marks the connector context as supporting device events.
        /// </summary>
        private void _InitConnectorContext(DMtoMeterConnectorContext context)
        {
            context.IsDeviceEventSupported = true;
        }

        /// <summary>
        /// Called from the constructor, so the map is ready before Execute or GetStateList runs.
        /// Each state is bound to the context passed in here.
        /// </summary>
        private void _init(DMtoMeterConnectorContext context)
        {
            _DeviceEvtCode2StateMap = new Dictionary<string, BaseState>
                                          {
                                              {Triger_OPM, new OperatorUpdatedByMeterState(context)},
                                              {Triger_SEP, new MeterConfigUpdatedByMeterState(context)},
                                              {Triger_STP, new StripLotUpdatedByMeterState(context)}
                                          };
        }

        #endregion

    }
}
