using System;
using Cytebex.POC.Common.POCT1Connectors.Common.States;
using Cytebex.POC.Common.POCT1Messages;

namespace Cytebex.POC.Common.POCT1Connectors.DevtoDM.Synchronous.States
{
    /// <summary>
    /// This state has no receive handler. It ends as soon as an ACK is sent.
    /// </summary>
    public class DirectiveState : BaseState
    {
        #region Public members
        
        #region events

        public override event Action<POCT1Message> ExitState;

        #endregion events

        #region Overrides

        /// <summary>
        /// The only sends allowed from this state are ACKs
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public override bool Send(POCT1Message message)
        {
            bool status = false;
            // Non-ACK messages are not sent, and Send returns false.
            if (message is ACKR01Message)
            {
                status = base.Send(message);

                //causes us to exit the directive state
                if (ExitState != null)
                {
                    ExitState(null);
                }
            }
            return status;
        }

        #endregion Overrides

        #endregion public members
    }
}
