using System;
using Cytebex.POC.Common.POCT1Connectors.Common.States;
using Cytebex.POC.Common.POCT1Messages;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.POCT1Connectors.DMtoDev.Continuous.States
{
    /// <summary>
    /// Describes the observation state of the POCT1 connectors.
    /// </summary>
    public class ObservationState : BaseState
    {
        /// <summary>
        /// Occurs when before exiting the state.
        /// </summary>
        public override event Action<POCT1Message> ExitState;

        #region Public internal method

        /// <summary>
        /// Sends the message to the device.
        /// </summary>
        /// <param name="message">The message to be sent to the device.</param>
        /// <returns>Returns true when the message is sent successfully; false otherwise.</returns>
        public override bool Send(POCT1Message message)
        {
            // ACK is the only message type accepted; anything else returns false. A sent ACK ends
            // the state, and ExitState gets null because nothing was received.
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
