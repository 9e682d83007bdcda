/*
 * Chooses which set of role-to-function grants the application uses, pairing each role (POCC,
 * Administrator, Service, NurseMgr) with the function names it may reach. The RoleFunctionDefs
 * getter first asks the version controller for the current version number, and for PCSR_V1_4 it
 * hands back the lists of RoleFunctionRelease1Def. Otherwise it reads the OCMEnabled system
 * setting and returns the RoleFunctionRelease2Def lists unless that setting is exactly "1", in
 * which case it returns the longer lists held in this class. Every read builds a new array in the
 * fixed order POCC, admin, service, nurseMgr.
 */
using System.Linq;
using System.Web.Security;
using Cytebex.POC.DM.Framework;
using System.Data.Objects;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.DM.UserManagement
{
    public class RoleFunctionDef
    {
        public RoleFunctionDTO[] RoleFunctionDefs
        {
            get
            {
                // The version check runs first, so on the PCSR_V1_4 version the OCMEnabled setting
                // is never read and no data accessor is opened.
                int curVer = VersionFeature.VersionController.GetCurrentVerNumber();
                if (VersionFeature.VersionController.PCSR_V1_4 == curVer)
                    return _GetRelProfileList_1();
                DataAccessor _DataAccessor = new DataAccessor();
                // FirstOrDefault gives null when no OCMEnabled row exists, and the accessor is
                // disposed right after this single query.
                SysConfigValueDO aSysConfig = _DataAccessor.LoadQuery<SysConfigValueDO>(MergeOption.OverwriteChanges).Where(c => c.Name == "OCMEnabled").FirstOrDefault();
                _DataAccessor.Dispose();
                // A missing row and any value other than the exact string "1" (for example "0",
                // "true" or " 1") fall back to the release-2 lists, so only "1" selects the full
                // lists.
                if (aSysConfig == null || aSysConfig.Value != "1")
                {
                    return _GetRelProfileList_2();
                }

                return _GetRelProfileList_full();
            }
            // The empty private setter discards any assignment, so every read of the property
            // recomputes its result.
            private set { }
        }

        /// <summary>
        /// A new RoleFunctionRelease1Def is created on each call, so each read gets its own DTO
        /// instances and arrays.
        /// </summary>
        private RoleFunctionDTO[] _GetRelProfileList_1()
        {
            RoleFunctionRelease1Def old = new RoleFunctionRelease1Def();
            return new RoleFunctionDTO[] { old.POCC, old.admin, old.service, old.nurseMgr };
        }

        private RoleFunctionDTO[] _GetRelProfileList_2()
        {
            RoleFunctionRelease2Def great = new RoleFunctionRelease2Def();
            return new RoleFunctionDTO[] { great.POCC, great.admin, great.service, great.nurseMgr };
        }

        /// <summary>
        /// Unlike the two release paths, this returns the same field instances on every call for
        /// one RoleFunctionDef, so a change made to a returned DTO shows up in later reads on that
        /// object.
        /// </summary>
        private RoleFunctionDTO[] _GetRelProfileList_full()
        {
            return new RoleFunctionDTO[] { POCC, admin, service, nurseMgr };
        }

        /// <summary>
        /// Compared with the release lists, this POCC list adds disconnectedIS, operatorhome_item,
        /// the three competency entries, devicehome_item, DeviceEvents, Control and MeterConfig.
        /// </summary>
        protected RoleFunctionDTO POCC = new RoleFunctionDTO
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
                        "disconnectedIS",
                        "ExpiredCertificate",
                        "CertificationWarning",
                        "userDefined",
                        "TestResults",
                        "QC",
                        "Operators",
                        "operatorhome_item",
                        "competency_criteria",
                        "competency_profile",
                        "competency_tracker",
                        "Devices",
                        "devicehome_item",
                        "DeviceEvents",
                        "Tools",
                        "patients",
                        "sysConfig",
                        "sysinfo",
                        "qualityCheck",
                        "dataLog",
                        "inventory",
                        "Control",
                        "Report",
                        "iStatDEStatus",
                        "MeterConfig"
                    }
        };

        /// <summary>
        /// Administrator holds every POCC function plus dbmaintenance and userAdmin; of the four
        /// roles, only this one is granted userAdmin.
        /// </summary>
        protected RoleFunctionDTO admin = new RoleFunctionDTO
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
                        "disconnectedIS",
                        "ExpiredCertificate",
                        "CertificationWarning",
                        "userDefined",
                        "TestResults",
                        "QC",
                        "Operators",
                        "operatorhome_item",
                        "competency_criteria",
                        "competency_profile",
                        "competency_tracker",
                        "Devices",
                        "devicehome_item",
                        "DeviceEvents",
                        "Tools",
                        "patients",
                        "sysinfo",
                        "sysConfig",
                        "dbmaintenance",
                        "userAdmin",
                        "qualityCheck",
                        "dataLog",
                        "inventory",
                        "Control",
                        "Report",
                        "iStatDEStatus",
                        "MeterConfig"
                    }
        };

        /// <summary>
        /// Service gets device, tool, configuration, maintenance, inventory and system-info
        /// functions but none of the dashboard, alert, result or operator ones; the trailing comma
        /// adds no element.
        /// </summary>
        protected RoleFunctionDTO service = new RoleFunctionDTO
        {
            RoleName = "Service",
            FunctionNames = new[]
                    {
                        "Devices",
                        "devicehome_item",
                        "DeviceEvents",
                        "Tools",
                        "sysConfig",
                        "dbmaintenance",
                        "inventory",
                        "sysinfo",
                    }
        };

        /// <summary>
        /// NurseMgr is limited to the operator and competency functions, whereas in both release
        /// lists it has Operators alone.
        /// </summary>
        protected RoleFunctionDTO nurseMgr = new RoleFunctionDTO
        {
            RoleName = "NurseMgr",
            FunctionNames = new[]
                    {
                        "Operators",
                        "operatorhome_item",
                        "competency_criteria",
                        "competency_profile",
                        "competency_tracker",
                    }
        };

    }
}
