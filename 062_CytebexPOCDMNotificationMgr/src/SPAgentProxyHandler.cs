/*
 * Turns SPAgentProxy events into a pair of opposing alerts. A NotOk error type raises the
 * lost-connectivity alert and removes the success alert, and any other error type does the
 * reverse. Objects that are not DMWebServiceEvent are ignored.
 */
using System;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.NotificationMgr
{
    class SPAgentProxyHandler : INotificationMgrHandler
    {
        #region INotificationMgrHandler implementation
        public string Type { get { return "SPAgentProxy"; } }
        public void Process(object evt)
        {
            DMWebServiceEvent eventForSPAgent = evt as DMWebServiceEvent;

            if (eventForSPAgent == null)
                return;

            if (eventForSPAgent.ErrorType == ErrorTypeCode.NotOk)
            {
                AlertEngineMgr<AlertEventArgs>.Instance.SendAlert(new SPAgentProxyLostConnectivityAlert());
                AlertEngineMgr<AlertEventArgs>.Instance.RemoveAlert(new SPAgentProxyConnectivitySuccessAlert());                
            }
            else
            {
                AlertEngineMgr<AlertEventArgs>.Instance.SendAlert(new SPAgentProxyConnectivitySuccessAlert());
                AlertEngineMgr<AlertEventArgs>.Instance.RemoveAlert(new SPAgentProxyLostConnectivityAlert());        
            }
        }
        #endregion
    }
}
