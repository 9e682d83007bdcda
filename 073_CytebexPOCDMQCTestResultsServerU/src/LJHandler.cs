/*
 * Serves Levey-Jennings chart data for the command GetLeveyJenningsDTO. Execute dispatches on the
 * command. _LeveyJenningsDTOHandler gets the DTO from LeveyJenningsDataProcessor inside
 * DMExceptionMgr.Process and checks it before placing it in the response. Any other command gives
 * an unsupported-command error.
 */
using System;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.QCTestResultsManagement;
using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.DM.TemplateService;

using Cytebex.POC.Framework;
using Cytebex.POC.DM.ExceptionManagement;

namespace Cytebex.POC.DM.QCTestResultsServerUIService
{
    /// <summary>
    /// LJ command handler
    /// </summary>
    public class LJHandler : ICmdExecuter
    {
        #region Instance Variables
        private QCTestRecordMgr _qcTestRecordMgr = new QCTestRecordMgr();
        private DeviceManager _deviceMgr = new DeviceManager();
        #endregion Instance Variables

        public ResponseDO Execute(RequestDO request)
        {
            ResponseDO response = new ResponseDO
            {
                RequestType = request.RequestType,
                RequestGuid = request.RequestGuid,
                Command = request.Command
            };

            ExceptionStatusDO status = null;
            switch (request.Command)
            {
                case "GetLeveyJenningsDTO":
                    status = _LeveyJenningsDTOHandler(request, response);
                    break;
            }
            // A null status means no case matched, so the response is marked as an unsupported
            // command rather than as a failure from a handler.
            if (status == null)
            {
                response.Error = true;
                response.Data = CommonLabelConstants.Unsupportedcommand;
            }
            else if (!status.Success)
            {
                //Exception occurred.
                response.Error = true;
                response.Data = status.Message;
            }

            return response;
        }

        private ExceptionStatusDO _LeveyJenningsDTOHandler(RequestDO request, ResponseDO response)
        {
            LeveyJenningsDTO ljDTO = null;
            ExceptionStatusDO status = new ExceptionStatusDO();

            DMExceptionMgr.Process(delegate ()
            {
                ljDTO = LeveyJenningsDataProcessor.GetLeveyJenningsDTO(request);
            }, status);

            if (status.Success)
            {
                // A null DTO after a successful call is turned into a failure with the missing QC
                // file message.
                if (ljDTO == null)
                {
                    status.Success = false;
                    status.Message = TestRecordLabelConstants.Msg_QCFileMissing;
                }
                else if(ljDTO.LJDataSeriesList.LJDataPoints.Count == 0)
                {
                    // No data points is not a failure: Success stays true and only a message is
                    // set, so Execute returns a non-error response whose Data was never assigned
                    // here.
                    status.Message = TestRecordLabelConstants.Msg_NoRecordsavailabeGraph;
                }
                else
                {
                    response.Data = ljDTO;
                }
            }

            return status;
        }
    }
}
