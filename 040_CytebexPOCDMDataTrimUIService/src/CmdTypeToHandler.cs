/*
 * Maps command names to handler instances found by reflection over this assembly. Every type that
 * implements both IDataTrimUICmd and IClientCmdHandler, except InvalidCmdHandler, is instantiated
 * and stored under its CmdName. Unknown names fall back to a new InvalidCmdHandler.
 */
using Cytebex.POC.DM.Framework;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Cytebex.POC.DM.DataTrimUIService
{
    class CmdTypeToHandler
    {
        static Dictionary<string, IClientCmdHandler> _map = new Dictionary<string, IClientCmdHandler>();
        public static IClientCmdHandler Lookup(string command)
        {
            // Init runs on every lookup. The ContainsKey check keeps repeat scans from adding a
            // name twice, so only the first instance stored for each name is kept.
            lock (_map) Init();
            // Matching is case-insensitive, done by a linear scan. No match yields the default
            // pair, whose null Value selects the fallback below.
            var cmdHandler = _map.Where(c => string.Compare(c.Key, command, true) == 0).FirstOrDefault().Value;

            if (null == cmdHandler)
            {
                return new InvalidCmdHandler();
            }
            return cmdHandler;
        }

        #region Init
        public static void Init()
        {
            System.Collections.Generic.IEnumerable<System.Type> cmdHandlerTypes =
                from t in Assembly.GetExecutingAssembly().GetTypes()
                where typeof(IDataTrimUICmd).IsAssignableFrom(t) && typeof(IClientCmdHandler).IsAssignableFrom(t) && t.Name != "InvalidCmdHandler"
                select t;

            foreach (System.Type type in cmdHandlerTypes.ToList())
            {
                var obj = System.Activator.CreateInstance(System.Type.GetType(type.AssemblyQualifiedName));
                var cmd = obj as IDataTrimUICmd;
                if (null != cmd && !_map.ContainsKey(cmd.CmdName))
                {
                    _map.Add(cmd.CmdName, obj as IClientCmdHandler);
                }
            }
        }
        #endregion
    }
}
