/*
 * Lets only an ACKR01Message out of the hello state, and once it is sent, raises ExitState with
 * null, since no incoming message caused the exit; any other message returns false unsent.
 */
namespace Cytebex.POC.Common.POCT1Connectors.DMtoDev.Synchronous.States
{
    using System;
    using POCT1Messages;
    using Common.States;

    public class HelloState : BaseState
    {
        public override event Action<POCT1Message> ExitState;

        public override bool Send(POCT1Message message)
        {
            var isSent = false;
            if (message is ACKR01Message)
            {
                isSent = base.Send(message);
                if (isSent)
                {
                    if(ExitState != null)
                        ExitState(null);
                }
            }

            return isSent;
        }
    }
}
