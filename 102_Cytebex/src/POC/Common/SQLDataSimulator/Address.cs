/*
 * Holds one postal address's parts as public mutable fields, with no logic.
 */
using Cytebex.POC.Framework;
namespace Cytebex.POC.Common.SQLDataSimulator
{
    public class Address
    {
        public int number;
        public string street;
        public string city;
        public string zipCode;
        public string state;
    }
}
