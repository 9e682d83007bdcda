/*
 * Builds the main certification page model: the user's saved filter configuration, the grid rows
 * and the list of permitted roles, all placed in one CompetencyCertificationMainDTO. Grid rows
 * come either from the default query or from a user-defined saved view, depending on whether a
 * function type or a name was sent.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using System;
using System.Linq;
using System.Xml.Schema;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    public class LoadCertificationInformationHandler : BaseHandler
    {
        /// <summary>
        /// Lower-case userID, unlike the UserID name the detail handlers read; names are matched
        /// case-sensitively.
        /// </summary>
        private const string _UserID = "userID";

        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = this.CreateResponseDO(request);
            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                _LoadCertificationInformation(request, response);
            }, status);

            if (status.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { status.Message });
            }
            return response;
        }
        private void _LoadCertificationInformation(RequestDO request, ResponseDO response)
        {
            CertificationPageDataSource certificationDataSource = new CertificationPageDataSource();
            IFilterMgr volumeFilter = new CommonLogicMgmt.FilterMgr();
            CompetencyCertificationMainDTO ccRecords = new CompetencyCertificationMainDTO();
            string userID = string.Empty;
            CommandParameterDO isLoadFilterParm = request.Parameters.Where(c => c.Name == _UserID).FirstOrDefault();

            if (isLoadFilterParm != null)
            {
                userID = isLoadFilterParm.Value;
            }

            // Filter config is loaded first and stored on ccRecords, which is later passed to
            // LoadUserDefinedGridData.
            ccRecords.FilterConfigDO = volumeFilter.LoadFilterConfig<CertificationFilterConfigDO>(userID, CommonLogicMgmt.FilterMgr.FilterFunctonType.Certification.ToString(), false);
            string Type = null;
            string Name = null;

            CommandParameterDO typeParm = request.Parameters.Where(c => c.Name == OperatorConstant.Param_FuncType).FirstOrDefault();
            if (typeParm != null)
            {
                Type = typeParm.Value;
            }
            CommandParameterDO nameParm = request.Parameters.Where(c => c.Name == OperatorConstant.Param_Name).FirstOrDefault();
            if (nameParm != null)
            {
                Name = nameParm.Value;
            }
            // The default grid is loaded from the whole request only when both type and name are
            // absent. Either one alone selects the user-defined path, with the other passed as
            // null. For example a request with only Name=MyView calls
            // LoadUserDefinedGridData(userID, null, MyView, ccRecords).
            if (Type == null && Name == null)
            {
                ccRecords.gridData = certificationDataSource.LoadGridData(request);
            }
            else
            {   
                ccRecords.gridData = certificationDataSource.LoadUserDefinedGridData(userID, Type, Name, ccRecords);
            }
            // Roles are loaded whichever grid path ran.
            ccRecords.PermitRoleList = certificationDataSource.LoadAllRoles();
            response.Data = ccRecords;
        }
    }
}
