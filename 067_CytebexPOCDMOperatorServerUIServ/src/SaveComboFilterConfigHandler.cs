/*
 * Saves a grid's combo filter configuration through the data source that matches the request.
 * Positional parameters supply the grid ID, grid name, a configuration ID and a default flag, and
 * the named data parameter chooses between the operator and certification data sources. The data
 * source's result becomes the response data; a failure replaces it with a parameterized failure
 * label.
 */
using System;
using System.Linq;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;

using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    public class SaveComboFilterConfigHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);

            ExceptionStatusDO esDO = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                string gridId = request.Parameters[1].Value;
                string gridName=request.Parameters[2].Value;
                string cID = request.Parameters[4].Value;
                // Convert.ToBoolean accepts "true" or "false" in any letter case, returns false
                // for null and throws on any other text.
                bool defaultConfig=Convert.ToBoolean(request.Parameters[5].Value);

                CommandParameterDO dataSource = request.Parameters.Where(c => c.Name == OperatorConstant.Param_Data).FirstOrDefault();
                // The data parameter must be present. A name other than "Operator" or
                // "Certification" matches no case, so nothing is saved and Data is not set here.
                var dataSourceName = dataSource.Value;

                switch (dataSourceName)
                {
                    case "Operator":
                        OperatorDataSource opsDS = new OperatorDataSource();
                        response.Data = opsDS.SaveComboFilterConfigHandler(gridId, cID, gridName, defaultConfig);
                        break;
                    case "Certification":
                        CertificationPageDataSource certDS = new CertificationPageDataSource();
                        response.Data = certDS.SaveComboFilterConfigHandler(gridId, cID, gridName, defaultConfig);
                        break;
                }
            }, esDO);
            if (!esDO.Success)
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { esDO.Message });
            }
            return response;
        }
    }
}
