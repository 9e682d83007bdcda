/*
 * Maps command names to handler instances through a static dictionary. Init uses reflection on the
 * executing assembly to find types implementing both ISchedulingUICmd and IClientCmdHandler, other
 * than InvalidCmdHandler. It creates one instance of each and registers it under its CmdName.
 * Lookup runs Init under a lock on the map, then matches the command case-insensitively and falls
 * back to a new InvalidCmdHandler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using System.Reflection;

namespace Cytebex.POC.DM.SchedulingUIService
{
    internal class CmdTypeToHandler
    {
        /// <summary>
        /// One instance per command name is shared by every request that uses that command.
        /// </summary>
        private static Dictionary<string, IClientCmdHandler> _map = new Dictionary<string, IClientCmdHandler>();

        public static IClientCmdHandler Lookup(string command)
        {
            // Init runs on every lookup. The ContainsKey check means repeat runs add nothing for
            // names already present, and the lock keeps concurrent runs from adding at the same
            // time.
            lock (_map) CmdTypeToHandler.Init();

            // When nothing matches, FirstOrDefault returns a default KeyValuePair whose Value is
            // null, which selects the fallback below.
            IClientCmdHandler handler = _map.Where(c => string.Compare(c.Key, command, true) == 0).FirstOrDefault().Value;

            if (handler == null)
            {
                return new InvalidCmdHandler();
            }

            return handler;
        }

        /// <summary>
        /// Look up all ISchedulingUICmd in the executing Assembly and set up the Command to Handler type matrix.
        /// </summary>
        public static void Init()
        {
            IEnumerable<Type> types = Assembly.GetExecutingAssembly().GetTypes()
                .Where(c => typeof(ISchedulingUICmd).IsAssignableFrom(c) && typeof(IClientCmdHandler).IsAssignableFrom(c) && c.Name != "InvalidCmdHandler");

            List<Type> commandHandlers = types.ToList();

            foreach (Type t in commandHandlers)
            {
                // Activator.CreateInstance needs a parameterless constructor on each handler type.
                object obj = System.Activator.CreateInstance(Type.GetType(t.AssemblyQualifiedName));

                ISchedulingUICmd tObj = obj as ISchedulingUICmd;

                if (tObj != null)
                {
                    // The first type found for a name is kept, and any later type with the same
                    // CmdName is dropped.
                    if (!_map.ContainsKey(tObj.CmdName))
                    {
                        _map.Add(tObj.CmdName, obj as IClientCmdHandler);
                    }
                }
            }
        }
    }
}
