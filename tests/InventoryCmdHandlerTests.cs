using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.InventoryUIService;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // The inventory grid's detail panel, through InventoryCmdHandler as the dispatcher makes it.
    public class InventoryCmdHandlerTests
    {
        static ResponseDO Dispatch(string command, params CommandParameterDO[] parameters)
        {
            var handler = (IClientCmdHandler)CommonObjectFactory.CreateObject("Inventory" + "CmdHandler");
            return handler.Process(new RequestDO { RequestType = "Inventory", RequestGuid = "4a2e", Command = command, Parameters = parameters.ToList() });
        }

        // A plain number selects a cartridge type: its detail opens on the type's details tab with
        // the audit trail beside it; an ID that is not a number fails as the handler's own error.
        [Fact]
        public void SelectedTypeLoadsItsDetailAndABadIDIsAnError()
        {
            var model = new DeviceModelDO { Name = "model-" + Guid.NewGuid().ToString("N").Substring(0, 12), Description = "meter", Type = "Meter", Managed = true };
            var type = new CartridgeTypeDO { Name = "CG-" + Guid.NewGuid().ToString("N").Substring(0, 8), DeviceModel = model };
            DataAccessor.GetInstance().SaveChanges(type);

            ResponseDO response = Dispatch("LoadDetailbySelectedID",
                new CommandParameterDO { Name = "ID", Value = type.ID.ToString() },
                new CommandParameterDO { Name = "DeviceModel", Value = model.ID.ToString() });

            Assert.False(response.Error, response.Data as string);
            var detail = Assert.IsType<CartridgeDetailDataDTO>(response.Data);
            Assert.Equal("Type", detail.Detail);
            Assert.Equal(type.Name, detail.cartridgeTypeDTO.CartridgeType);
            Assert.Equal(new[] { "CartridgeTypeDetails", "AuditTrail" }, detail.DetailTabsList.Select(t => t.TabID));
            Assert.True(detail.DetailTabsList[0].IsDefault);

            response = Dispatch("LoadDetailbySelectedID",
                new CommandParameterDO { Name = "ID", Value = "abc" },
                new CommandParameterDO { Name = "DeviceModel", Value = "" });
            Assert.True(response.Error);
        }

        // Switching a type's initial setup on in its QC configuration is audited as a change of that flag.
        [Fact]
        public void TurningTheInitialSetupOnIsAudited()
        {
            var type = new CartridgeTypeDO { Name = "CG-" + Guid.NewGuid().ToString("N").Substring(0, 8), RCMInitialCriteriaSetupActive = false, RCMPeriodicCriteriaSetupActive = false };
            DataAccessor.GetInstance().SaveChanges(type);

            ResponseDO response = Dispatch("SaveRCMConfiguration", new CommandParameterDO { Name = "RCMConfigureDTO", Value = "{\"ID\":" + type.ID + ",\"isIntialSetup\":true,\"InitialControlLiquids\":[],\"PeriodicControlLiquids\":[],\"QCFrequency\":{}}" },
                new CommandParameterDO { Name = "userID", Value = "admin" });

            Assert.False(response.Error, response.Data as string);
            string id = type.ID.ToString();
            Assert.Contains(DataAccessor.GetInstance().LoadQuery<AuditTrailDO>().Where(a => a.ObjectID == id && a.EventName == "QCSetup").ToList(), a => a.Detail.Contains("&O=False&N=True"));
        }
    }
}
