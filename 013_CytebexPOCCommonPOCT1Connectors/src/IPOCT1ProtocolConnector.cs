/*
 * Extends IProtocolConnector with POCT1 events for acknowledged messages, requests for update-list
 * data and continuous-mode changes, plus naming and a configuration object.
 */
using System;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.POCT1Connectors
{
    public interface IPOCT1ProtocolConnector : IProtocolConnector
    {
        event Action<BaseISMessageDO> MessageAcknowledged;

        event Action RequestUpdateListData;
        event Action<bool> ContinuousModeStatusChanged;

        string Description { get; set; }
        string Name { get; set; }

        POCT1ConnectorConfigDO POCT1ConfigDO { get; set; }
    }
}
