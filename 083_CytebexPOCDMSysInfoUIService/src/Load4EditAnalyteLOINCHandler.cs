/*
 * Reads the analyteID request parameter and passes it to DataCodeDS.Load4EditAnalyteLOINC, which
 * fills the response with the analyte's LOINC data for editing. The work runs under
 * DMExceptionMgr.Process, and a failed status turns the response into an error carrying a
 * parameterized message.
 */
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System;
using System.Linq;

namespace Cytebex.POC.DM.SysInfoUIService
{
    public class Load4EditAnalyteLOINCHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = base.CreateResponseDO(request);
            ExceptionStatusDO exceptionStatus = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                _Load4EditAnalyteLOINC(request, response);
                return;
            }, exceptionStatus);
            if (exceptionStatus.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { exceptionStatus.Message });
            }
            return response;
        }
        private void _Load4EditAnalyteLOINC(RequestDO request, ResponseDO response)
        {
            DataCodeDS ds = new DataCodeDS();

            CommandParameterDO analyte = request.Parameters.Where(c => c.Name == _AnalyteID).FirstOrDefault();
            // If the parameter is missing or its value is "0", nothing is loaded, but the response
            // still reports success.
            if (analyte == null || analyte.Value == "0")
            {
                return;
            }

            // The guard above ensures analyte is non-null here, so analyteID is always the
            // parameter's value, e.g. "42".
            String analyteID = analyte == null ? "0" : analyte.Value;
            ds.Load4EditAnalyteLOINC(analyteID, response);

        }
        /// <summary>
        /// This name is matched against request.Parameters by exact, case-sensitive string
        /// equality.
        /// </summary>
        private String _AnalyteID = "analyteID";
    }
}
