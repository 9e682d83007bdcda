/*
 * Groups names for location levels and a connector as public static string fields. Static fields
 * are read at run time, so a change here reaches callers without recompiling them.
 */
using System; 
using System.Xml.Serialization;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Constants.
    /// </summary>
    public sealed class Constants
    { 
        public Constants() {        
        }

        public static String LOCATION_ORGANIZATION = "ORGANIZATION";
        public static String LOCATION_FACILITY = "FACILITY";
        public static String LOCATION_DEPT = "DEPT";
        public static String LOCATION_LOCATION = "LOCATION";
        public static String SERVICE_PLATFORM_CONNECTOR_NAME = "SPConnector";
    }
}
