/*
 * Calls the system information command handler directly, as the page's request would, to check
 * which monitor alerts it reports. A raised connectivity-lost alert stays visible with its detail
 * until it is removed from the alert engine. A success alert is still listed but is not visible.
 */
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // The system information page asks "SysInfo"/"DDMStatusesRetrieve" for the alerts the monitors
    // raised and have not cleared (062 DDMStatusMgr over the alert engine); the dashboard turns red
    // on any visible one.
    public class DDMStatusMgrTests
    {
        static Dictionary<string, SystemAlert> Retrieve()
        {
            // The handler is built by the object factory from the request type name followed by
            // "CmdHandler".
            var handler = (IClientCmdHandler)CommonObjectFactory.CreateObject("SysInfo" + "CmdHandler");
            ResponseDO response = handler.Process(new RequestDO { RequestType = "SysInfo", Command = "DDMStatusesRetrieve", Parameters = new List<CommandParameterDO>() });
            Assert.False(response.Error, response.Data as string);
            // Data is an object whose Alert property is read by reflection. That property is a
            // dictionary keyed by alert type name.
            return (Dictionary<string, SystemAlert>)response.Data.GetType().GetProperty("Alert").GetValue(response.Data);
        }

        [Fact]
        public void RaisedAlertIsRetrievedUntilClearedAndASuccessReportIsNotShown()
        {
            AlertEngineMgr<AlertEventArgs>.Instance.SendAlert(new SPAgentProxyLostConnectivityAlert { Detail = "no answer" });
            AlertEngineMgr<AlertEventArgs>.Instance.SendAlert(new SPAgentProxyConnectivitySuccessAlert());

            Dictionary<string, SystemAlert> alerts = Retrieve();
            Assert.True(alerts["SPAgentProxyLostConnectivityAlert"].IsVisible);
            Assert.Equal("no answer", alerts["SPAgentProxyLostConnectivityAlert"].Detail);
            Assert.False(alerts["SPAgentProxyConnectivitySuccessAlert"].IsVisible);

            // Removal uses a fresh instance of the same alert type, and the next assertion shows
            // the key is gone from the result.
            AlertEngineMgr<AlertEventArgs>.Instance.RemoveAlert(new SPAgentProxyLostConnectivityAlert());
            Assert.False(Retrieve().ContainsKey("SPAgentProxyLostConnectivityAlert"));
        }
    }
}
