/*
 * Updates the overall quantity threshold of a cartridge type and returns the reloaded type as a
 * detail pane. The JSON edit is parsed and its threshold is converted to a nullable int.
 * InventoryMgr then writes the change along with the current user's ID. The type is read back on a
 * DataAccessor from DataAccessor.GetInstance, which the using block disposes, and is packed with
 * its view config and tab list. Exceptions inside the update become an error response with a
 * localized message.
 */
using System;
using System.Linq;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.InventoryManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.DM.UserServerUIService;
using System.Web.Script.Serialization;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.DM.InventoryUIService
{
    public class UpdateCartridgeTypeHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = new ResponseDO();

            IAuditTrailMgr auditTrailMgr = new AuditTrailMgr();
            ExceptionStatusDO exceptionResult = new ExceptionStatusDO();
            DMExceptionMgr.Process
            (
                delegate
                {
                    _UpdateCartridgeType(request, response);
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

        private void _UpdateCartridgeType(RequestDO request, ResponseDO response)
        {
            response.RequestGuid = request.RequestGuid;
            response.RequestType = request.RequestType;
            response.Command = request.Command;

            JavaScriptSerializer javaScriptSerializer = new JavaScriptSerializer();
            CartridgeEditTypeDTO cartridgeEditTypeDTO = javaScriptSerializer.Deserialize<CartridgeEditTypeDTO>(request.Parameters[0].Value);


            // The current user ID is passed on as text, and a null ID ends up as an empty string.
            string userID = Convert.ToString(UserRoleMgr.GetCurrentLoginUserID()) ?? string.Empty;
 
            // Parameters by position: 0 is the edit JSON and 2 the device model; parameter 1 is
            // not read here.
            string deviceModel = request.Parameters[2].Value;

            InventoryMgr inventoryMgr = new InventoryMgr();

            int? overallQuantityThreshold = null;
            // An empty or missing threshold becomes null, and text such as "25" becomes 25.
            // Non-numeric text throws, which ends the request as an error response.
            if (!String.IsNullOrEmpty(cartridgeEditTypeDTO.OverallQuantityThreshold))
            {
                overallQuantityThreshold = Convert.ToInt32(cartridgeEditTypeDTO.OverallQuantityThreshold);
            }


            inventoryMgr.UpdatebyCartridgeTypeID(cartridgeEditTypeDTO.CartridgeTypePKID, overallQuantityThreshold, userID);


            CartridgeDetailDataDTO cartridgeDetailDataDTO = new CartridgeDetailDataDTO();
            using (DataAccessor dataAccessor = DataAccessor.GetInstance())
            {
                // Reading the type back after the update fills the pane with the stored values,
                // not the client's input.
                CartridgeTypeDO cartridgeTypeDO = inventoryMgr.LoadCartridgeTypeByID(cartridgeEditTypeDTO.CartridgeTypePKID, dataAccessor);
           

                string viewName = InventoryMgr.IsCartridgeLotQCEnabled(deviceModel) ? "Cartridge" : "Inventory";
                InventoryDetailViewFacade<CartridgeTypeDO> detailViewFacade = new InventoryDetailViewFacade<CartridgeTypeDO>();
                DetailViewDTO detailViewDTO = detailViewFacade.GetViewConfigDTO(cartridgeTypeDO, viewName);
                cartridgeDetailDataDTO.DetailViewDTO = detailViewDTO;
                // Types use one tab set whatever the QC state; only the view name depends on the
                // device model.
                cartridgeDetailDataDTO.DetailTabsList = InventoryDetailTabConfig.LookupTypeLotQC("CartridgeType");

                cartridgeDetailDataDTO.Detail = "Type";
                cartridgeDetailDataDTO.cartridgeTypeDTO = CartridgeTypeConverters.DOtoDTO(cartridgeTypeDO);
            }
           

            response.Data = cartridgeDetailDataDTO;
        }
    }
}
