/*
 * Answers cartridge-type commands. Execute copies the request's GUID, type and command into a new
 * ResponseDO, dispatches on the command string and returns it, reporting any exception as Error
 * with the message in Data. Load starts from a device model name, goes to that model's methods,
 * and uses each method's name as the analyte key into the cartridge-type manager, gathering every
 * match as DTOs. The other handlers pass parameters straight to the manager, converting between
 * CartridgeTypeDO and CartridgeTypeDTO. Import hands off to the static ImportMgr.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.DM.TestSetupManagement;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.TestSetupServerUIService
{
    #region json

    public class CartridgeTypeCmdExecuter : ICmdExecuter
    {
        private ICartridgeTypeMgr _cartridgeTypeMgr;
        private CartridgeTypeConverter _cartridgeTypeConverter;

        public CartridgeTypeCmdExecuter()
        {
            _cartridgeTypeMgr = new CartridgeTypeMgr();
            _cartridgeTypeConverter = new CartridgeTypeConverter();
        }

        #region ICmdExecuter Members

        public ResponseDO Execute(RequestDO request)
        {
            ResponseDO response = new ResponseDO();
            response.RequestGuid = request.RequestGuid;
            response.RequestType = request.RequestType;
            response.Command = request.Command;

            try
            {
                switch (request.Command)
                {
                    case "Load":
                        {
                            _LoadHandler(request, response);
                            break;
                        }
                    case "LoadDetail":
                        {
                            _LoadDetailHandler(request, response);
                            break;
                        }
                    case "Add":
                        {
                            _AddHandler(request, response);
                            break;
                        }
                    case "Update":
                        {
                            _UpdateHandler(request, response);
                            break;
                        }
                    case "Delete":
                        {
                            _DeleteHandler(request, response);
                            break;
                        }
                    case "Import":
                        {
                            // Anything the cartridge-type import throws is reported through the
                            // catch below, like a handler error.
                            ImportMgr.ImportCartridgeTypes(null);
                            break;
                        }
                    default:
                        {
                            response.Error = true;
                            response.Data = "Unsupported command";
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                response.Error = true;
                response.Data = ex.Message;
            }

            return response;
        }

        #endregion

        /// <summary>
        /// Collects cartridge types across all methods of one device model, in the model's method
        /// order. For example, a model with methods A and B, where A has two cartridge types and B
        /// none, gives Data a list of two DTOs. Data is set even when the list is empty.
        /// </summary>
        private void _LoadHandler(RequestDO request, ResponseDO response)
        {
            string deviceName = request.Parameters[1].Value;
            var result = new List<CartridgeTypeDTO>();
            // A new DeviceManager is made on each Load, and the full model list is filtered by
            // exact, case-sensitive name match. FirstOrDefault takes the first model with that
            // name, or null when none match.
            var deviceCapabilities = new DeviceManager()
                                     .GetDeviceModelList()
                                     .Where(c => c.Name == deviceName)
                                     .FirstOrDefault();

            // If no model matched, deviceCapabilities is null and this loop throws
            // NullReferenceException, which Execute reports as an error response.
            foreach (var method in deviceCapabilities.MethodByDeviceModels)
            {
                string analyteName = method.Method.Name;
                // A method name that appears twice in the model is looked up twice, so its
                // cartridge types are added twice.
                var cartridgeTypes = _cartridgeTypeMgr.LoadAll(analyteName);
                if (cartridgeTypes != null && cartridgeTypes.Count > 0)
                {
                    result.AddRange(cartridgeTypes.Select(cartridge => _cartridgeTypeConverter.DO2DTO(cartridge)));
                }
            }
            response.Data = result;
        }

        private void _LoadDetailHandler(RequestDO request, ResponseDO response)
        {
            // LoadByName receives this fixed analyte name and the id parsed below; an id that is
            // not an integer is passed as 0.
            string analyteName = "";

            int id = 0;

            int.TryParse(request.Parameters[1].Value, out id);

            CartridgeTypeDO valueDO = _cartridgeTypeMgr.LoadByName(analyteName, id);

            CartridgeTypeDTO valueDTO = _cartridgeTypeConverter.DO2DTO(valueDO);

            response.Data = valueDTO;
        }

        private void _AddHandler(RequestDO request, ResponseDO response)
        {
            // Parameter 1 is the analyte name and parameter 2 the cartridge type as JSON.
            string analyteName = request.Parameters[1].Value;

            JavaScriptSerializer serializer = new JavaScriptSerializer();
            CartridgeTypeDTO valueDTO = serializer.Deserialize<CartridgeTypeDTO>(request.Parameters[2].Value);

            CartridgeTypeDO valueDO = _cartridgeTypeConverter.DTO2DO(valueDTO);

            _cartridgeTypeMgr.Add(analyteName, valueDO);
        }

        private void _UpdateHandler(RequestDO request, ResponseDO response)
        {
            // Same layout as _AddHandler, with Update in place of Add.
            string analyteName = request.Parameters[1].Value;

            JavaScriptSerializer serializer = new JavaScriptSerializer();
            CartridgeTypeDTO valueDTO = serializer.Deserialize<CartridgeTypeDTO>(request.Parameters[2].Value);

            CartridgeTypeDO valueDO = _cartridgeTypeConverter.DTO2DO(valueDTO);

            _cartridgeTypeMgr.Update(analyteName, valueDO);
        }

        private void _DeleteHandler(RequestDO request, ResponseDO response)
        {
            // Currently the new single table UI doesn't know this information.
            string analyteName = string.Empty;

            int id = 0;

            // The id comes from parameter 1, so Delete uses a different layout from Add and
            // Update, where parameter 1 is the analyte name.
            int.TryParse(request.Parameters[1].Value, out id);

            _cartridgeTypeMgr.Delete(analyteName, id);
        }
    }

    #endregion json
}
