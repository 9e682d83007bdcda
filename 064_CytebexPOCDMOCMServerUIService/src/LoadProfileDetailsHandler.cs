/*
 * Loads one competency profile for read mode, using the first request parameter as the profile ID.
 * Parsing and loading run inside DMExceptionMgr.Process. The response's Error flag and data then
 * follow expStatus.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.OCMServerUIService
{
    /// <summary>
    ///  load the profile for read mode
    /// </summary>
    public class LoadProfileDetailsHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);

            ExceptionStatusDO expStatus = new ExceptionStatusDO();
            // The ID is taken by position, not by name, so callers must put it first. An empty
            // parameter list throws here, before the wrapper runs.
            string data = request.Parameters[0].Value;

            DMExceptionMgr.Process(() =>
            {
                long KId;
                // A non-numeric ID sets expStatus to failure with the profile-not-found label.
                if (!(long.TryParse(data, out KId)))
                {
                    expStatus.Success = false;
                    expStatus.Message = OCMLabel.OCM.OCM_NotFoundProfileID;
                }

                _LoadDetailsByID(KId, response);
            },
            expStatus);

            if (expStatus.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { expStatus.Message });
            }

            return response;
        }

        /// <summary>
        /// Creates a fresh profile data source for each call and writes its result straight into
        /// response.Data.
        /// </summary>
        private void _LoadDetailsByID(long Id, ResponseDO response)
        {
            CompetencyProfileDataSource ds = new CompetencyProfileDataSource();
            response.Data = ds.LoadDetailsByID(Id);
        }
    }
}
