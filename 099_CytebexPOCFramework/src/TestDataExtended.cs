/*
 * Plain holder for a type name, version number and user data string.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class TestDataExtended
    {
        public string TypeName { get; set; }
        public int Version { get; set; }
        public string UserData { get; set; }
    }
}
