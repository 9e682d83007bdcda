/*
 * Routes each request to a command handler by name. BackupRestoreUICmdHandler asks
 * CmdTypeToHandler for the handler whose CmdName matches request.Command, ignoring case.
 * CmdTypeToHandler fills its map by reflecting over this assembly for classes that implement both
 * IBackupRestoreUICmd and IClientCmdHandler. An unknown command gets an InvalidCmdHandler, whose
 * response puts "Invalid Command" in Data but does not set Error.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.BackupRestoreUIService
{
    class BackupRestoreUICmdHandler : IClientCmdHandler
    {
        public ResponseDO Process(RequestDO request)
        {
            var cmdHandler = CmdTypeToHandler.Lookup(request.Command);
            return cmdHandler.Process(request);
        }
    }

    class InvalidCmdHandler : IClientCmdHandler
    {
        public ResponseDO Process(RequestDO request)
        {
            return new ResponseDO
            {
                RequestGuid = request.RequestGuid,
                RequestType = request.RequestType,
                Command = request.Command,
                Data = "Invalid Command"
            };
        }
    }

    class CmdTypeToHandler
    {
        private static Dictionary<string, IClientCmdHandler> _map = new Dictionary<string, IClientCmdHandler>();

        public static IClientCmdHandler Lookup(string command)
        {
            // Init runs on every lookup and creates every handler again. The ContainsKey check
            // keeps the map from growing, and the first handler registered under a name is the one
            // that stays.
            lock (_map) Init();
            var result = _map.Where(c => string.Compare(c.Key, command, true) == 0).FirstOrDefault().Value;
            return result ?? new InvalidCmdHandler();
        }

        public static void Init()
        {
            // A new command class is picked up only if it implements both interfaces and has a
            // parameterless constructor that Activator can call.
            var types = Assembly.GetExecutingAssembly().GetTypes().Where(c => typeof(IBackupRestoreUICmd).IsAssignableFrom(c) && typeof(IClientCmdHandler).IsAssignableFrom(c) && c.Name != "InvalidCmdHandler");

            foreach (var type in types.ToList())
            {
                var obj = System.Activator.CreateInstance(System.Type.GetType(type.AssemblyQualifiedName));
                var cmd = obj as IBackupRestoreUICmd;
                if (cmd != null && !_map.ContainsKey(cmd.CmdName))
                {
                    _map.Add(cmd.CmdName, obj as IClientCmdHandler);
                }
            }
        }
    }
}
