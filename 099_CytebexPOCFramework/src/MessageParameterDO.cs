/*
 * Describes one named parameter as text: name, data type, value and unit.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class MessageParameterDO
    {
        public String Name { get; set; }

        public String DataType { get; set; }

        public String Value { get; set; }

        public String Unit { get; set; }
    }
}
