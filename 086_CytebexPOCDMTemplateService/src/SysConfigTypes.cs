/*
 * Holds string type names for grouping configuration items; QCResult stores QC and
 * DeviceConnectivity stores DeviceConn.
 */
namespace Cytebex.POC.DM.TemplateService
{
    public class SysConfigTypes
    {
        public const string Operator = "Operator";
        public const string DeviceConnectivity = "DeviceConn";
        public const string TestResult = "TestResult";
        public const string QCResult = "QC";
        public const string ConfigItemName_Service = "Service";

    }
}
