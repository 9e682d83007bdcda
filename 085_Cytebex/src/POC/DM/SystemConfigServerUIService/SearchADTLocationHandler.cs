/*
 * Looks up the ADT location options for one sequence-number Guid and returns them unconverted in
 * response.Data. The response is created from the request before the lookup. On failure its Data
 * is replaced with a formatted error message.
 */
using System;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using System.Linq;
using Cytebex.POC.DM.SystemConfigManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.ExceptionManagement;

namespace Cytebex.POC.DM.SystemConfigServerUIService
{
    public class SearchADTLocationHandler : BaseHandler
    {
        /// <summary>
        /// Process
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public override ResponseDO Process(RequestDO request)
        {
            // Created before the guarded call so that the failure branch always has a response to
            // fill.
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO exceptionStatus = new ExceptionStatusDO();
            //execute
            DMExceptionMgr.Process(() =>
            {
                _SearchADTLocation(request, response);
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
        /// _SearchADTLocation
        /// </summary>
        /// <param name="request"></param>
        /// <param name="response"></param>
        private void _SearchADTLocation(RequestDO request, ResponseDO response)
        {
            SystemConfigMgr ciConfig = new SystemConfigMgr();
            // SequenceNum is required and must parse as a Guid. A missing parameter makes
            // FirstOrDefault return null, and a malformed one makes Guid.Parse throw
            // FormatException.
            response.Data = ciConfig.LoadADTLocationOptions(Guid.Parse(request.Parameters.Where(c => c.Name == "SequenceNum").FirstOrDefault().Value));

        }

    }
}
