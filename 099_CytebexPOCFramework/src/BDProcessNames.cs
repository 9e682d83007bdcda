/*
 * Collects the process names of the suite's applications as compile-time string constants, so
 * every caller compares against one shared spelling.
 */
namespace Cytebex.POC.Framework
{
    public class BDProcessNames
    {
        /// <summary>
        /// Each value equals its constant's name, so renaming a constant alone does not change the
        /// string other code compares with.
        /// </summary>
        public const string BDSystemManager = "BDSystemManager";
        public const string CommonBackupManagerApp = "CommonBackupManagerApp";
        public const string CommonScanManager = "CommonScanManager";
        public const string CommonInstrumentManager = "CommonInstrumentManager";
        public const string BDUI = "BDUI";
        public const string BDConnectivityManagementApp = "BDConnectivityManagementApp";
        public const string BDCommunicatorApp = "BDCommunicatorApp";
        public const string BDAnalyzerModule = "BDAnalyzerModule";
        public const string BDAcquisitionSimulator = "BDAcquisitionSimulator";
        public const string BDHandheldManager = "BDHandheldManager";
        public const string BDHelp = "BDHelp";
        public const string ImageDisplay = "ImageDisplay";
        /// <summary>
        /// Unlike the other entries, this value is a dotted, namespace-style name rather than a
        /// copy of the constant's name.
        /// </summary>
        public const string SPAgentApp = "Cytebex.POC.Common.SPAgentApp";


        
    }
}
