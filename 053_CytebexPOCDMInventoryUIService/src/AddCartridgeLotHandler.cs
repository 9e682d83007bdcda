/*
 * Adds a cartridge lot on request: it rejects a lot number that already exists, saves the new lot,
 * returns the refreshed lot grid, then sends the lot to the RCM manager and requests a
 * cartridge-lot upload to devices. Process runs the work inside DMExceptionMgr, so a thrown
 * exception becomes a failure status instead of escaping. An audit record is written only when
 * both the work and the exception wrapper report success. The private fields carry the new lot's
 * ID and display name from the worker method to that audit call.
 */
using System.Web;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.ExceptionManagement;
using System.Web.Script.Serialization;
using Cytebex.POC.DM.InventoryManagement;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.UserServerUIService;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.QCTestResultsManagement;
using Cytebex.POC.DM.DeviceManagement;

namespace Cytebex.POC.DM.InventoryUIService
{
    public class AddCartridgeLotHandler : BaseHandler
    {
        /// <summary>
        /// Set by _AddCartridgeLot after the lot is saved and read by Process for the audit entry;
        /// they stay null when the lot number already existed or an exception came first.
        /// </summary>
        string _ObjectID;
        string _ObjectName;
        
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = new ResponseDO();

            ExceptionStatusDO exceptionResponse = new ExceptionStatusDO();
            IAuditTrailMgr auditTrailMgr = new AuditTrailMgr();
            // Starts true so that an exception thrown before the assignment is detected through
            // exceptionResponse.Success rather than through this flag.
            bool success = true;
            string reason = string.Empty;
            DMExceptionMgr.Process(() =>
            {
                success = _AddCartridgeLot(request, response,out reason);
            }, exceptionResponse);

            if (success && exceptionResponse.Success)
            {
                response.Error = false;
                auditTrailMgr.SaveAuditTrail(AuditTrailFunctionType.UsageManagement, AuditTrailEventName.Inventory, false, UserRoleMgr.GetCurrentLoginUserID(), _ObjectID, _ObjectName, LabelMgr.GetParameterizedLabel("AddNewCartridgeLot_1", new string[] { _ObjectName }));
            }
            else
            {
                response.Error = true;
                string reason1 = string.Empty;
                // An exception takes precedence and its message is wrapped in the generic failure
                // label; otherwise the reason comes from the duplicate-lot check.
                if (!exceptionResponse.Success)
                {
                    reason1 = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { exceptionResponse.Message });
                }
                else if (!success)
                {
                    reason1 = reason;
                }              
                response.Data = reason1;
            }

            return response;
        }

        private bool _AddCartridgeLot(RequestDO request, ResponseDO response,out string reason)
        {
            response.RequestGuid = request.RequestGuid;
            response.RequestType = request.RequestType;
            response.Command = request.Command;
            reason = string.Empty;
            JavaScriptSerializer jss = new JavaScriptSerializer();

            // Parameters are read by fixed position: 0 holds the lot as JSON, 3 the QC flag and 4
            // the user name. Only the exact string "true" enables QC, so "True" gives false.
            CartridgeLotDTO cartridgeLotDTO = jss.Deserialize<CartridgeLotDTO>(request.Parameters[0].Value);
            bool isCartridgeLotQCEnabled = request.Parameters[3].Value == "true" ? true : false;
            string userName = request.Parameters[4].Value;
            InventoryMgr inventoryMgr = new InventoryMgr();

            // For a duplicate lot number InventoryMgr fills reason and nothing is saved; Process
            // then returns that reason in response.Data.
            if (inventoryMgr.CheckIsCartridgeLotExists(cartridgeLotDTO.LotNum, out reason))
            {
                return false;
            }

            DataAccessor dataAccessor = new DataAccessor();
            CartridgeLotDO updatedCartridgeLot = inventoryMgr.AddCartridgeLot(cartridgeLotDTO,dataAccessor);
            LoadAllCartridgeLotHandler loadAllCartridgeLotHandler = new LoadAllCartridgeLotHandler();
            // The grid is reloaded after the insert, so the returned rows include the new lot.
            response.Data = loadAllCartridgeLotHandler.LoadGridData(request, isCartridgeLotQCEnabled, userName);
            response.ID = (int)updatedCartridgeLot.ID;
            // Lot ID and cartridge type ID joined by an underscore, so lot 42 of type 7 gives
            // "42_7".
            response.DetailItem = updatedCartridgeLot.ID + "_" + updatedCartridgeLot.CartridgeType.ID;

            _ObjectID = updatedCartridgeLot.ID.ToString();
            _ObjectName = updatedCartridgeLot.CartridgeType.Name + " / " + updatedCartridgeLot.LotNum;

            if (updatedCartridgeLot != null)
            {
                IRCMMgr rcmMgr = RCMMgr.GetInstance();
                RCMCartridgeLot rcmCartridgeLot = rcmMgr.UpdateCartridgeLot(updatedCartridgeLot, UserRoleMgr.GetCurrentLoginUserID());

                // Devices are asked to upload cartridge lots only when the RCM manager returned a
                // lot.
                if (rcmCartridgeLot != null)
                {
                    var deviceManager = new DeviceManager();
                    deviceManager.PerformDeviceUploadCommand(new DeviceDO() { ID = 0 }, UploadCommandType.CartridgeLot, UploadMode.WaitForProcessing);
                }
            }

            dataAccessor.Dispose();
            return true;
        }

        string _OutputDashOrValue(string inputString)
        {
            if (string.IsNullOrEmpty(inputString)) return "-";
            return inputString;
        }

    }
}
