/*
 * Handles ContactAdd by copying the request's identifiers into the response and reading the
 * DataInput and FuncType parameters. It parses the DataInput JSON into a key/value dictionary
 * through the ContactsMgr singleton, then adds that dictionary under the function type. The work
 * runs inside DMExceptionMgr.Process, which reports the outcome through status. When
 * status.Success is false, the response is flagged as an error and its Data is replaced by the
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
    public class ContactAddCmdHandler : BaseHandler, IContactsMgrCommand
    {

        #region Interface Property
        /// <summary>
        /// CmdTypeToHandler.Init registers this handler under this name, and requests match it
        /// case-insensitively.
        /// </summary>
        public string CmdName
        {
            get { return "ContactAdd"; }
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
                // Parameter names match case-insensitively; a missing parameter leaves null here,
                // so reading Value throws inside the delegate.
                var dataInput = (request.Parameters.Where(p => string.Compare(p.Name, CommomPageParameters.DataInput, true) == 0)).FirstOrDefault();
                var funcType = (request.Parameters.Where(p => string.Compare(p.Name, CommomPageParameters.FuncType, true) == 0)).FirstOrDefault();
                
                var keyValueDic = ContactsMgr.ContactsMgr.Instance.JSONObjectParse(dataInput.Value);
                // FuncType is required as well as DataInput, unlike Update, which takes only the
                // dictionary.
                ContactsMgr.ContactsMgr.Instance.Add(funcType.Value, keyValueDic);
            }, status);
            
            // handling status error, overwrite response error
            if (!status.Success)
            {
                // Any Data set inside the delegate is discarded in favour of the status message.
                response.Error = true;
                response.Data = status.Message;
            }

            return response;
        }
    }
}
