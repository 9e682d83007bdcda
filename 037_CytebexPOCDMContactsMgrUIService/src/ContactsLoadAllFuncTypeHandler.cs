/*
 * Handles LoadContactsAllFuncType by returning, wrapped in ResponseData, only the function type
 * definitions with one of four fixed keys. The request's parameters are not read. As in the other
 * handlers, the work runs inside DMExceptionMgr.Process, and a failed status replaces Data with
 * the status message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.ContactsMgrUIService
{
    public class ContactsLoadAllFuncTypeHandler : BaseHandler, IContactsMgrCommand
    {
        #region Interface Property
        public string CmdName
        {
            get { return "LoadContactsAllFuncType"; }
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

                // Contains compares exactly, so only entries whose Key equals "Patient", "QC",
                // "Device" or "AutoNotifyIS" with this casing pass, and "qc" would not. The string
                // array is created again for each element tested.
                response.Data = new ResponseData<IEnumerable<DataElement>>(FunctionTypeDef.FunctionTypes.Where(c => new string[] { "Patient", "QC", "Device", "AutoNotifyIS" }.Contains(c.Key)));
            }, status);


            // handling status error, overwrite response error
            if (!status.Success)
            {
                // Data changes type here from the wrapped list to the status message.
                response.Error = true;
                response.Data = status.Message;
            }

            return response;
        }
    }
}
