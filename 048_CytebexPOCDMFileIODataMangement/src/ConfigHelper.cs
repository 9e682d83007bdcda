/*
 * Creates objects from type names by reflection. Domain objects come from the framework assembly,
 * which is loaded once into a static field; loader handlers come from the executing assembly.
 */
using System;
using System.Reflection;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.FileIODataMangement
{
    /// <summary>
    /// populate the IDataLoader /BaseDO
    /// </summary>
    public sealed class ConfigHelper
    {
        /// <summary>
        /// This one string serves both as the assembly name to load and as the namespace prefix for
        /// type names.
        /// </summary>
        internal static String FRAMEWORD_NS = "Cytebex.POC.Framework";

        ///load the framework to easy the Framework layer dependancies.
        internal static Assembly _Assembly = Assembly.Load(FRAMEWORD_NS);

        /// <summary>
        /// The full type name is the namespace plus "." plus the given name. A name with no
        /// matching type turns into a LoadingException carrying message 2.
        /// </summary>
        internal static object CreateObject(String objectBaseName)
        {
            object retObj = null;

            retObj = _Assembly.CreateInstance(FRAMEWORD_NS + "." + objectBaseName);
            if (retObj == null)
                throw new LoadingException(ConfigValidator.GetFormttedErrorMsg("2", ("objectName =" + objectBaseName)));

            return retObj;
        }

        public static IDataLoader CreateHandler(String handlerName)
        {
            Assembly assem = Assembly.GetExecutingAssembly();
            // Assembly.CreateInstance returns null when no type has that name, so an unknown
            // handler name yields null here rather than an exception.
            return (IDataLoader)assem.CreateInstance("Cytebex.POC.DM.FileIODataMangement." + handlerName);
        }

        /// <summary>
        /// The cast throws InvalidCastException when the named type does not derive from BaseDO.
        /// </summary>
        public static BaseDO CreateDO(String obBaseName)
        {
            return (BaseDO)CreateObject(obBaseName);
        }
    }
}
