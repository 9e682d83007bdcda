/*
 * Applies an edit to one cartridge lot and returns the refreshed grid together with the detail
 * pane of the edited lot. InventoryMgr updates the lot, and the grid rows are rebuilt by reusing
 * LoadAllCartridgeLotHandler.LoadGridData. The detail DTO is built the same way as for a lot
 * picked in the grid. The cartridge lot cache is refreshed after all other steps, and
 * DMExceptionMgr.Process turns exceptions into an error response.
 */
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.InventoryManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using System.Web.Script.Serialization;

namespace Cytebex.POC.DM.InventoryUIService
{
    public class UpdateCartridgeLotHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = new ResponseDO();

            ExceptionStatusDO exceptionResult = new ExceptionStatusDO();
            DMExceptionMgr.Process
            (
                delegate
                {
                    _UpdateCartridgeLot(request, response);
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

        private void _UpdateCartridgeLot(RequestDO request, ResponseDO response)
        {
            response.RequestGuid = request.RequestGuid;
            response.RequestType = request.RequestType;
            response.Command = request.Command;

            JavaScriptSerializer javaScriptSerializer = new JavaScriptSerializer();
            // Parameters by position: 0 is the lot edits as JSON, 1 the lot key, 3 the
            // show-empty-lots flag and 4 the device model. Parameter 2 is not read here.
            CartridgeLotDTO cartridgeLotDTO = javaScriptSerializer.Deserialize<CartridgeLotDTO>(request.Parameters[0].Value);
            long cartridgeLotPKID = long.Parse(request.Parameters[1].Value);
            // Only the exact lower-case text "true" turns the flag on; "True" or an empty value
            // leaves it false.
            bool gridShowEmptyLot = (request.Parameters[3].Value == "true" ? true : false);
            string deviceModel = request.Parameters[4].Value;

            InventoryMgr inventoryMgr = new InventoryMgr();
            DataAccessor dataAccessor = new DataAccessor();
            
            CartridgeLotDO cartridgeLotDO = inventoryMgr.UpdatebyCartridgeLotID(cartridgeLotPKID, cartridgeLotDTO, dataAccessor);

            LoadAllCartridgeLotHandler loadAllCartridgeLotHandler = new LoadAllCartridgeLotHandler();
            // The whole request is handed on, so LoadGridData reads whatever parameters it needs
            // from it directly.
            response.Data = loadAllCartridgeLotHandler.LoadGridData(request, gridShowEmptyLot, deviceModel);
            response.ID = (int)cartridgeLotDO.ID;

            bool isLotQCEnabled = InventoryMgr.IsCartridgeLotQCEnabled(deviceModel);

            CartridgeDetailDataDTO cartridgeDetailDataDTO = new CartridgeDetailDataDTO();
            string viewName = isLotQCEnabled ? "Cartridge" : "Inventory";
            InventoryDetailViewFacade<CartridgeLotDO> detailViewFacade = new InventoryDetailViewFacade<CartridgeLotDO>();
            DetailViewDTO detailViewDTO = detailViewFacade.GetViewConfigDTO(cartridgeLotDO, viewName);
            cartridgeDetailDataDTO.DetailViewDTO = detailViewDTO;
            cartridgeDetailDataDTO.Detail = "Lot";

            string lookupType = isLotQCEnabled ? "CartridgeLotQCEnabled" : "CartridgeLot";
            cartridgeDetailDataDTO.DetailTabsList = InventoryDetailTabConfig.LookupTypeLotQC(lookupType);

            cartridgeDetailDataDTO.cartridgeLotDTO = CartridgeLotConverters.DOtoDTO(cartridgeLotDO, dataAccessor, isLotQCEnabled);
            // SelectedID uses the lot-first form that LoadDetailbySelectedIDHandler splits on the
            // underscore. For example, lot 34 of type 12 gives "34_12".
            cartridgeDetailDataDTO.SelectedID = cartridgeLotDO.ID.ToString() + "_" + cartridgeLotDO.CartridgeType.ID.ToString();

            response.DetailItem = cartridgeDetailDataDTO;

            // The cache is refreshed only after the update has been written, so it is rebuilt from
            // the changed lot data.
            AppCacheMgr.GetInstance().RefreshCartridgeLotCache();
            dataAccessor.Dispose();
        }
    }
}
