/*
 * Builds the profile category page in three ordered steps on one CategoryPageDTO. It prepares
 * filters and columns, loads the grid rows, then prepares the first record with access to the
 * response. On success the filled DTO becomes the response Data; when DMExceptionMgr.Process
 * reports failure, Data is a failure label instead.
 */
using System;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.DeviceConfigUIService
{
    public class LoadCategoryPageHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO retStatus = new ExceptionStatusDO();

            // Created outside the lambda so the filled container is still reachable when the
            // success branch below assigns it to the response.
            CategoryPageDTO dataContainer = new CategoryPageDTO();

            DMExceptionMgr.Process(() =>
            {
                ProfileCategoryDS ds = new ProfileCategoryDS();
                String assignedTo = String.Empty;
                ds.PreparePageLoadWithFiltersColumns(request, dataContainer, out assignedTo);
                ds.LoadGridData(request, dataContainer , 0);//First record AccessItemId not known at this stage so passing default 0
                ds.PreparePageLoadWithFirstRecord(response, dataContainer);
            }, retStatus);

            if (retStatus.Success)
            {
                response.Data = dataContainer;
            }
            else
            {
                response.Error=true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { retStatus.Message });
            }
            return response;
        }        
    }
}
