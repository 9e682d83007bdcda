namespace Cytebex.POC.DM.ConnectivityServerUIService
{
    using System;
    using Cytebex.POC.Common.InformationSysMgr;
    using Cytebex.POC.DM.ExceptionManagement;
    using Cytebex.POC.DM.Framework;
    using Cytebex.POC.DM.TemplateService;
    using Cytebex.POC.DM.Utilities;
    using Cytebex.POC.Framework;

    // Class InfoSysRetrieveHandler. 
    // Handle retrieve command for Information sys, to fetch latest information of connectivity items.
    // Usage: Called by client request, used to retrieve latest information of the connectivity items.
    // Param - Optional[], no param required.
    // It is implementing the abstract class BaseHandler and Interface IInfoSysCommand.
    internal class InfoSysRetrieveHandler : BaseHandler, IInfoSysCommand
    {
        /// <summary>
        /// Gets command name.
        /// </summary>
        public string CmdName
        {
            get
            {
                return "RetrieveAll";
            }
        }

        /// <summary>
        /// Main processing
        /// Retrieve the latest information of the connectivity items.
        /// </summary>
        /// <param name="request">RequestDO</param>
        /// <returns>ResponseDO</returns>
        public override ResponseDO Process(RequestDO request)
        {
            // The response is echoed with the request's Guid, type and command inside the wrapper,
            // so failures still return a correlated response.
            var responseDO = CreateResponseDO(request);
            var e = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                responseDO.RequestGuid = request.RequestGuid;
                responseDO.RequestType = request.RequestType;
                responseDO.Command = request.Command;

                var infosysMgr = InformationSysMgr.Instance;
                var data = InfoSysConfigUtility.ConvertRecsToDTO(infosysMgr.RetrieveAllConnectivityRecords());

                var mostRecentPatientADTTime = infosysMgr.GetMostRecentPatientADTDateTime();
                // A null time becomes an empty string rather than a date. The 12-hour pattern
                // yields, for example, "03/07/2024 02:05 PM". Only the DateTime part of the offset
                // value is formatted, so the offset itself is dropped.
                string mostRecentPatientADTTimeStr = mostRecentPatientADTTime == null ? string.Empty : mostRecentPatientADTTime.Value.DateTime.ToString("MM/dd/yyyy hh:mm tt");

                var mostRecentTransferTime = infosysMgr.GetMostRecentRecordTransferTime();
                string mostRecentTransferTimeStr = mostRecentTransferTime == null ? string.Empty : mostRecentTransferTime.Value.DateTime.ToString("MM/dd/yyyy hh:mm tt");

                // The property names LastestPatientADTTime and LastestTransferTime are what the
                // client reads, so renaming them breaks the screen.
                responseDO.Data = new
                {
                    Streams = data,
                    LastestPatientADTTime = mostRecentPatientADTTimeStr,
                    LastestTransferTime = mostRecentTransferTimeStr
                };
            }, e);

            // On failure, Data is replaced by the error label and the stream list is not sent.
            if (!e.Success)
            {
                responseDO.Error = true;
                responseDO.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, e.Message);
                return responseDO;
            }

            return responseDO;
        }
    }
}
