using System;
using Cytebex.POC.Common.POCT1Connectors.Common.States;
using Cytebex.POC.Common.POCT1Messages;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.POCT1Connectors.DMtoDev.Continuous.States
{
    /// <summary>
    /// Describes the event state of the POCT1 connectors.
    /// </summary>
    public class EventState : BaseState
    {
         /// <summary>
        /// Occurs when before exiting the state.
        /// </summary>
        public override event Action<POCT1Message> ExitState;

        #region Public internal method

        /// <summary>
        /// Sends the message to the device. 
        /// </summary>
        /// <param name="message">The message to send to device.</param>
        /// <returns>Returns true when the message is sent successfully to the device; false otherwise.</returns>
        public override bool Send(POCT1Message message)
        {
            // Only an ACK is sent; other messages return false unsent. After a successful send
            // ExitState gets null, since the state ends on an outgoing message rather than a
            // received one.
            var isMessageSent = false;
            if (message is ACKR01Message)
            {
                isMessageSent = base.Send(message);
                if (isMessageSent && ExitState != null)
                {
                    ExitState(null);
                }
            }
            return isMessageSent;
        }
        #endregion
    }
}
