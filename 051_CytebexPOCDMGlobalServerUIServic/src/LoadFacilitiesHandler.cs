/*
 * Returns the facilities from LocMgr.GetFacilities, limited to active ones unless the request says
 * otherwise.
 */
#region Includes
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.ReportPlugInMgr;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.FileIODataMangement;
using Cytebex.POC.DM.UserManagement;
using Cytebex.POC.DM.CommonLogicMgmt;
#endregion Includes

#region Public class
namespace Cytebex.POC.DM.GlobalServerUIService
{
    public class LoadFacilitiesHandler : BaseHandler
    {
        
        #region Public Override Methods

        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            
            CommandParameterDO param = request.Parameters.Where(c => c.Name == "OnlyActive").FirstOrDefault();
            // onlyActive is true when the OnlyActive parameter is absent. When it is present, only
            // the exact value "Yes" keeps it true, so "yes" or "No" both pass false.
            bool onlyActive=param == null || param.Value ==  "Yes"? true:false;
            // The call is not wrapped in DMExceptionMgr.Process, so response.Error is never set
            // here.
            response.Data = LocMgr.GetFacilities(onlyActive);


            
            return response;

        }
        #endregion

       
    }
}
#endregion Public class
