/*
 * Holds the role-to-function lists that RoleFunctionDef returns when the version is not PCSR_V1_4
 * and the OCMEnabled setting is missing or not "1". Its four public fields have the same names,
 * contents and role order as RoleFunctionRelease1Def, yet each class builds its own arrays, so
 * changing one class's lists leaves the other release path untouched.
 */
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.UserManagement
{
    public class RoleFunctionRelease2Def
    {
        /// <summary>
        /// RoleFunctionDef creates a new RoleFunctionRelease2Def on every read of its property, so
        /// edits made to these objects do not carry over to the next read.
        /// </summary>
        public RoleFunctionDTO POCC = new RoleFunctionDTO
            {
                RoleName = "POCC",
                FunctionNames = new[]
                    {
                        "Dashboard",
                        "AlertHome",
                        "OutOfRangeTest",
                        "InvalidPatient",
                        "FailedQC",
                        "DeviceStatus",
                        "ExpiredCertificate",
                        "CertificationWarning",
                        "userDefined",
                        "TestResults",
                        "QC",
                        "Operators",
                        "Devices",
                        "Tools",
                        "patients",
                        "sysConfig",
                        "sysinfo",
                        "qualityCheck",
                        "dataLog",
                        "inventory",
                        "Report",
                        "iStatDEStatus"
                    }
            };

        /// <summary>
        /// Administrator is the POCC list plus dbmaintenance and userAdmin, with sysinfo listed
        /// before sysConfig.
        /// </summary>
        public RoleFunctionDTO admin = new RoleFunctionDTO
            {
                RoleName = "Administrator",
                FunctionNames = new[]
                    {
                        "Dashboard",
                        "AlertHome",
                        "OutOfRangeTest",
                        "InvalidPatient",
                        "FailedQC",
                        "DeviceStatus",
                        "ExpiredCertificate",
                        "CertificationWarning",
                        "userDefined",
                        "TestResults",
                        "QC",
                        "Operators",
                        "Devices",
                        "Tools",
                        "patients",
                        "sysinfo",
                        "sysConfig",
                        "dbmaintenance",
                        "userAdmin",
                        "qualityCheck",
                        "dataLog",
                        "inventory",
                        "Report",
                        "iStatDEStatus"
                    }
            };

        /// <summary>
        /// Six functions; the trailing comma after sysinfo adds no element.
        /// </summary>
        public RoleFunctionDTO service = new RoleFunctionDTO
            {
                RoleName = "Service",
                FunctionNames = new[]
                    {
                        "Devices",
                        "Tools",
                        "sysConfig",
                        "dbmaintenance",
                        "inventory",
                        "sysinfo",
                    }
            };

        /// <summary>
        /// Operators is the only function here, while RoleFunctionDef's full list extends it with
        /// operatorhome_item and the three competency entries.
        /// </summary>
        public RoleFunctionDTO nurseMgr = new RoleFunctionDTO
            {
                RoleName = "NurseMgr",
                FunctionNames = new[]
                    {
                        "Operators",
                    }
            };

    }
}
