/*
 * A directive state that sends each outgoing message through the base send and ends itself once an
 * acknowledgement or escape has gone out successfully.
 */
using System;
using Cytebex.POC.Common.POCT1Connectors.Common.States;
using Cytebex.POC.Common.POCT1Messages;
using Cytebex.POC.Framework;
using Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.Common.POCT1Connectors.DevtoDM.Continuous.States
{
    public class DirectiveState : BaseState
    {
        public override event Action<POCT1Message> ExitState;

        public override bool Send(POCT1Message message)
        {
            bool ret = base.Send(message);

            if (ret && ExitState != null)
            {
                if (message is ACKR01Message || message is ESCR01Message )
                {
                    // ExitState gets null because an outgoing message causes the exit, not a
                    // received one.
                    ExitState(null);
                }
            }
            return ret;
        }
    }
}
