/*
 * Maps a command name to a handler object. Lookup calls Init under a lock on the shared static
 * map. Init scans the executing assembly for types that implement both IContactsMgrCommand and
 * IClientCmdHandler, creates one of each and registers it under its CmdName. Lookup then matches
 * the name case-insensitively and falls back to a new InvalidCmdHandler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.ContactsMgrUIService
{
    class CmdTypeToHandler
    {
        #region PrivateData
        private static Dictionary<string, IClientCmdHandler> _map = new Dictionary<string, IClientCmdHandler>();
        #endregion

        #region RegisteredCmdHandler
        public static IClientCmdHandler Lookup(string command)
        {
            // Init runs on every call, but it skips names already in the map, so the first
            // instance registered for each name is kept.
            lock (_map) Init();

            // With no match, FirstOrDefault yields a default pair whose Value is null; for example
            // "contactadd" finds "ContactAdd", while "Foo" gets an InvalidCmdHandler.
            var handler = _map.Where(c => string.Compare(c.Key, command, true) == 0).FirstOrDefault().Value;

            if (handler == null)
            {
                return new InvalidCmdHandler();
            }

            return handler;
        }

        public static void Init()
        {
            var types = Assembly.GetExecutingAssembly().GetTypes().Where(c => typeof(IContactsMgrCommand).IsAssignableFrom(c) && typeof(IClientCmdHandler).IsAssignableFrom(c) && c.Name != "InvalidCmdHandler");
            foreach (var item in types.ToList())
            {
                var obj = Activator.CreateInstance(Type.GetType(item.AssemblyQualifiedName));
                var cmdHandler = obj as IContactsMgrCommand;
                if (cmdHandler != null && !_map.ContainsKey(cmdHandler.CmdName))
                {
                    _map.Add(cmdHandler.CmdName, obj as IClientCmdHandler);
                }
            }
        }
        #endregion
    }
}
