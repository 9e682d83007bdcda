/*
 * Maps a command name to its handler: every type in this assembly that implements both
 * IUIEmailServiceCmd and IClientCmdHandler is created and keyed by its CmdName. Lookup then
 * matches the request's command against those keys, ignoring case.
 */
using Cytebex.POC.DM.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Cytebex.POC.DM.EmailServerUIService
{
    class CmdTypeToHandler
    {
        static Dictionary<string, IClientCmdHandler> _map = new Dictionary<string, IClientCmdHandler>();

        public static IClientCmdHandler Lookup(string command)
        {
            // Every call rescans and creates all handler types, but only names not yet in the map
            // are added, so the instances from the first scan are the ones reused.
            lock (_map) Init();

            var found = _map.Where((c) =>
            {
                return string.Compare(c.Key, command, ignoreCase: true) == 0;
            }).FirstOrDefault();

            // When nothing matches, FirstOrDefault gives a default pair whose Value is null, so
            // unknown commands get InvalidCmdHandler.
            if (found.Value == null)
            {
                return new InvalidCmdHandler();
            }

            return found.Value;
        }

        public static void Init()
        {
            var clientHandlers = Assembly.GetExecutingAssembly().GetTypes().Where(
                t => typeof(IUIEmailServiceCmd).IsAssignableFrom(t) && typeof(IClientCmdHandler).IsAssignableFrom(t) && t.Name != "InvalidCmdHandler");

            foreach (var clientHandler in clientHandlers.ToList())
            {
                var uiCmdHandler = Activator.CreateInstance(Type.GetType(clientHandler.AssemblyQualifiedName));

                var serverHandle = uiCmdHandler as IUIEmailServiceCmd;

                if (serverHandle != null)
                {
                    if (!_map.ContainsKey(serverHandle.CmdName))
                    {
                        _map.Add(serverHandle.CmdName, uiCmdHandler as IClientCmdHandler);
                    }
                }
            }
        }
    }
}
