/*
 * Gathers the data a registration page needs from RegistrationDS into one RegistrationPageDTO and
 * returns it as response.Data. Process runs the load inside DMExceptionMgr.Process and then sets
 * Error from the status. On failure it replaces Data with the failure label that carries the
 * status message.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Framework;

using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.SysInfoUIService
{
    public class LoadRegistrationInfoHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO ExceptionMgrStatus = new ExceptionStatusDO();

            DMExceptionMgr.Process(() =>
            {
                _LoadRegistrationInfo(request, response);

            }, ExceptionMgrStatus);

            if (ExceptionMgrStatus.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, ExceptionMgrStatus.Message);
            }

            return response;
        }

        /// <summary>
        /// Five separate service loads fill the DTO, and Data is assigned only after all of them
        /// return. If a load fails partway, the response keeps its initial Data until Process
        /// overwrites it with the error label.
        /// </summary>
        private void _LoadRegistrationInfo(RequestDO request, ResponseDO response)
        {
            var service = new RegistrationDS();

            var regDTO = new RegistrationPageDTO();

            regDTO.RegGroupList = service.LoadRegistrationInfo();
            regDTO.CountryStateMappingList = service.LoadCountryStateMapping();
            regDTO.CountryList = service.LoadCountryList();
            regDTO.CountryValue = service.LoadCountryValue();
            regDTO.StateValue = service.LoadStateValue();

            response.Data = regDTO;
        }
    }
}
