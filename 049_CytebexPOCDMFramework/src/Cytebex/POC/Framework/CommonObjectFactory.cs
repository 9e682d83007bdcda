using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Creates the object a short name stands for: a name listed in the object-name registry
    /// (ObjectNames.txt in the Configuration folder, one "name=type name,assembly" a line) is made
    /// from the type it names; any other name, less its "DM." prefix, is the name of a class in this
    /// assembly. Every call makes a new object.
    /// </summary>
    public class CommonObjectFactory
    {
        private const string DM_PREFIX = "DM.";
        private const string REGISTRY_FILE = "ObjectNames.txt";

        private static readonly object _lock = new object();
        private static Dictionary<string, string> _registry;
        private static Dictionary<string, List<Type>> _classes;

        private CommonObjectFactory() { }

        /// <summary>
        /// Makes the object for a short name, e.g. "UserCmdHandler", "TraceLog" or "DM.UIConfigMgr".
        /// Throws when the name stands for no class, or for more than one class and is not listed.
        /// </summary>
        public static object CreateObject(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }

            lock (_lock)
            {
                if (_registry == null)
                {
                    _Load();
                }
            }

            string typeNameWithAssembly;
            if (_registry.TryGetValue(name, out typeNameWithAssembly))
            {
                return ObjectFactory.CreateInstance(typeNameWithAssembly);
            }

            string className = name.StartsWith(DM_PREFIX) ? name.Substring(DM_PREFIX.Length) : name;
            List<Type> types;
            if (!_classes.TryGetValue(className, out types))
            {
                throw new Exception(string.Format("No class for object name {0}.", name));
            }
            if (types.Count > 1)
            {
                throw new Exception(string.Format("Object name {0} stands for {1} classes; {2} must name one.", name, types.Count, REGISTRY_FILE));
            }
            return ObjectFactory.CreateInstance(types[0].Assembly.FullName, types[0].FullName);
        }

        private static void _Load()
        {
            Type[] allTypes;
            try
            {
                allTypes = typeof(CommonObjectFactory).Assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                // Types that need an assembly this runtime lacks (System.Activities on Mono) are
                // left out; the others load.
                allTypes = e.Types;
            }

            Dictionary<string, List<Type>> classes = new Dictionary<string, List<Type>>();
            foreach (Type type in allTypes)
            {
                if (type == null || !type.IsClass || type.IsAbstract || type.IsNested || type.IsGenericTypeDefinition)
                {
                    continue;
                }
                List<Type> types;
                if (!classes.TryGetValue(type.Name, out types))
                {
                    types = new List<Type>();
                    classes.Add(type.Name, types);
                }
                types.Add(type);
            }

            Dictionary<string, string> registry = new Dictionary<string, string>();
            string registryFile = Path.Combine(ConfigurationPath.Path, REGISTRY_FILE);
            if (File.Exists(registryFile))
            {
                foreach (string line in File.ReadAllLines(registryFile))
                {
                    string entry = line.Trim();
                    int pos = entry.IndexOf('=');
                    if (entry.StartsWith("#") || pos < 0)
                    {
                        continue;
                    }
                    registry[entry.Substring(0, pos).Trim()] = entry.Substring(pos + 1).Trim();
                }
            }

            _classes = classes;
            _registry = registry;
        }
    }
}
