/*
 * The private constructor and static initializer allow exactly one instance, created at type
 * initialization.
 */
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    internal class AutoDataGenFactory
    {
        public AutoDataGenFactory Instance { get { return _instance; } }
        private AutoDataGenFactory() {}
        static private AutoDataGenFactory _instance = new AutoDataGenFactory();
    }
}
