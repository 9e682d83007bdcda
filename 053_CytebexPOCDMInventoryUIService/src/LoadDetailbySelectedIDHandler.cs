/*
 * Builds the detail pane for an item picked in the inventory grid, which is either a cartridge
 * type or a cartridge lot. The handler tells the two apart by the shape of the ID string and loads
 * the record through InventoryMgr on one shared DataAccessor. It then packs the detail view
 * config, the tab list and a DTO of the record into a CartridgeDetailDataDTO.
 * DMExceptionMgr.Process catches errors inside the loader and turns them into an error response
 * with a localized message.
 */
using System;
using System.Data;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.InventoryManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.InventoryUIService
{
    public class LoadDetailbySelectedIDHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = new ResponseDO();

            ExceptionStatusDO exceptionResult = new ExceptionStatusDO();
            DMExceptionMgr.Process
            (
                delegate
                {
                    _LoadDetailbySelectedID(request, response);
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

        private void _LoadDetailbySelectedID(RequestDO request, ResponseDO response)
        {
            // Echo the request's identity fields so the client can match the reply to its request.
            response.RequestGuid = request.RequestGuid;
            response.RequestType = request.RequestType;
            response.Command = request.Command;

            InventoryMgr inventoryMgr = new InventoryMgr();
            DataAccessor dataAccessor = new DataAccessor();

            string selectedID = request.Parameters.Where(c => c.Name == "ID").FirstOrDefault().Value;
            string deviceModel = request.Parameters.Where(c => c.Name == "DeviceModel").FirstOrDefault().Value;

            // Lot QC state depends on the device model sent by the client, and it picks the view
            // name and tab set in both branches below.
            bool isIntantCartridgeLotQC = InventoryMgr.IsCartridgeLotQCEnabled(deviceModel);

            // The number of underscore-separated parts picks the record kind. "12" has one part
            // and is a type ID, while "34_12" has two and is a lot, with the lot ID first. Any
            // other count matches no case and leaves Data unset.
            switch (selectedID.Split('_').Length)
            {
                case 1:
                    long cartridgeTypeID = long.Parse(selectedID);
    
                    CartridgeTypeDO cartridgeTypeDO = inventoryMgr.LoadCartridgeTypeByID(cartridgeTypeID, dataAccessor);
                    // A type ID that finds no record leaves Data unset instead of raising an
                    // error.
                    if (cartridgeTypeDO != null)
                    {
                        CartridgeDetailDataDTO cartridgeDetailDataDTO = new CartridgeDetailDataDTO();
                        string viewName = isIntantCartridgeLotQC ? "Cartridge" : "Inventory";
                        InventoryDetailViewFacade<CartridgeTypeDO> detailViewFacade = new InventoryDetailViewFacade<CartridgeTypeDO>();
                        DetailViewDTO detailViewDTO = detailViewFacade.GetViewConfigDTO(cartridgeTypeDO, viewName);
                        cartridgeDetailDataDTO.DetailViewDTO = detailViewDTO;
                        cartridgeDetailDataDTO.Detail = "Type";

                        cartridgeDetailDataDTO.DetailTabsList = InventoryDetailTabConfig.LookupTypeLotQC("CartridgeType");

                        cartridgeDetailDataDTO.cartridgeTypeDTO = CartridgeTypeConverters.DOtoDTO(cartridgeTypeDO);

                        response.Data = cartridgeDetailDataDTO;
                    }
                    break;
                case 2:
                    // Only the first part, the lot ID, is used for the lookup; the second part is
                    // not read.
                    CartridgeLotDO cartridgeLotDO = inventoryMgr.LoadDetailbyCartridgeLotID(selectedID.Split('_')[0], dataAccessor);
                    CartridgeDetailDataDTO cartridgeDetailDataDTO2 = new CartridgeDetailDataDTO();
                    string viewName2 = isIntantCartridgeLotQC ? "Cartridge" : "Inventory";
                    InventoryDetailViewFacade<CartridgeLotDO> detailViewFacade2 = new InventoryDetailViewFacade<CartridgeLotDO>();
                    DetailViewDTO detailViewDTO2 = detailViewFacade2.GetViewConfigDTO(cartridgeLotDO, viewName2);
                    cartridgeDetailDataDTO2.DetailViewDTO = detailViewDTO2;
                    cartridgeDetailDataDTO2.Detail = "Lot";
                    string lookupType = isIntantCartridgeLotQC ? "CartridgeLotQCEnabled" : "CartridgeLot";
                    cartridgeDetailDataDTO2.DetailTabsList = InventoryDetailTabConfig.LookupTypeLotQC(lookupType);

                    // The lot converter takes the accessor and the QC flag, so it must run before
                    // the accessor is disposed below.
                    cartridgeDetailDataDTO2.cartridgeLotDTO = CartridgeLotConverters.DOtoDTO(cartridgeLotDO, dataAccessor,isIntantCartridgeLotQC);

                    response.Data = cartridgeDetailDataDTO2;
                    break;
            }
            dataAccessor.Dispose();
        }
    }

}
