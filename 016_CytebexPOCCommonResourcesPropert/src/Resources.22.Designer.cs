namespace Cytebex.POC.Common.Resources.Properties
{
    public partial class Resources
    {
        public static string UI_WholeBloodLockoutModeSubtitle
        {
            get
            {
                return ResourceManager.GetString("UI_WholeBloodLockoutModeSubtitle", resourceCulture);
            }
        }

        public static string UI_WholeBloodLockoutSettings
        {
            get
            {
                return ResourceManager.GetString("UI_WholeBloodLockoutSettings", resourceCulture);
            }
        }

        public static string UI_WholeBloodLockoutSettingsSubtitle
        {
            get
            {
                return ResourceManager.GetString("UI_WholeBloodLockoutSettingsSubtitle", resourceCulture);
            }
        }

        public static string UI_WholeBloodLockoutTestIntervalSubtitle
        {
            get
            {
                return ResourceManager.GetString("UI_WholeBloodLockoutTestIntervalSubtitle", resourceCulture);
            }
        }

        public static string UI_WholeBloodLockoutTestOverride
        {
            get
            {
                return ResourceManager.GetString("UI_WholeBloodLockoutTestOverride", resourceCulture);
            }
        }

        public static string UI_WholeBloodLockoutTestOverrideSubtitle
        {
            get
            {
                return ResourceManager.GetString("UI_WholeBloodLockoutTestOverrideSubtitle", resourceCulture);
            }
        }

        public static string UI_WholeBloodLockoutTimeIntervalSubtitle
        {
            get
            {
                return ResourceManager.GetString("UI_WholeBloodLockoutTimeIntervalSubtitle", resourceCulture);
            }
        }

        public static string UI_WholeBloodLockoutTimeOfDayFiveSubtitle
        {
            get
            {
                return ResourceManager.GetString("UI_WholeBloodLockoutTimeOfDayFiveSubtitle", resourceCulture);
            }
        }

        public static string UI_WholeBloodLockoutTimeOfDayFourSubtitle
        {
            get
            {
                return ResourceManager.GetString("UI_WholeBloodLockoutTimeOfDayFourSubtitle", resourceCulture);
            }
        }

        public static string UI_WholeBloodLockoutTimeOfDayOneSubtitle
        {
            get
            {
                return ResourceManager.GetString("UI_WholeBloodLockoutTimeOfDayOneSubtitle", resourceCulture);
            }
        }

        public static string UI_WholeBloodLockoutTimeOfDaySixSubtitle
        {
            get
            {
                return ResourceManager.GetString("UI_WholeBloodLockoutTimeOfDaySixSubtitle", resourceCulture);
            }
        }

        public static string UI_WholeBloodLockoutTimeOfDaySubtitle
        {
            get
            {
                return ResourceManager.GetString("UI_WholeBloodLockoutTimeOfDaySubtitle", resourceCulture);
            }
        }

        public static string UI_WholeBloodLockoutTimeOfDayThreeSubtitle
        {
            get
            {
                return ResourceManager.GetString("UI_WholeBloodLockoutTimeOfDayThreeSubtitle", resourceCulture);
            }
        }

        public static string UI_WholeBloodLockoutTimeOfDayTwoSubtitle
        {
            get
            {
                return ResourceManager.GetString("UI_WholeBloodLockoutTimeOfDayTwoSubtitle", resourceCulture);
            }
        }

        public static string UI_WholeBloodLockoutTimeOverride
        {
            get
            {
                return ResourceManager.GetString("UI_WholeBloodLockoutTimeOverride", resourceCulture);
            }
        }

        public static string UI_WholeBloodLockoutTimeOverrideSubtitle
        {
            get
            {
                return ResourceManager.GetString("UI_WholeBloodLockoutTimeOverrideSubtitle", resourceCulture);
            }
        }

        public static string UI_WholeBloodMenuLink
        {
            get
            {
                return ResourceManager.GetString("UI_WholeBloodMenuLink", resourceCulture);
            }
        }

        public static string UI_WholeBloodQC
        {
            get
            {
                return ResourceManager.GetString("UI_WholeBloodQC", resourceCulture);
            }
        }

        public static string UI_WholeBloodQCDataResultConfig
        {
            get
            {
                return ResourceManager.GetString("UI_WholeBloodQCDataResultConfig", resourceCulture);
            }
        }

        public static string UI_WholeBloodQCDataResultDisplayMode
        {
            get
            {
                return ResourceManager.GetString("UI_WholeBloodQCDataResultDisplayMode", resourceCulture);
            }
        }

        public static string UI_WholeBloodQCDataResultTitle
        {
            get
            {
                return ResourceManager.GetString("UI_WholeBloodQCDataResultTitle", resourceCulture);
            }
        }

        public static string UI_WholeBloodQCReview
        {
            get
            {
                return ResourceManager.GetString("UI_WholeBloodQCReview", resourceCulture);
            }
        }

        public static string UI_WholeBloodReminderStatus
        {
            get
            {
                return ResourceManager.GetString("UI_WholeBloodReminderStatus", resourceCulture);
            }
        }

        public static string UI_WholeBloodReminderTestInterval
        {
            get
            {
                return ResourceManager.GetString("UI_WholeBloodReminderTestInterval", resourceCulture);
            }
        }

        public static string UI_WholeBloodReminderTestIntervalSubtitle
        {
            get
            {
                return ResourceManager.GetString("UI_WholeBloodReminderTestIntervalSubtitle", resourceCulture);
            }
        }

        public static string UI_WholeBloodReminderTimeInterval
        {
            get
            {
                return ResourceManager.GetString("UI_WholeBloodReminderTimeInterval", resourceCulture);
            }
        }

        public static string UI_WholeBloodReminderTimeIntervalSubtitle
        {
            get
            {
                return ResourceManager.GetString("UI_WholeBloodReminderTimeIntervalSubtitle", resourceCulture);
            }
        }

        public static string UI_WholeBloodResultDisplayRangeStatus
        {
            get
            {
                return ResourceManager.GetString("UI_WholeBloodResultDisplayRangeStatus", resourceCulture);
            }
        }

        public static string UI_WholeBloodResultDisplayUnitStatus
        {
            get
            {
                return ResourceManager.GetString("UI_WholeBloodResultDisplayUnitStatus", resourceCulture);
            }
        }

        public static string UI_WholeBloodReviewSubtitle
        {
            get
            {
                return ResourceManager.GetString("UI_WholeBloodReviewSubtitle", resourceCulture);
            }
        }

        public static string UI_WholeBloodScheduleLockoutAction
        {
            get
            {
                return ResourceManager.GetString("UI_WholeBloodScheduleLockoutAction", resourceCulture);
            }
        }

        public static string UI_WholeBloodScheduleLockoutMode
        {
            get
            {
                return ResourceManager.GetString("UI_WholeBloodScheduleLockoutMode", resourceCulture);
            }
        }

        public static string UI_WholeBloodScheduleLockoutSettings
        {
            get
            {
                return ResourceManager.GetString("UI_WholeBloodScheduleLockoutSettings", resourceCulture);
            }
        }

        public static string UI_WholeBloodScheduleLockoutSubtitle
        {
            get
            {
                return ResourceManager.GetString("UI_WholeBloodScheduleLockoutSubtitle", resourceCulture);
            }
        }

        public static string UI_WholeBloodScheduleLockoutTestInterval
        {
            get
            {
                return ResourceManager.GetString("UI_WholeBloodScheduleLockoutTestInterval", resourceCulture);
            }
        }

        public static string UI_WholeBloodScheduleLockoutTimeInterval
        {
            get
            {
                return ResourceManager.GetString("UI_WholeBloodScheduleLockoutTimeInterval", resourceCulture);
            }
        }

        public static string UI_WholeBloodScheduleLockoutTimeOfDay
        {
            get
            {
                return ResourceManager.GetString("UI_WholeBloodScheduleLockoutTimeOfDay", resourceCulture);
            }
        }

        public static string UI_WholeBloodScheduleReminderSettings
        {
            get
            {
                return ResourceManager.GetString("UI_WholeBloodScheduleReminderSettings", resourceCulture);
            }
        }

        public static string UI_WholeBloodScheduleReminderSubtitle
        {
            get
            {
                return ResourceManager.GetString("UI_WholeBloodScheduleReminderSubtitle", resourceCulture);
            }
        }

        public static string UI_WholeBloodSetup
        {
            get
            {
                return ResourceManager.GetString("UI_WholeBloodSetup", resourceCulture);
            }
        }

        public static string UI_WholeBloodTestingSettings
        {
            get
            {
                return ResourceManager.GetString("UI_WholeBloodTestingSettings", resourceCulture);
            }
        }

        public static string UI_WirelessAccessCode
        {
            get
            {
                return ResourceManager.GetString("UI_WirelessAccessCode", resourceCulture);
            }
        }

        public static string UI_WirelessAccessCodeLabel
        {
            get
            {
                return ResourceManager.GetString("UI_WirelessAccessCodeLabel", resourceCulture);
            }
        }

        public static string UI_WirelessAccessCodeSubTitle
        {
            get
            {
                return ResourceManager.GetString("UI_WirelessAccessCodeSubTitle", resourceCulture);
            }
        }

        public static string UI_WirelessAccessCodeTitle
        {
            get
            {
                return ResourceManager.GetString("UI_WirelessAccessCodeTitle", resourceCulture);
            }
        }

        public static string UI_WirelessAES
        {
            get
            {
                return ResourceManager.GetString("UI_WirelessAES", resourceCulture);
            }
        }

        public static string UI_WirelessConnection
        {
            get
            {
                return ResourceManager.GetString("UI_WirelessConnection", resourceCulture);
            }
        }

        public static string UI_WirelessEncryption
        {
            get
            {
                return ResourceManager.GetString("UI_WirelessEncryption", resourceCulture);
            }
        }

        public static string UI_WirelessEncryptionNONE
        {
            get
            {
                return ResourceManager.GetString("UI_WirelessEncryptionNONE", resourceCulture);
            }
        }

        public static string UI_WirelessSecurity
        {
            get
            {
                return ResourceManager.GetString("UI_WirelessSecurity", resourceCulture);
            }
        }

        public static string UI_WirelessSecurityOpen
        {
            get
            {
                return ResourceManager.GetString("UI_WirelessSecurityOpen", resourceCulture);
            }
        }

        public static string UI_WirelessSecurityWEP
        {
            get
            {
                return ResourceManager.GetString("UI_WirelessSecurityWEP", resourceCulture);
            }
        }

        public static string UI_WirelessSecurityWPA2EAPTLS
        {
            get
            {
                return ResourceManager.GetString("UI_WirelessSecurityWPA2EAPTLS", resourceCulture);
            }
        }

        public static string UI_WirelessSecurityWPA2EAPTTLSMSCHAPv2
        {
            get
            {
                return ResourceManager.GetString("UI_WirelessSecurityWPA2EAPTTLSMSCHAPv2", resourceCulture);
            }
        }

        public static string UI_WirelessSecurityWPA2PEAPMSCHAPv2
        {
            get
            {
                return ResourceManager.GetString("UI_WirelessSecurityWPA2PEAPMSCHAPv2", resourceCulture);
            }
        }

        public static string UI_WirelessSecurityWPA2Personal
        {
            get
            {
                return ResourceManager.GetString("UI_WirelessSecurityWPA2Personal", resourceCulture);
            }
        }

        public static string UI_WirelessSecurityWPAEAPTLS
        {
            get
            {
                return ResourceManager.GetString("UI_WirelessSecurityWPAEAPTLS", resourceCulture);
            }
        }

        public static string UI_WirelessSecurityWPAEAPTTLSMSCHAPv2
        {
            get
            {
                return ResourceManager.GetString("UI_WirelessSecurityWPAEAPTTLSMSCHAPv2", resourceCulture);
            }
        }

        public static string UI_WirelessSecurityWPAPEAPMSCHAPv2
        {
            get
            {
                return ResourceManager.GetString("UI_WirelessSecurityWPAPEAPMSCHAPv2", resourceCulture);
            }
        }

        public static string UI_WirelessSecurityWPAPersonal
        {
            get
            {
                return ResourceManager.GetString("UI_WirelessSecurityWPAPersonal", resourceCulture);
            }
        }

        public static string UI_WirelessSettings
        {
            get
            {
                return ResourceManager.GetString("UI_WirelessSettings", resourceCulture);
            }
        }

        public static string UI_WirelessSettingsTitle
        {
            get
            {
                return ResourceManager.GetString("UI_WirelessSettingsTitle", resourceCulture);
            }
        }

        public static string UI_WirelessStatus
        {
            get
            {
                return ResourceManager.GetString("UI_WirelessStatus", resourceCulture);
            }
        }

        public static string UI_WirelessTKIP
        {
            get
            {
                return ResourceManager.GetString("UI_WirelessTKIP", resourceCulture);
            }
        }

        public static string UI_WirelessUserName
        {
            get
            {
                return ResourceManager.GetString("UI_WirelessUserName", resourceCulture);
            }
        }

        public static string UI_WirelessUserNameLabel
        {
            get
            {
                return ResourceManager.GetString("UI_WirelessUserNameLabel", resourceCulture);
            }
        }

        public static string UI_WirelessUserNameSubTitle
        {
            get
            {
                return ResourceManager.GetString("UI_WirelessUserNameSubTitle", resourceCulture);
            }
        }

        public static string UI_WirelessUserNameTitle
        {
            get
            {
                return ResourceManager.GetString("UI_WirelessUserNameTitle", resourceCulture);
            }
        }

        public static string UI_WirelessWEP
        {
            get
            {
                return ResourceManager.GetString("UI_WirelessWEP", resourceCulture);
            }
        }

        public static string UI_WirelessWEPKeyIndex
        {
            get
            {
                return ResourceManager.GetString("UI_WirelessWEPKeyIndex", resourceCulture);
            }
        }

        public static string UI_WirelessWEPKeyIndex1
        {
            get
            {
                return ResourceManager.GetString("UI_WirelessWEPKeyIndex1", resourceCulture);
            }
        }

        public static string UI_WirelessWEPKeyIndex2
        {
            get
            {
                return ResourceManager.GetString("UI_WirelessWEPKeyIndex2", resourceCulture);
            }
        }

        public static string UI_WirelessWEPKeyIndex3
        {
            get
            {
                return ResourceManager.GetString("UI_WirelessWEPKeyIndex3", resourceCulture);
            }
        }

        public static string UI_WirelessWEPKeyIndex4
        {
            get
            {
                return ResourceManager.GetString("UI_WirelessWEPKeyIndex4", resourceCulture);
            }
        }

        public static string UI_WrongBarcode
        {
            get
            {
                return ResourceManager.GetString("UI_WrongBarcode", resourceCulture);
            }
        }

        public static string UI_XML
        {
            get
            {
                return ResourceManager.GetString("UI_XML", resourceCulture);
            }
        }

        public static string UI_Years
        {
            get
            {
                return ResourceManager.GetString("UI_Years", resourceCulture);
            }
        }

        public static string UI_Yes
        {
            get
            {
                return ResourceManager.GetString("UI_Yes", resourceCulture);
            }
        }

        public static string UI_yyyyddmm
        {
            get
            {
                return ResourceManager.GetString("UI_yyyyddmm", resourceCulture);
            }
        }

        public static string UI_yyyymmdd
        {
            get
            {
                return ResourceManager.GetString("UI_yyyymmdd", resourceCulture);
            }
        }

        public static string UI_ZeroValueAnalytes
        {
            get
            {
                return ResourceManager.GetString("UI_ZeroValueAnalytes", resourceCulture);
            }
        }

        public static string Unknown
        {
            get
            {
                return ResourceManager.GetString("Unknown", resourceCulture);
            }
        }

        public static string UserRequestedSystemRestart
        {
            get
            {
                return ResourceManager.GetString("UserRequestedSystemRestart", resourceCulture);
            }
        }

        public static string UserRequestedSystemShutdown
        {
            get
            {
                return ResourceManager.GetString("UserRequestedSystemShutdown", resourceCulture);
            }
        }

        public static string UtilitiesAndToolsMenuView
        {
            get
            {
                return ResourceManager.GetString("UtilitiesAndToolsMenuView", resourceCulture);
            }
        }

        public static string Vibration
        {
            get
            {
                return ResourceManager.GetString("Vibration", resourceCulture);
            }
        }

        public static string Viewed
        {
            get
            {
                return ResourceManager.GetString("Viewed", resourceCulture);
            }
        }

        public static string Warning
        {
            get
            {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }

        public static string XY_Translation_On_Z_Motion
        {
            get
            {
                return ResourceManager.GetString("XY_Translation_On_Z_Motion", resourceCulture);
            }
        }

        public static string Z_Encoder_Mapping
        {
            get
            {
                return ResourceManager.GetString("Z_Encoder_Mapping", resourceCulture);
            }
        }

        public static string Z_Encoder_Roundness
        {
            get
            {
                return ResourceManager.GetString("Z_Encoder_Roundness", resourceCulture);
            }
        }

        public static string Z_Motor_Backlash
        {
            get
            {
                return ResourceManager.GetString("Z_Motor_Backlash", resourceCulture);
            }
        }

        public static string Z_Stage_Drift
        {
            get
            {
                return ResourceManager.GetString("Z_Stage_Drift", resourceCulture);
            }
        }
    }
}
