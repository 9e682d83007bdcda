using System;
using Cytebex.POC.DM.MeterCOM.Common;
using Cytebex.POC.DM.ZendaTia;
using Xunit;

namespace Cytebex.Tests
{
    // MeterCOMService hands each request to the handler keyed by its request type; the operator
    // and patient database fetches are the operator and patient list requests.
    public class MeterCOMServiceTests
    {
        [Fact]
        public void RequestsReachTheHandlerOfTheirTypeAndAnUnknownTypeGetsTheFailStatus()
        {
            EVVETIAHandlerMgr handlers = EVVETIAHandlerMgr.Instance;
            Assert.IsType<OperatorHandler>(handlers.FetchHandler(Convert.ToInt16(RequestID.FetchEVVETIAGroupDatabase)));
            Assert.IsType<PatientHandler>(handlers.FetchHandler(Convert.ToInt16(RequestID.FetchEVVETIAPatientDatabase)));
            Assert.IsType<TestResultsHandler>(handlers.FetchHandler(Convert.ToInt16(RequestID.NewResults)));

            WSResponseDTO response = new MeterCOMService().RequestWS(5, new WSRequestDTO { RequestType = (RequestID)99 });
            Assert.Equal(1, response.ResponseStatus);
        }
    }
}
