/*
 * Strips the "Category" marker from a request's command, then passes the request to the matching
 * combo filter method of a new ProfileCategoryDS. The call runs inside DMExceptionMgr.Process,
 * which shares a status object with this method. If that status reports failure afterwards, the
 * response is flagged as an error and its data becomes a failure label carrying the status
 * message.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.ExceptionManagement;

namespace Cytebex.POC.DM.DeviceConfigUIService
{
    /// <summary>
    /// Handler for DMS Device Configuration UI
    /// </summary>
    public class CategoryComboFilterHandler : BaseHandler
    {
        #region Public Methods
        /// <summary>
        /// Function to process service requests for category combo filters
        /// </summary>
        /// <param name="request">request whose command carries the "Category" prefix</param>
        /// <returns>response filled by the matching filter handler</returns>
        public override ResponseDO Process(RequestDO request)
        {
            const string categoryKey = "Category";
            // Removes the first "Category" found anywhere in the command, so
            // "CategoryApplyComboFilter" becomes "ApplyComboFilter". If the command has no
            // "Category", IndexOf returns -1 and Remove throws before the exception wrapper runs.
            request.Command = request.Command.Remove(request.Command.IndexOf(categoryKey), categoryKey.Length);

            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(new Action(() =>
            {
                ProfileCategoryDS categoryDataSource = new ProfileCategoryDS();
                // The case strings equal the Command_ values in Constants; a command matching none
                // of them leaves the response as CreateResponseDO built it.
                switch (request.Command)
                {
                    case "LoadComboFilterConfig":
                        categoryDataSource.LoadComboFilterConfigHandler(request, response);
                        break;

                    case "ApplyComboFilter":
                        categoryDataSource.ApplyComboFilterHandler(request, response);
                        break;

                    case "SaveComboFilter":
                        categoryDataSource.SaveComboFilterHandler(request, response);
                        break;

                    case "ApplySavedComboFilter":
                        categoryDataSource.ApplySavedComboFilterHandler(request, response);
                        break;

                    case "DeleteSavedComboFilter":
                        categoryDataSource.DeleteSavedComboFilterHandler(request, response);
                        break;
                }
            }), status, null);
            if (!status.Success)
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { status.Message });
            }
            return response;
        }
        #endregion
    }
}
