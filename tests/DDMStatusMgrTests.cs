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
            var handler = (IClientCmdHandler)CommonObjectFactory.CreateObject("SysInfo" + "CmdHandler");
            ResponseDO response = handler.Process(new RequestDO { RequestType = "SysInfo", Command = "DDMStatusesRetrieve", Parameters = new List<CommandParameterDO>() });
            Assert.False(response.Error, response.Data as string);
            return (Dictionary<string, SystemAlert>)response.Data.GetType().GetProperty("Alert").GetValue(response.Data);
        }

        [Fact]
        public void RaisedAlertIsRetrievedUntilClearedAndASuccessReportIsNotShown()
        {
            AlertEngineMgr<AlertEventArgs>.Instance.SendAlert(new CommunicatorDownAlert { Detail = "stopped" });
            AlertEngineMgr<AlertEventArgs>.Instance.SendAlert(new SPAgentProxyConnectivitySuccessAlert());

            Dictionary<string, SystemAlert> alerts = Retrieve();
            Assert.True(alerts["CommunicatorDownAlert"].IsVisible);
            Assert.Equal("stopped", alerts["CommunicatorDownAlert"].Detail);
            Assert.False(alerts["SPAgentProxyConnectivitySuccessAlert"].IsVisible);

            AlertEngineMgr<AlertEventArgs>.Instance.RemoveAlert(new CommunicatorDownAlert());
            Assert.False(Retrieve().ContainsKey("CommunicatorDownAlert"));
        }
    }
}
