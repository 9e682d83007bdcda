/*
 * Loads the saved combo-filter configuration and the saved view headers for one view, and returns
 * both in a single CartridgeFilterViewConfigDO. Process runs the loader inside
 * DMExceptionMgr.Process. If the wrapped work throws, Process marks the response as failed and
 * replaces Data with a localized message.
 */
using System.Data.SqlTypes;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.InventoryManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.InventoryUIService
{
    public class LoadComboFilterConfigHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = new ResponseDO();

            ExceptionStatusDO exceptionResult = new ExceptionStatusDO();
            DMExceptionMgr.Process
            (
                delegate
                {
                    _LoadComboFilterConfig(request, response);
                },
                exceptionResult
            );

            if (exceptionResult.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { exceptionResult.Message });
            }

            return response;
        }

        private void _LoadComboFilterConfig(RequestDO request, ResponseDO response)
        {
            CartridgeFilterViewConfigDO result = new CartridgeFilterViewConfigDO();

            // The view name is read by position, so the client must send it as the second
            // parameter; the first parameter is not read here.
            string viewname = request.Parameters[1].Value;

            IFilterMgr filterMgr = new FilterMgr();
            string filterFunctonType;


            // The function type chosen here keys both loads below, so the config and the headers
            // always come from the same Cartridge or Inventory set.
            if (InventoryMgr.IsCartridgeLotQCEnabled())
            {
                filterFunctonType = FilterMgr.FilterFunctonType.Cartridge.ToString();
            }
            else
            {
                filterFunctonType = FilterMgr.FilterFunctonType.Inventory.ToString();
            }

            result.FilterConfigDO = filterMgr.LoadFilterConfig<CartridgeFilterConfigDO>(viewname, filterFunctonType,false);
            result.FilterViewConfigDO = filterMgr.LoadViewHeaders(viewname, filterFunctonType);

            response.Data = result;
        }
    }
}
