/*
 * Creates objects by type name through reflection.
 */
using System;
using System.Xml.Serialization;

namespace Cytebex.POC.Framework
{
    public class ObjectFactory
    {
        /// <summary>
        /// The private constructor blocks instantiation, since every member is static.
        /// </summary>
        private ObjectFactory() { }

        public static object CreateInstance(string typeNameWithAssembly)
        {
            //typename with assmblies, such as: System.Tracing.Enhancements.PerformanceTracer.PerformanceCounterTracer, System.Tracing.Enhancements.PerformanceTracer
            if (typeNameWithAssembly == null)
            {
                throw new Exception("Invalid parameter in CreateInstance().");
            }

            int padIndex = typeNameWithAssembly.IndexOf(",");
            if (padIndex == -1)
            {
                throw new Exception("Invalid typeNameWithAssembly in CreateInstance().");
            }

            //get the typename
            string typeName = typeNameWithAssembly.Substring(0, padIndex);
            // The assembly part is everything after the first comma, so "Ns.Type, Ns" yields
            // "Ns.Type" and " Ns", and any later version or culture fields stay in the assembly
            // part.
            string assemblyName = typeNameWithAssembly.Substring(padIndex + 1, typeNameWithAssembly.Length - padIndex - 1);
            assemblyName.TrimStart(new char[] { });
            assemblyName.TrimEnd(new char[] { });

            return CreateInstance(assemblyName, typeName);
        }

        public static object CreateInstance(string assemblyName, string typeName)
        {
            if (assemblyName == null || typeName == null)
            {
                throw new Exception("Invalid parameters in CreateInstance().");
            }

            // Type.GetType with an unqualified name resolves only types the runtime can find
            // without an assembly name. When that fails, the named assembly is loaded explicitly.
            Type typeT = Type.GetType(typeName);
            object objInstance;
            if (typeT != null)
            {
                objInstance = typeT.Assembly.CreateInstance(typeName);
            }
            else
            {
                System.Reflection.Assembly assemblyT = System.Reflection.Assembly.Load(assemblyName);
                if (assemblyT == null)
                {
                    string strT = string.Format("Failed to load assembly {0}.", assemblyName);
                    throw new Exception(strT);
                }

                objInstance = assemblyT.CreateInstance(typeName);
            }

            // Assembly.CreateInstance returns null when the type is not in that assembly, which is
            // reported here.
            if (objInstance == null)
            {
                string strT = string.Format("Failed to create instance of {0}.", typeName);
                throw new Exception(strT);
            }

            return objInstance;
        }
    }
}
