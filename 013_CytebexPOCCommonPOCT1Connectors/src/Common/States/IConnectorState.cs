/*
 * Contract for one connector state: Enter and Exit bracket its use of the shared TransportChannel,
 * Send passes outgoing messages, and the three events report to the owner. Implementations shown
 * send the message given to Enter(message), returning false for a type they do not accept.
 */
using System;
using Cytebex.POC.Common.POCT1Messages;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.Diagnostics;

namespace Cytebex.POC.Common.POCT1Connectors.Common.States
{
    public interface IConnectorState
    {
        event Action<POCT1Message> ExitState;
        event Action<POCT1Message> MessageReceived;
        event Action ConnectionLost;

        string Description { get; set; }
        POCT1MessageTranslator MessageTranslator { get; set; }
        string Name { get; set; }
        ITCPIPTransportChannel TransportChannel { get; set; }

        bool Enter();
        bool Enter(POCT1Message message);
        bool Exit();
        bool Send(POCT1Message message);
        void Terminate();
    }
}
