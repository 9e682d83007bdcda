/*
 * Answers the GetDropDownOptions command. It loads the connection setting options whose type name
 * matches the requested dropdown and whose UI type is "Select", and returns them as label/name
 * pairs. Any exception during the lookup replaces the data with a localized failure message and
 * sets the Error flag.
 */
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.AppCacheMgmt;
using ABB = Cytebex.POC.Framework;
using ABD = Cytebex.POC.DM.Framework;
using ABDE = Cytebex.POC.DM.ExceptionManagement;
using ABT = Cytebex.POC.DM.TemplateService;
using ABU = Cytebex.POC.DM.Utilities;
using System.Diagnostics;
using Cytebex.POC.Common.InformationSysMgr;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.DM.ConnectivityServerUIService.Handler
{
    internal class InfoSysGetDropdownOptionsHandler : ABD.BaseHandler, IInfoSysCommand
    {
        /// <summary>
        /// Both comparisons ignore case, so "select" and "SELECT" also qualify. Each option's Value
        /// becomes the dropdown Label and its Name becomes the Name.
        /// </summary>
        private List<ABD.DropdownInformationDTO> _GetOptionsDropDown(string dropDownName)
        {
            var result = new List<ABD.DropdownInformationDTO>();
            using (var dataAccessor = new DataAccessor())
            {
                var q = dataAccessor.LoadQuery<ABB.ConSettingOptionDO>();
                var selects = q.Where(c => string.Compare(c.ConnSettingType.Name, dropDownName, true) == 0)
                               .Where(c => string.Compare(c.UIType, "Select", true) == 0);

                if (selects == null)
                {
                    return null;
                }

                // Where is deferred, so the query only runs here. That is why the loop has to stay
                // inside the using block while the accessor is still open.
                foreach (var item in selects)
                {
                    result.Add(new ABD.DropdownInformationDTO() { Label = item.Value, Name = item.Name });
                }

                return result;
            }
        }

        public override ABD.ResponseDO Process(ABD.RequestDO request)
        {
            var message = base.CreateResponseDO(request);

            var exceptionStatus = new ABB.ExceptionStatusDO();
            ABDE.DMExceptionMgr.Process((() =>
            {
                message.RequestGuid = request.RequestGuid;
                message.RequestType = request.RequestType;
                message.Command = request.Command;
                // The dropdown name is read by position from the first parameter, not by name. A
                // request with no parameters throws inside the wrapper.
                var dropDownName = request.Parameters[0].Value;
                message.Data = _GetOptionsDropDown(dropDownName);
            }), exceptionStatus);
            // On failure, the partial list is replaced by a localized failure label that carries
            // the exception message.
            if (!exceptionStatus.Success)
            {
                message.Error = true;
                message.Data = ABT.LabelMgr.GetParameterizedLabel(ABT.MsgConstants.Msg_FailedException_1, exceptionStatus.Message);
            }
            return message;
        }

        public string CmdName
        {
            get { return "GetDropDownOptions"; }
        }
    }
}
