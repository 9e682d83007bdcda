using System;

using Cytebex.POC.DM.MeterCOM.Common;

namespace Cytebex.POC.DM.ZendaTia
{
    /// <summary>
    /// Interface for the Request Handler
    /// </summary>
    public interface IADCHandler
    {
        /// <summary>
        /// The Request Type this handler is going to process
        /// </summary>
        int AssignedRequestType { get; }

        /// <summary>
        /// Process the EVVETIA request, return a response to MeterCOM
        /// </summary>
        WSResponseDTO ProcessRequest(long serverId, WSRequestDTO request);

    }
}
