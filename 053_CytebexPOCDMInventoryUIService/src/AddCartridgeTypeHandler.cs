/*
 * Handles a request to add a cartridge type by running the worker inside DMExceptionMgr.Process,
 * which fills a status object that is read afterwards. The worker stores the new record's id and
 * name in the instance fields. Process then reads those fields to pick the audit message, so the
 * worker must run before the audit step. A null id means InventoryMgr returned no cartridge, and
 * the audit text then records a duplicated cartridge type name.
 */
using System;
using Cytebex.POC.Framework;

using Cytebex.POC.DM.InventoryManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.DM.InventoryUIService
{
    public class AddCartridgeTypeHandler : BaseHandler
    {
        /// <summary>
        /// Set by _AddCartridgeType and read by Process for the audit entry; null when no cartridge
        /// was created.
        /// </summary>
        private string _ObjectID;
        private string _ObjectName;

        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = new ResponseDO();
            ExceptionStatusDO exceptionStatus = new ExceptionStatusDO();
            Cytebex.POC.DM.Framework.IAuditTrailMgr au = new Cytebex.POC.DM.AudiTrailMgmt.AuditTrailMgr();
            // The status object carries Success and Message back from the guarded call to the
            // branch below.
            Cytebex.POC.DM.ExceptionManagement.DMExceptionMgr.Process(() => _AddCartridgeType(request, response), exceptionStatus);

            if (exceptionStatus.Success)
            {
                response.Error = false;              
                if (_ObjectID == null)
                    au.SaveAuditTrail(Cytebex.POC.DM.Framework.AuditTrailFunctionType.CartridgeType, Cytebex.POC.DM.Framework.AuditTrailEventName.AddCartrigdeType, false, UserServerUIService.UserRoleMgr.GetCurrentLoginUserID(), _ObjectID, _ObjectName, "Add New Cartridge Type Fail due to Duplicated Cartridge Type Name", null);
                else
                    au.SaveAuditTrail(Cytebex.POC.DM.Framework.AuditTrailFunctionType.CartridgeType, Cytebex.POC.DM.Framework.AuditTrailEventName.AddCartrigdeType, false, UserServerUIService.UserRoleMgr.GetCurrentLoginUserID(), _ObjectID, _ObjectName, "Add New Cartridge Type", null);
            }
            else
            {
                response.Error = true;
                response.Data = "Failed: " + exceptionStatus.Message;
            }

            return response;
        }

        private void _AddCartridgeType(RequestDO request, ResponseDO response)
        {
            response.RequestGuid = request.RequestGuid;
            response.RequestType = request.RequestType;
            response.Command = request.Command;

            InventoryMgr iMgr = new InventoryMgr();
            DataAccessor da = new DataAccessor();
            var cartridge = iMgr.AddCartridgeType(request.Parameters[0].Value, request.Parameters[1].Value, da);
            CartridgeTypeDTO dto = new CartridgeTypeDTO();
            // A null result sends back the submitted name (parameter 0) instead of a DTO, and
            // clears both fields so Process writes the duplicate-name audit text.
            if (cartridge == null)
            {
                response.Data = request.Parameters[0].Value;
                _ObjectID = null;
                _ObjectName = null;
                return;
            }
            dto = CartridgeTypeConverters.DOtoDTO(cartridge, da);
            response.Data = dto;
            _ObjectID = dto.id;
            _ObjectName = dto.CartridgeType;
        }
    }
}
