using System;
using System.Linq;

namespace Cytebex.POC.Common.AutoFac
{
    /// <summary>
    /// Creates the implementation of an interface named by its full type name: the one concrete
    /// class of this library that implements it. Null when none does.
    /// </summary>
    public class AutoFacGen
    {
        private static readonly AutoFacGen _instance = new AutoFacGen();

        private AutoFacGen()
        {
        }

        public static AutoFacGen Instance
        {
            get { return _instance; }
        }

        public object Create(string typeName)
        {
            Type contract = typeof(AutoFacGen).Assembly.GetType(typeName);
            if (contract == null)
            {
                return null;
            }
            Type impl = typeof(AutoFacGen).Assembly.GetTypes()
                .FirstOrDefault(t => t.IsClass && !t.IsAbstract && contract.IsAssignableFrom(t));
            return impl == null ? null : Activator.CreateInstance(impl);
        }
    }
}
