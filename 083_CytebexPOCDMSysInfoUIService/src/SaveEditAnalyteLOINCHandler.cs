/*
 * Passes a request to edit an analyte LOINC code to DataCodeDS.SaveEditAnalyteLOINC, which writes
 * its result into the response it is given. Request handling matches the add handler: the DTO,
 * CodeType, analyteID, specimenID, LOINCCode and userID parameters are read by name. The service
 * is then called inside DMExceptionMgr.Process, whose status decides Error and whether Data is
 * replaced with the failure label.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;
using System.Linq;

namespace Cytebex.POC.DM.SysInfoUIService
{
    public class SaveEditAnalyteLOINCHandler : BaseHandler
    {
        /// <summary>
        /// Names are compared exactly, so case matters: analyteID and LOINCCode must arrive spelled
        /// as here.
        /// </summary>
        private string _ParamName_DTO = "DTO";
        private string _CodeType = "CodeType";
        private string _AnalyteID = "analyteID";
        private string _SpecimenID = "specimenID";
        private string _LOINCCode = "LOINCCode";

        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO ExceptionMgrStatus = new ExceptionStatusDO();

            DMExceptionMgr.Process(() =>
            {
                _SaveEditAnalyteLOINC(request, response);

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

        private void _SaveEditAnalyteLOINC(RequestDO request, ResponseDO response)
        {
            CommandParameterDO DTOCmd = request.Parameters.Where(c => c.Name == _ParamName_DTO).FirstOrDefault();

            // Nothing is edited when DTO is absent, and the response then returns with Error false
            // and the Data that CreateResponseDO set.
            if (DTOCmd != null)
            {
                string CodeType = request.Parameters.Where(c => c.Name == _CodeType).FirstOrDefault().Value;
                CommandParameterDO _analyteIDcmd = request.Parameters.Where(c => c.Name == _AnalyteID).FirstOrDefault();
                CommandParameterDO _specimenIDcmd = request.Parameters.Where(c => c.Name == _SpecimenID).FirstOrDefault();
                CommandParameterDO _LOINCCodecmd = request.Parameters.Where(c => c.Name == _LOINCCode).FirstOrDefault();
                CommandParameterDO userCmd = request.Parameters.Where(c => c.Name == "userID").FirstOrDefault();

                // An absent analyte, specimen or LOINC parameter is sent as an empty string, and
                // an absent userID as SecurityConstant.User_Admin_Key. As a result, the service
                // cannot tell a missing parameter from one sent empty.
                string analyteID = _analyteIDcmd != null ? _analyteIDcmd.Value : string.Empty;
                string specimenID = _specimenIDcmd != null ? _specimenIDcmd.Value : string.Empty;
                string LOINCcode = _LOINCCodecmd != null ? _LOINCCodecmd.Value : string.Empty;
                string userID = userCmd != null ? userCmd.Value : SecurityConstant.User_Admin_Key;

                DataCodeDS ds = new DataCodeDS();
                ds.SaveEditAnalyteLOINC(DTOCmd, CodeType, analyteID, specimenID, LOINCcode, userID, response);
            }
        }
    }
}
