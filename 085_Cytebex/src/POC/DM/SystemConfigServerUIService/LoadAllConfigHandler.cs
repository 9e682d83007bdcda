/*
 * Answers the load-all-config command with two things: the module names for a user and the
 * configuration entries of one module. Process runs the loader inside DMExceptionMgr.Process,
 * which reports its outcome through exceptionStatus. On success the loaded MainDTO stays in
 * response.Data; otherwise Error is set and Data is overwritten with a formatted failure message.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.SystemConfigManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.ExceptionManagement;
using System.Linq;

namespace Cytebex.POC.DM.SystemConfigServerUIService
{
    public class LoadAllConfigHandler : BaseHandler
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
                _LoadAllConfig(request, response);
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
        /// LoadAllConfig
        /// </summary>
        /// <param name="request"></param>
        /// <param name="response"></param>
        private void _LoadAllConfig(RequestDO request, ResponseDO response)
        {
            // Echoes the request's identity fields so the caller can match this response to its
            // request.
            response.RequestGuid = request.RequestGuid;
            response.RequestType = request.RequestType;
            response.Command = request.Command;

            SystemConfigMgr ciConfig = new SystemConfigMgr();
            // Both parameters are required: FirstOrDefault yields null when a name is absent, so
            // reading Value throws.
            string moduleName = request.Parameters.Where(c => c.Name == "moduleName").FirstOrDefault().Value;
            string userID = request.Parameters.Where(c => c.Name == "userID").FirstOrDefault().Value;
            MainDTO maindto = new MainDTO();
            // The module list depends only on userID and the entries only on moduleName, so the
            // two lists are filled independently of each other.
            maindto.moduleList = ciConfig.LoadAllModuleNames(userID);
            maindto.dtoList = ConfigConverter.DOsToDTOs(ciConfig.LoadConfigByModule(moduleName));
            response.Data = maindto;
        }
        /// <summary>
        /// Carries both lists in one object so they travel together in response.Data.
        /// </summary>
        private class MainDTO
        {
            public List<ConfigDTO> dtoList { get; set; }
            public List<DataElement> moduleList { get; set; }
        }
    }
}
