/*
 * Handles ContactDelete by taking the contactId parameter, parsing it as an int and passing it to
 * the ContactsMgr singleton's Delete. The work runs inside DMExceptionMgr.Process. When
 * status.Success is false, the response is marked as an error and carries the status message as
 * its Data.
 */
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ContactsMgr;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.ContactsMgrUIService
{
    public class ContactDeleteCmdHandler: BaseHandler, IContactsMgrCommand
    {
        #region Interface Property
        public string CmdName
        {
            get { return "ContactDelete"; }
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
                // The name literal "contactId" is matched case-insensitively. If the parameter is
                // absent, FirstOrDefault returns null and reading Value throws.
                var id = request.Parameters.Where(p => string.Compare(p.Name, "contactId", true) == 0).FirstOrDefault().Value;
                // int.Parse throws FormatException for text such as "12a" and OverflowException
                // for values beyond the int range. Both are thrown inside the wrapped delegate.
                ContactsMgr.ContactsMgr.Instance.Delete(int.Parse(id));
            }, status);
            
            // handling status error, overwrite response error
            if (!status.Success)
            {
                response.Error = true;
                response.Data = status.Message;
            }

            return response;

        }//method
    }//class
}//end of namespace
