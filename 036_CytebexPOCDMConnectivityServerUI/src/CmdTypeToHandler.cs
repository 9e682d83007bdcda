/*
 * Maps command names to handler instances by reflection over the executing assembly. Each type
 * that implements both IInfoSysCommand and IClientCmdHandler, other than InvalidCmdHandler, is
 * instantiated and keyed by its CmdName. Lookup runs Init under a lock on the map, then matches
 * the command case-insensitively and falls back to a new InvalidCmdHandler.
 */
using Cytebex.POC.DM.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Cytebex.POC.DM.ConnectivityServerUIService
{
    class CmdTypeToHandler
    {
        static Dictionary<string, IClientCmdHandler> _map = new Dictionary<string, IClientCmdHandler>();

        public static IClientCmdHandler Lookup(string command)
        {
            // Init reruns on every lookup, and its ContainsKey guard keeps the reruns from adding
            // entries twice.
            lock (_map) Init(); //lazy initialize it
            // When no key matches, FirstOrDefault yields a default pair whose Value is null, so
            // the check below catches an unknown command; "getstatus" matches "GetStatus".
            IClientCmdHandler cmd = _map.Where(c => string.Compare(c.Key, command,true) == 0).FirstOrDefault().Value;
            if (cmd == null)
            {
                //generate an error msg..
                return new InvalidCmdHandler();
            }
            return cmd;
        }

        public static void Init()
        {
            var mappings = from type in Assembly.GetExecutingAssembly().GetTypes()
                           where typeof(IInfoSysCommand).IsAssignableFrom(type)
                           && typeof(IClientCmdHandler).IsAssignableFrom(type)
                           && !type.Name.Equals("InvalidCmdHandler")
                           select type;

            foreach (var mapping in mappings.ToList<Type>())
            {
                var cmd = Activator.CreateInstance(Type.GetType(mapping.AssemblyQualifiedName));
                var sysInfoCmd = cmd as IInfoSysCommand;
                if (sysInfoCmd != null)
                {
                    // The first type found with a given CmdName keeps the slot, and any later type
                    // with the same name is skipped.
                    if (!_map.ContainsKey(sysInfoCmd.CmdName))
                        _map.Add(sysInfoCmd.CmdName, cmd as IClientCmdHandler);
                }
            }
        }
    }
}
