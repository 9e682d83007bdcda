using System;
using System.Diagnostics.CodeAnalysis;
using Cytebex.POC.Common.POCT1Connectors.Common.States;
using Cytebex.POC.Common.POCT1Messages;

namespace Cytebex.POC.Common.POCT1Connectors.DMtoDev.Synchronous.States
{
    /// <summary>
    /// This class has implementation related to Device Status View state of Synchronous protocol.
    /// </summary>
    public class DeviceStatusState : BaseState
    {
        #region PRIVATE_VARIABLES
        /// <summary>
        /// Raised after the ACK is sent. There is no incoming message to pass, so it carries null.
        /// </summary>
        private Action<POCT1Message> messageExit;
        #endregion
        #region PUBLIC_EVENTS
        /// <summary>
        /// Exit State and go for Termination state sequences.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1007:UseGenericsWhereAppropriate", Justification = "Event declared based on Common events in the project")]
        public override event Action<POCT1Message> ExitState
        {
            add { messageExit += value; }
            remove { messageExit -= value; }
        }
        #endregion
        #region  PUBLIC_METHODS
        /// <summary>
        /// This method Puts the POCT1 Synchronous Channel to ExitState
        /// </summary>
        /// <returns>
        /// true : If Exit state is success
        /// false :  If Exit state is failed
        /// </returns>
        public override bool Send(POCT1Message message)
        {
            bool result = false;
            // Only an ACK is accepted. Any other message is not sent and returns false.
            if (message is ACKR01Message)
            {
                result = base.Send(message);
                // Exit is raised whatever the send result, so the listener moves on even when the
                // ACK failed to go out.
                if (messageExit != null)
                {
                    messageExit.Invoke(null);
                }
            }
            return result;
        }
        #endregion
    }
}
