/*
 * Returns the base locations selected by one Guid from the request, converted to DTOs for the
 * client. The work runs inside DMExceptionMgr.Process; on failure Error is true and response.Data
 * carries a formatted error message.
 */
using System;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.SystemConfigManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.SystemConfigServerUIService
{
    /// <summary>
    /// LoadSpecificBaseListHandler
    /// </summary>
    public class LoadSpecificBaseListHandler : BaseHandler
    {
        /// <summary>
        /// Process
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public override ResponseDO Process(RequestDO request)
        {
            ExceptionStatusDO exceptionStatus = new ExceptionStatusDO();
            ResponseDO response = new ResponseDO();
            //execute
            DMExceptionMgr.Process(() =>
            {
                _LoadSpecificBaseList(request, response);
            }, exceptionStatus);
            //Gerneral exception handling
            if (exceptionStatus.Success)
            {
                response.Error = false;

            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new String[] { exceptionStatus.Message });
            }
            return response;
        }
        /// <summary>
        /// _LoadSpecificBaseList
        /// </summary>
        /// <param name="request"></param>
        /// <param name="response"></param>
        private void _LoadSpecificBaseList(RequestDO request, ResponseDO response)
        {
            // Request identity fields are copied first, before any lookup can fail.
            response.RequestGuid = request.RequestGuid;
            response.RequestType = request.RequestType;
            response.Command = request.Command;
            SystemConfigMgr ciConfig = new SystemConfigMgr();
            // The Guid is read by position, not by name, so it must be the second parameter. Fewer
            // than two parameters makes the index throw, and a value that is not a Guid string
            // makes Guid.Parse throw FormatException.
            response.Data = ADTLocationConverter.DOsToDTOs(ciConfig.LoadAllBaseLocations(Guid.Parse(request.Parameters[1].Value)));
        }
    }
}
