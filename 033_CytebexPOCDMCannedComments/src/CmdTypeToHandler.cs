/*
 * Builds a registry from command names to handler instances by scanning this assembly with
 * reflection, and answers case-insensitive lookups from it. Each Lookup first runs Init under a
 * lock on the map, so the registry is filled on first use. Later scans find every name already
 * present and add nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Cytebex.POC.DM.CannedComments
{
    internal class CmdTypeToHandler
    {
        private static Dictionary<string, DM.Framework.IClientCmdHandler> _map = new 
            Dictionary<string, DM.Framework.IClientCmdHandler>();

        public static DM.Framework.IClientCmdHandler Lookup(string command)
        {
            lock (_map) Init();

            // A miss returns a default pair whose Value is null, and that null is turned into an
            // InvalidCmdHandler; for example, "getallcommentsbytype" still finds its handler
            // because case is ignored.
            var found = _map.Where(c => string.Compare(c.Key, command, true) == 0).FirstOrDefault();
            if (found.Value == null)
                return new InvalidCmdHandler();
            return found.Value;
        }

        public static void Init()
        {
            Assembly asm = Assembly.GetExecutingAssembly();
            Type[] asmTypes;
            try
            {
                asmTypes = asm.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                // Types that need an assembly this runtime lacks (System.Activities on Mono) are
                // left out; the others load.
                asmTypes = e.Types.Where(t => t != null).ToArray();
            }
            IEnumerable<Type> cmdTypes =
                from t in asmTypes
                where typeof(ICannedCommentsConfigCommand).IsAssignableFrom(t) &&
                    typeof(DM.Framework.IClientCmdHandler).IsAssignableFrom(t) && t.Name != "InvalidCmdHandler"
                select t;

            var cmdTypeList = cmdTypes.ToList();
            foreach (Type type in cmdTypeList)
            {
                // Each qualifying type needs a public parameterless constructor. An instance is
                // created on every scan but kept only if its CmdName is not yet in the map, so the
                // first type seen with a given name wins.
                Object obj = Activator.CreateInstance(Type.GetType(type.AssemblyQualifiedName));
                ICannedCommentsConfigCommand configCmd = obj as ICannedCommentsConfigCommand;
                if (configCmd != null && !_map.ContainsKey(configCmd.CmdName))
                    _map.Add(configCmd.CmdName, obj as DM.Framework.IClientCmdHandler);
            }
        }
    }
}
