/*
 * Sends each outbound IS message to the connectivities that should receive it. Explicit ISNames on
 * the message win; otherwise a map from connectivity name to accepted message type names decides.
 * Both the map and the connectivity list are static, so constructing another router, calling
 * UpdateISConnectivityList or calling UnInitialize changes them for every instance. Initialize
 * must run before RouteMessage is given a message without ISNames, since that path reads the map.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.Common.TransportChannels;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.ConnectivityManagement
{
    public class MessageRouter : IMessageRouter
    {
        private static Dictionary<string, List<string>> _messageMap;
        private static List<IISConnectivity> _connectivityList;

        public MessageRouter(List<IISConnectivity> connectivityList)
        {
            _connectivityList = connectivityList;
        }
        public event Action<BaseISMessageDO> MessageNotification;
        public event Action<ConnectivityErrorInfo> WorkerThreadExceptionEvent;

        public void Initialize()
        {
            this._LoadMessageMap();
        }

        public void UnInitialize()
        {
            _messageMap = null;
            _connectivityList = null;
        }

        public void RouteMessage(BaseISMessageDO msg)
        {
            string msgName = msg.GetType().Name;
            foreach (IISConnectivity connectivity in _connectivityList)
            {
                string currentConnectivityName = connectivity.ConfigDO.Name;
                // Names match by exact, case-sensitive string comparison, and a name listed twice
                // sends the message twice to that connectivity. With ISNames ["LIS"] and
                // connectivities named LIS and DM, only LIS gets the message and the map is
                // ignored.
                if (msg.ISNames != null && msg.ISNames.Count > 0)
                {
                    foreach (string isName in msg.ISNames)
                    {
                        if (isName.Equals(currentConnectivityName))
                        {
                            connectivity.Send(msg);
                        }
                    }
                }
                else if (_messageMap.ContainsKey(currentConnectivityName) && _messageMap[currentConnectivityName].Contains(msgName))
                {
                    connectivity.Send(msg);
                }
            }
        }

        public void UpdateISConnectivityList(List<IISConnectivity> connectivities)
        {
            _connectivityList = connectivities;
        }
        #region private methods

        private void _LoadMessageMap()
        {
            _messageMap = ConnectivityConfigMgr.LoadMessageMap();
        }
        #endregion
    }
}
