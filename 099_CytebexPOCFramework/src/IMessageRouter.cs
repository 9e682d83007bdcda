/*
 * Routes information-system messages over a list of connectivities set through
 * UpdateISConnectivityList. Events report notifications and errors on worker threads.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// MessageRouter
    /// </summary>
    public interface IMessageRouter
    {
        event Action<BaseISMessageDO> MessageNotification;

        event Action<ConnectivityErrorInfo> WorkerThreadExceptionEvent;

        void RouteMessage(BaseISMessageDO msg);

        void UpdateISConnectivityList(List<IISConnectivity> connectivities);

        void Initialize();

        void UnInitialize();
    }
}
