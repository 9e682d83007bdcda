/*
 * Declares the contracts a meter connector is built from. A device model driver hands out the data
 * exchange manager, the state machine and the connector parameters. The state machine runs its
 * states against that manager, and both the driver and the state machine hold the shared connector
 * context. The manager's save methods report success as a bool, with the reason for a failure in
 * errorNote.
 */
using System.Collections.Generic;
using Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages;
using Cytebex.POC.Framework;
using Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.Common.POCT1BaseConnector
{
    public interface IStateMachine
    {
        List<BaseState> GetStateList();
        /// <summary>
        /// Takes the data exchange manager that the states use to store uploads and fetch
        /// downloads.
        /// </summary>
        void Execute(IDataExchangeMgr dataExhanger);
        DMtoMeterConnectorContext ConnectorContext { get; set; }
    }

    public interface IDataExchangeMgr
    {
        //Save device status
        bool SaveDeviceStatus(CommonDeviceContext deviceContext, out string errorNote);

        //Set device update time

        bool UpdateUploadEventDTT(CommonDeviceContext deviceContext, string uploadTopicName, out string errorNote);

        //Save device events
        bool SaveDeviceEvents(CommonDeviceContext deviceContext, List<DeviceEventDTO> deviceEvents, out string errorNote);

        //Save patient results
        bool SavePatientTestResults(CommonDeviceContext context, List<CommonPatientResultInputDTO> testResults, out string errorNote);
		
		//Save non-patient results
		bool SaveQCTestResults(CommonDeviceContext context, List<CommonQCResultInputDTO> qcResults, out string errorNote); 

        //Download Data
        OperatorDownloadOutputDTO GetOperatorList(bool isFull, CommonDeviceContext deviceContext);
        /// <summary>
        /// isFull asks for a full list instead of an incremental one; the patient list state
        /// derives it from the stored update time, while the reagent list state always passes true.
        /// </summary>
        PatientDownloadOutputDTO GetPatientList(bool isFull, CommonDeviceContext deviceContext);
        ReagentDownloadOutputDTO GetReagentLotList(bool isFull, CommonDeviceContext deviceContext);

        //Download meter instruction
        MeterCannedCommentDownloadOutputDTO GetMeterCannedCommentList(bool isFull, CommonDeviceContext deviceContext);
        MeterConfigDownloadOutputDTO GetMeterConfigList(CommonDeviceContext deviceContext);
    }

    public interface IDeviceModelDriver
    {
        IDataExchangeMgr GetDataExchangeMgr();
        IStateMachine GetStateMachine();
        ConnectorParameters GetConnectorParameters();
        DMtoMeterConnectorContext ConnectorContext { get; set; }

        
    }
}
