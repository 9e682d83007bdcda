/*
 * Updates a competency criteria record from JSON and returns the validation result with the
 * reloaded grid. Process stores a new data source in the ds field before the wrapped block, and
 * _UpdateCompetencyCriteria reads that field. The grid is loaded by _LoadGridData through a
 * separate data source instance. Success returns the combined content, and failure returns a
 * formatted failure label.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;

using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.OCMServerUIService
{
    public class UpdateCompetencyCriteriaHandler : BaseHandler
    {
        private AuditTrailFunctionType _FunctionType;
        /// <summary>
        /// Assigned at the start of every Process call, before the update reads it.
        /// </summary>
        private CompetencyCriteriaDataSource ds;

        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO expStatus = new ExceptionStatusDO();

            string userId = string.Empty;
            CommandParameterDO useridParam = request.Parameters.Where(n => n.Name == CommomPageParameters.UserId).FirstOrDefault();
            if (useridParam != null) userId = useridParam.Value;

            // The CriteriaDTO parameter is required; if it is absent, this throws outside
            // DMExceptionMgr.Process.
            string data = request.Parameters.Where(n => n.Name == CommomPageParameters.OCM.CriteriaDTO).FirstOrDefault().Value;
            ds = new CompetencyCriteriaDataSource();

            ActionValidationContentData<CompetencyCriteriaDTO> contentData = new ActionValidationContentData<CompetencyCriteriaDTO>();

            DMExceptionMgr.Process(() =>
            {
                // The update runs first so that the grid loaded next includes its result.
                contentData.ValidationResult = _UpdateCompetencyCriteria(userId, data);
                contentData.GridData = _LoadGridData(request);
            }, expStatus);

            if (expStatus.Success)
            {
                response.Error = false;
                response.Data = contentData;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { expStatus.Message });
            }
            return response;
        }



        private IList<CompetencyCriteriaDTO> _LoadGridData(RequestDO request)
        {
            CompetencyCriteriaDataSource ds = new CompetencyCriteriaDataSource();
            return ds.LoadGridData(request);
        }

        /// <summary>
        /// Deserializes the JSON into a detail DTO with JavaScriptSerializer, which throws on
        /// malformed input, and hands it to the data source in the ds field.
        /// </summary>
        private ValidationResult _UpdateCompetencyCriteria(string userId, string jsonObj)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            CompetencyCriteriaDetailDTO entity = serializer.Deserialize<CompetencyCriteriaDetailDTO>(jsonObj);
            return ds.UpdateCompetencyCriteria(userId, entity);
        }

    }
}
