/*
 * Handles LoadContactsByFuncType by reading the FuncType parameter and loading that type's
 * contacts through the ContactsMgr singleton. The list is wrapped in
 * ResponseDataWithNoPatternToLog. A missing or empty function type gives a response with null Data
 * rather than an error. Exceptions inside DMExceptionMgr.Process surface through status as an
 * error response carrying the message.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ContactsMgr;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.ContactsMgrUIService
{
    public class ContactsLoadByFuncTypeHandler : BaseHandler, IContactsMgrCommand
    {
        #region Interface Property
        public string CmdName
        {
            get { return "LoadContactsByFuncType"; }
        }

        #endregion

        /// <summary>
        /// Process method with exception handling
        /// </summary>
        /// <param name="request">request object in DO format</param>
        /// <returns>response</returns>
        public override ResponseDO Process(RequestDO request)
        {
            var response = CreateResponseDO(request);
            var status = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                response.RequestGuid = request.RequestGuid;
                response.RequestType = request.RequestType;
                response.Command = request.Command;
                var dataInput = (request.Parameters.Where(p => string.Compare(p.Name, CommomPageParameters.FuncType, true) == 0)).FirstOrDefault();
                // Only an exact empty string or an absent parameter is caught here; a value such
                // as " " still reaches LoadContacts.
                if (dataInput == null || dataInput.Value == string.Empty)
                {
                    response.Data = null;
                    // This return leaves only the lambda, so the response is still returned below
                    // with Data null.
                    return;
                }
                // This uses a different wrapper type from ResponseData, which the other
                // data-returning handler uses.
                response.Data = new ResponseDataWithNoPatternToLog<List<object>>(ContactsMgr.ContactsMgr.Instance.LoadContacts(dataInput.Value));
            }, status);


            // handling status error, overwrite response error
            if (!status.Success)
            {
                response.Error = true;
                response.Data = status.Message;
            }

            return response;
        }
    }
}
