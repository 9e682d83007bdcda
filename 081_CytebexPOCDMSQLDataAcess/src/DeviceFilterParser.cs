/*
 * Exposes the operator parser, which expands locations, under its own type with no added behavior.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.SQLDataAcess
{
    /// <summary>
    /// Parses template query strings to SQL commands for locations
    /// </summary>
    public class DeviceFilterParser: OperatorFilterParser
    {
        public DeviceFilterParser()
        {
        }
    }        

}
