/*
 * Handles ContactUpdate by parsing the DataInput parameter's JSON into a key/value dictionary
 * through the ContactsMgr singleton and passing it to Update. The work runs inside
 * DMExceptionMgr.Process. A failed status turns the response into an error whose Data is the
 * status message.
 */
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ContactsMgr;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.ContactsMgrUIService
{
    public class ContactUpdateCmdHandler: BaseHandler, IContactsMgrCommand
    {
        #region Interface Property
        public string CmdName
        {
            get { return "ContactUpdate"; }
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
                var dataInput = (request.Parameters.Where(p => string.Compare(p.Name, CommomPageParameters.DataInput, true) == 0)).FirstOrDefault();
                // A missing DataInput parameter makes dataInput null, so this line throws before
                // parsing.
                var keyValueDic = ContactsMgr.ContactsMgr.Instance.JSONObjectParse(dataInput.Value);
                // No function type is passed, unlike Add, so the dictionary alone must identify
                // the contact being updated.
                ContactsMgr.ContactsMgr.Instance.Update(keyValueDic);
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
