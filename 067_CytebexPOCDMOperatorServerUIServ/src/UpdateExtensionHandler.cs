/*
 * Reads a JSON "Data" parameter into a CompetencyCertificationDTO and an optional "UserID"
 * parameter, then passes the user, the DTO's ID and its Comment to OCMDataSource.UpdateExtension
 * and puts the returned DTO in response.Data. Process runs that work inside
 * DMExceptionMgr.Process, which reports the outcome through an ExceptionStatusDO that sets
 * response.Error.
 */
using System;
using System.Linq;
using System.Web.Script.Serialization;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    /// <summary>
    /// this handler will check if to do an update or insert of the competencyextension
    /// </summary>
    public class UpdateExtensionHandler : BaseHandler
    {
        private const String _UserID = "UserID";
        private const string _Data = "Data";

        public override ResponseDO Process(RequestDO request)
        {
            //Create ResponseDO
            ResponseDO response = CreateResponseDO(request);

            //reponse Object, Response.xml
            var expStatus = new ExceptionStatusDO();

            // Wrapping in the DMException Manager
            DMExceptionMgr.Process(
                () =>
                    {
                        _UpdateExtension(request, response);
                    }
                , expStatus, null);

            // Success is checked only after the wrapped call returns, so on success response.Data
            // keeps what _UpdateExtension set.
            if (expStatus.Success)

                // if Not Error
                response.Error = false;
            else
            {
                response.Error = true;
                // Any partial result is overwritten, so the caller sees only the failure text.
                response.Data = "Failed: " + expStatus.Message;
            }
            return response;
        }

        private void _UpdateExtension(RequestDO request, ResponseDO response)
        {
            OCMDataSource usr = new OCMDataSource();
            String requser = "";

            var userParameter =
                request.Parameters.Where(c => c.Name == _UserID).FirstOrDefault();

            JavaScriptSerializer jsonSerial = new JavaScriptSerializer();

            // If no "Data" parameter exists, FirstOrDefault yields null and reading Value throws
            // here, before any update is attempted.
            var ctxRow = jsonSerial.Deserialize<CompetencyCertificationDTO>(request.Parameters.Where(c => c.Name == _Data).FirstOrDefault().Value);

            // A missing UserID is not treated as an error; requser keeps its initial value.
            if (userParameter != null)
            {
                requser = userParameter.Value;
            }

            var result = new CompetencyCertificationDTO();

            result = usr.UpdateExtension(requser, ctxRow.ID, ctxRow.Comment);

            //Sending output to Response.xml
            response.Data = result;
        }
    }
}
