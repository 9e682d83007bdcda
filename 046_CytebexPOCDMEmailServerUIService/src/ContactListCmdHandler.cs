/*
 * Returns, as a list of ContactDTO in Data, the contacts whose function type matches the first
 * request parameter, ignoring case. On failure, Error is set and Data becomes "Failed: " followed
 * by the exception message.
 */
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using System.Collections.Generic;
using System.Web;

namespace Cytebex.POC.DM.EmailServerUIService
{
    class ContactListCmdHandler : BaseHandler, IUIEmailServiceCmd
    {
        public override ResponseDO Process(RequestDO request)
        {
            var response = CreateResponseDO(request);
            var exceptionStatusDO = new ExceptionStatusDO();

            DMExceptionMgr.Process(() =>
            {
                // Parameters[0] is the function type; an empty parameter list fails the request.
                string funcType = request.Parameters[0].Value;
                List<ContactDTO> contacts = ContactListSearch.FindContacts(funcType);

                response.Data = contacts;
            }, exceptionStatusDO);

            if (exceptionStatusDO.Success == false)
            {
                response.Error = true;
                response.Data = "Failed: " + exceptionStatusDO.Message;
            }

            return response;
        }

        public string CmdName
        {
            get
            {
                return UICommands.GetContacts;
            }
        }
    }
}
