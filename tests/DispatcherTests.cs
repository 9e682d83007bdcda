using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.DeviceServerUIService;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.GlobalServerManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // A page's request as the web app's DMService hands it to ClientCommandDispatcher.Dispatch
    // (097, which the tests do not reference): "<RequestType>CmdHandler" made through
    // CommonObjectFactory, the request recorded, then processed, against the seeded database.
    public class DispatcherTests
    {
        internal static ResponseDO Dispatch(string requestType, string command, params string[] namesAndValues)
        {
            return DispatchAs(null, requestType, command, namesAndValues);
        }

        // As the signed-in user loginName's page sends it (handlers whose searches read the login).
        internal static ResponseDO DispatchAs(string loginName, string requestType, string command, params string[] namesAndValues)
        {
            var parameters = new List<CommandParameterDO>();
            for (int i = 0; i < namesAndValues.Length; i += 2)
                parameters.Add(new CommandParameterDO { Name = namesAndValues[i], Value = namesAndValues[i + 1] });
            var request = new RequestDO { RequestType = requestType, RequestGuid = "d15c", LoginName = loginName, Command = command, Parameters = parameters };

            var instance = (IClientCmdHandler)CommonObjectFactory.CreateObject(request.RequestType + "CmdHandler");
            UIRequestRecorder.Record(request);
            return instance.Process(request);
        }

        [Fact]
        public void LocationTreeViewOpensOnTheSeededUnassignedFacility()
        {
            LocationDO unassigned = DataAccessor.GetInstance().LoadQuery<LocationDO>(MergeOption.OverwriteChanges).First(c => c.Name == "Unassigned");

            ResponseDO response = Dispatch("Location", "TreeView", "SequenceNum", unassigned.SequenceNum.ToString());

            Assert.False(response.Error, response.Data as string);
            var node = Assert.IsType<JsTreeNode>(response.Data);
            Assert.Equal("Unassigned", node.data.title);
            Assert.Equal(unassigned.ID.ToString(), node.attr.id);
        }

        // The device model list holds the active models; a command the handler does not know
        // comes back as its own error.
        [Fact]
        public void DeviceLoadModelsListsAnActiveModelAndABadCommandIsAnError()
        {
            var model = new DeviceModelDO { Name = "model-" + Guid.NewGuid().ToString("N").Substring(0, 12), Description = "meter", Type = "Meter", Managed = true, Active = true };
            DataAccessor.GetInstance().SaveChanges(model);

            ResponseDO response = Dispatch("Device", "LoadModels");

            Assert.False(response.Error, response.Data as string);
            var models = Assert.IsType<List<DeviceModelDTO>>(response.Data);
            Assert.Contains(models, m => m.Name == model.Name && m.Type == "Meter");

            response = Dispatch("Device", "NoSuchCommand");
            Assert.True(response.Error);
            Assert.Equal(DeviceLabelConst.Msg_UnsupportedCommandOrFailedToLoadData, response.Data);
            Assert.Equal("d15c", response.RequestGuid);
        }

        // The page sends the language first; every label after it reads in that language.
        [Fact]
        public void GlobalCultureSwitchesTheLabelsLanguage()
        {
            try
            {
                ResponseDO response = Dispatch("Global", "culture", "culture", "de-DE");

                Assert.False(response.Error, response.Data as string);
                Assert.Equal("Benutzername", GlobalMgr.Localize("login_UserName"));
            }
            finally
            {
                GlobalMgr.InitializeCulture("en-US");
            }
        }
    }
}
