/*
 * Handles test result uploads. ProcessData hands the request's results to a new ResultPersister
 * and returns the acknowledgements it produces inside an Ok response. DataServiceMgr registers it
 * under Constants.DataOperations.TestResultsUpload.
 */
using System;
using Cytebex.POC.DM.Framework;
using DM.MeterCOMConnectivity;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.MeterCOM.Common;

namespace Cytebex.POC.DM.ZendaTia.DataService
{
    public class TestResultsUpload : IDataServiceOperation
    {
        public string Info
        {
            get { return Constants.DataOperations.TestResultsUpload; }
        }

        public WSResponseDTO GetData(Int64 meterCOMID, DateTime lastUpdateDTT)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Processes the Upload Results
        /// </summary>
        /// <param name="meterCOMID"></param>
        /// <param name="requestDTO"></param>
        /// <returns></returns>
        public WSResponseDTO ProcessData(long meterCOMID, MeterCOM.Common.WSRequestDTO requestDTO)
        {
            ResultPersister persister = new ResultPersister();

            // The request must carry TestResults; its Results list goes to the persister as given.
            var acks = persister.PersistResult(requestDTO.TestResults.Results);

            // The status is Ok whatever the acks contain; any per-result detail travels only in
            // ResultAcks.
            return new WSResponseDTO()
            {
                ResponseStatus = (int)ResponseStatus.Ok,
                ResultAcks = new ResultAckWSDTO { ResultAcks = acks }
            };
        }
    }
}
