/*
 * Deletes one of a user's saved combo filter views and returns that user's remaining view headers,
 * so the client can refresh its list. Process runs the worker through DMExceptionMgr.Process and,
 * on failure, sets Error and replaces Data with the formatted failure message.
 */
using System;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.InventoryManagement;

namespace Cytebex.POC.DM.InventoryUIService
{
    public class DeleteSavedComboFilterHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = new ResponseDO(); 
            ExceptionStatusDO es = new ExceptionStatusDO();

            DMExceptionMgr.Process((() => this._DeleteSavedComboFilter(request, response)), es);
            if (es.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, es.Message);
            } 
            return response;
        }

        private void _DeleteSavedComboFilter(RequestDO request, ResponseDO response)
        {
            
            // Uses the same QCLotInventory or CartridgeLot choice as the apply handler, so the
            // delete and the reload act on the same kind of view; the user ID and view name come
            // from parameter positions 1 and 2.
            var functionType = InventoryMgr.IsCartridgeLotQCEnabled("") ? Cytebex.POC.DM.CommonLogicMgmt.FilterMgr.FilterFunctonType.QCLotInventory.ToString() : Cytebex.POC.DM.CommonLogicMgmt.FilterMgr.FilterFunctonType.CartridgeLot.ToString();
            String userID = request.Parameters[1].Value;
            String savedSearch = request.Parameters[2].Value;
            IFilterMgr filterMgr = new Cytebex.POC.DM.CommonLogicMgmt.FilterMgr();
            filterMgr.DeleteMyView(savedSearch, userID,functionType);
            // Headers are reloaded after the delete, so the deleted view is no longer among them.
            MyViewHeader[] viewHeaders = filterMgr.LoadViewHeaders(userID, functionType.ToString());
            response.Data = viewHeaders;            
        }
      
    }
}
