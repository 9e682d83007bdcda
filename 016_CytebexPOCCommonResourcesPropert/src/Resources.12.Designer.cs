namespace Cytebex.POC.Common.Resources.Properties {
    public partial class Resources {
        
        public static string UI_IPv4PreferredDNSSubTitle {
            get {
                return ResourceManager.GetString("UI_IPv4PreferredDNSSubTitle", resourceCulture);
            }
        }
        
        public static string UI_IPv4PreferredDNSTitle {
            get {
                return ResourceManager.GetString("UI_IPv4PreferredDNSTitle", resourceCulture);
            }
        }
        
        public static string UI_IPv4RegisterDNSsuffixinDNSregistration {
            get {
                return ResourceManager.GetString("UI_IPv4RegisterDNSsuffixinDNSregistration", resourceCulture);
            }
        }
        
        public static string UI_IPv4RegisterinDNS {
            get {
                return ResourceManager.GetString("UI_IPv4RegisterinDNS", resourceCulture);
            }
        }
        
        public static string UI_IPv4Settings {
            get {
                return ResourceManager.GetString("UI_IPv4Settings", resourceCulture);
            }
        }
        
        public static string UI_IPv4SettingsTitle {
            get {
                return ResourceManager.GetString("UI_IPv4SettingsTitle", resourceCulture);
            }
        }
        
        public static string UI_IPv4SubnetMask {
            get {
                return ResourceManager.GetString("UI_IPv4SubnetMask", resourceCulture);
            }
        }
        
        public static string UI_IPv4SubnetMaskLabel {
            get {
                return ResourceManager.GetString("UI_IPv4SubnetMaskLabel", resourceCulture);
            }
        }
        
        public static string UI_IPv4SubnetMaskSubTitle {
            get {
                return ResourceManager.GetString("UI_IPv4SubnetMaskSubTitle", resourceCulture);
            }
        }
        
        public static string UI_IPv4SubnetMaskTitle {
            get {
                return ResourceManager.GetString("UI_IPv4SubnetMaskTitle", resourceCulture);
            }
        }
        
        public static string UI_IPv4SubnetPrefixLengthLabel {
            get {
                return ResourceManager.GetString("UI_IPv4SubnetPrefixLengthLabel", resourceCulture);
            }
        }
        
        public static string UI_IPv4SubnetPrefixLengthSubTitle {
            get {
                return ResourceManager.GetString("UI_IPv4SubnetPrefixLengthSubTitle", resourceCulture);
            }
        }
        
        public static string UI_IPv6Address {
            get {
                return ResourceManager.GetString("UI_IPv6Address", resourceCulture);
            }
        }
        
        public static string UI_IPv6AddressLabel {
            get {
                return ResourceManager.GetString("UI_IPv6AddressLabel", resourceCulture);
            }
        }
        
        public static string UI_IPv6AddressSubTitle {
            get {
                return ResourceManager.GetString("UI_IPv6AddressSubTitle", resourceCulture);
            }
        }
        
        public static string UI_IPv6AddressTitle {
            get {
                return ResourceManager.GetString("UI_IPv6AddressTitle", resourceCulture);
            }
        }
        
        public static string UI_IPv6AlternateDNS {
            get {
                return ResourceManager.GetString("UI_IPv6AlternateDNS", resourceCulture);
            }
        }
        
        public static string UI_IPv6AlternateDNSLabel {
            get {
                return ResourceManager.GetString("UI_IPv6AlternateDNSLabel", resourceCulture);
            }
        }
        
        public static string UI_IPv6AlternateDNSSubTitle {
            get {
                return ResourceManager.GetString("UI_IPv6AlternateDNSSubTitle", resourceCulture);
            }
        }
        
        public static string UI_IPv6AlternateDNSTitle {
            get {
                return ResourceManager.GetString("UI_IPv6AlternateDNSTitle", resourceCulture);
            }
        }
        
        public static string UI_IPv6Defaultgateway {
            get {
                return ResourceManager.GetString("UI_IPv6Defaultgateway", resourceCulture);
            }
        }
        
        public static string UI_IPv6DefaultgatewayLabel {
            get {
                return ResourceManager.GetString("UI_IPv6DefaultgatewayLabel", resourceCulture);
            }
        }
        
        public static string UI_IPv6DefaultgatewaySubTitle {
            get {
                return ResourceManager.GetString("UI_IPv6DefaultgatewaySubTitle", resourceCulture);
            }
        }
        
        public static string UI_IPv6DefaultgatewayTitle {
            get {
                return ResourceManager.GetString("UI_IPv6DefaultgatewayTitle", resourceCulture);
            }
        }
        
        public static string UI_IPv6DHCPStatus {
            get {
                return ResourceManager.GetString("UI_IPv6DHCPStatus", resourceCulture);
            }
        }
        
        public static string UI_IPv6PreferredDNS {
            get {
                return ResourceManager.GetString("UI_IPv6PreferredDNS", resourceCulture);
            }
        }
        
        public static string UI_IPv6PreferredDNSLabel {
            get {
                return ResourceManager.GetString("UI_IPv6PreferredDNSLabel", resourceCulture);
            }
        }
        
        public static string UI_IPv6PreferredDNSSubTitle {
            get {
                return ResourceManager.GetString("UI_IPv6PreferredDNSSubTitle", resourceCulture);
            }
        }
        
        public static string UI_IPv6PreferredDNSTitle {
            get {
                return ResourceManager.GetString("UI_IPv6PreferredDNSTitle", resourceCulture);
            }
        }
        
        public static string UI_IPv6Settings {
            get {
                return ResourceManager.GetString("UI_IPv6Settings", resourceCulture);
            }
        }
        
        public static string UI_IPv6SettingsTitle {
            get {
                return ResourceManager.GetString("UI_IPv6SettingsTitle", resourceCulture);
            }
        }
        
        public static string UI_IPv6SubnetPrefixLength {
            get {
                return ResourceManager.GetString("UI_IPv6SubnetPrefixLength", resourceCulture);
            }
        }
        
        public static string UI_IPv6SubnetPrefixLengthTitle {
            get {
                return ResourceManager.GetString("UI_IPv6SubnetPrefixLengthTitle", resourceCulture);
            }
        }
        
        public static string UI_ISBNModulus11Check {
            get {
                return ResourceManager.GetString("UI_ISBNModulus11Check", resourceCulture);
            }
        }
        
        public static string UI_Italian {
            get {
                return ResourceManager.GetString("UI_Italian", resourceCulture);
            }
        }
        
        public static string UI_Japanese {
            get {
                return ResourceManager.GetString("UI_Japanese", resourceCulture);
            }
        }
        
        public static string UI_KeepAliveSendInterval {
            get {
                return ResourceManager.GetString("UI_KeepAliveSendInterval", resourceCulture);
            }
        }
        
        public static string UI_KeepAliveTime {
            get {
                return ResourceManager.GetString("UI_KeepAliveTime", resourceCulture);
            }
        }
        
        public static string UI_KeepAliveWaitForResponseTimeout {
            get {
                return ResourceManager.GetString("UI_KeepAliveWaitForResponseTimeout", resourceCulture);
            }
        }
        
        public static string UI_Keyboard_Alphabet {
            get {
                return ResourceManager.GetString("UI_Keyboard_Alphabet", resourceCulture);
            }
        }
        
        public static string UI_Keyboard_Alphabet_NoUnicode {
            get {
                return ResourceManager.GetString("UI_Keyboard_Alphabet_NoUnicode", resourceCulture);
            }
        }
        
        public static string UI_Keyboard_CapsKey {
            get {
                return ResourceManager.GetString("UI_Keyboard_CapsKey", resourceCulture);
            }
        }
        
        public static string UI_Keyboard_ClearKey {
            get {
                return ResourceManager.GetString("UI_Keyboard_ClearKey", resourceCulture);
            }
        }
        
        public static string UI_Keyboard_DelKey {
            get {
                return ResourceManager.GetString("UI_Keyboard_DelKey", resourceCulture);
            }
        }
        
        public static string UI_Keyboard_MoreKey {
            get {
                return ResourceManager.GetString("UI_Keyboard_MoreKey", resourceCulture);
            }
        }
        
        public static string UI_Keyboard_SpaceBar {
            get {
                return ResourceManager.GetString("UI_Keyboard_SpaceBar", resourceCulture);
            }
        }
        
        public static string UI_LANautomaticallydetectsettings {
            get {
                return ResourceManager.GetString("UI_LANautomaticallydetectsettings", resourceCulture);
            }
        }
        
        public static string UI_LANproxybypassforlocaladdress {
            get {
                return ResourceManager.GetString("UI_LANproxybypassforlocaladdress", resourceCulture);
            }
        }
        
        public static string UI_LANproxyserver {
            get {
                return ResourceManager.GetString("UI_LANproxyserver", resourceCulture);
            }
        }
        
        public static string UI_LANproxyserverLabel {
            get {
                return ResourceManager.GetString("UI_LANproxyserverLabel", resourceCulture);
            }
        }
        
        public static string UI_LANproxyserverport {
            get {
                return ResourceManager.GetString("UI_LANproxyserverport", resourceCulture);
            }
        }
        
        public static string UI_LANproxyserverportLabel {
            get {
                return ResourceManager.GetString("UI_LANproxyserverportLabel", resourceCulture);
            }
        }
        
        public static string UI_LANproxyserverportSubTitle {
            get {
                return ResourceManager.GetString("UI_LANproxyserverportSubTitle", resourceCulture);
            }
        }
        
        public static string UI_LANproxyserverportTitle {
            get {
                return ResourceManager.GetString("UI_LANproxyserverportTitle", resourceCulture);
            }
        }
        
        public static string UI_LANproxyserversetting {
            get {
                return ResourceManager.GetString("UI_LANproxyserversetting", resourceCulture);
            }
        }
        
        public static string UI_LANproxyserversettingTitle {
            get {
                return ResourceManager.GetString("UI_LANproxyserversettingTitle", resourceCulture);
            }
        }
        
        public static string UI_LANproxyserverSubTitle {
            get {
                return ResourceManager.GetString("UI_LANproxyserverSubTitle", resourceCulture);
            }
        }
        
        public static string UI_LANproxyserverTitle {
            get {
                return ResourceManager.GetString("UI_LANproxyserverTitle", resourceCulture);
            }
        }
        
        public static string UI_LANSettings {
            get {
                return ResourceManager.GetString("UI_LANSettings", resourceCulture);
            }
        }
        
        public static string UI_LanSettingsTitle {
            get {
                return ResourceManager.GetString("UI_LanSettingsTitle", resourceCulture);
            }
        }
        
        public static string UI_LANuseautomaticconfigurationscript {
            get {
                return ResourceManager.GetString("UI_LANuseautomaticconfigurationscript", resourceCulture);
            }
        }
        
        public static string UI_LANuseautomaticconfigurationscriptLabel {
            get {
                return ResourceManager.GetString("UI_LANuseautomaticconfigurationscriptLabel", resourceCulture);
            }
        }
        
        public static string UI_LANuseautomaticconfigurationscriptSubTitle {
            get {
                return ResourceManager.GetString("UI_LANuseautomaticconfigurationscriptSubTitle", resourceCulture);
            }
        }
        
        public static string UI_LANuseautomaticconfigurationscriptTitle {
            get {
                return ResourceManager.GetString("UI_LANuseautomaticconfigurationscriptTitle", resourceCulture);
            }
        }
        
        public static string UI_Last_saved_settings {
            get {
                return ResourceManager.GetString("UI_Last_saved_settings", resourceCulture);
            }
        }
        
        public static string UI_Last_saved_settings_do_not_exist {
            get {
                return ResourceManager.GetString("UI_Last_saved_settings_do_not_exist", resourceCulture);
            }
        }
        
        public static string UI_LastCleaned {
            get {
                return ResourceManager.GetString("UI_LastCleaned", resourceCulture);
            }
        }
        
        public static string UI_LastName {
            get {
                return ResourceManager.GetString("UI_LastName", resourceCulture);
            }
        }
        
        public static string UI_LastOneMonth {
            get {
                return ResourceManager.GetString("UI_LastOneMonth", resourceCulture);
            }
        }
        
        public static string UI_LastQCTestOnDate {
            get {
                return ResourceManager.GetString("UI_LastQCTestOnDate", resourceCulture);
            }
        }
        
        public static string UI_LastReplaced {
            get {
                return ResourceManager.GetString("UI_LastReplaced", resourceCulture);
            }
        }
        
        public static string UI_LastThreeMonth {
            get {
                return ResourceManager.GetString("UI_LastThreeMonth", resourceCulture);
            }
        }
        
        public static string UI_LastTwoMonth {
            get {
                return ResourceManager.GetString("UI_LastTwoMonth", resourceCulture);
            }
        }
        
        public static string UI_LastXDaysCalVerTests {
            get {
                return ResourceManager.GetString("UI_LastXDaysCalVerTests", resourceCulture);
            }
        }
        
        public static string UI_LastXDaysLinearityTests {
            get {
                return ResourceManager.GetString("UI_LastXDaysLinearityTests", resourceCulture);
            }
        }
        
        public static string UI_LastXDaysLiquidQCTests {
            get {
                return ResourceManager.GetString("UI_LastXDaysLiquidQCTests", resourceCulture);
            }
        }
        
        public static string UI_LastXDaysProficiencyTests {
            get {
                return ResourceManager.GetString("UI_LastXDaysProficiencyTests", resourceCulture);
            }
        }
        
        public static string UI_LastXDaysWholeBloodTests {
            get {
                return ResourceManager.GetString("UI_LastXDaysWholeBloodTests", resourceCulture);
            }
        }
        
        public static string UI_LastXMonthsCalVerTests {
            get {
                return ResourceManager.GetString("UI_LastXMonthsCalVerTests", resourceCulture);
            }
        }
        
        public static string UI_LastXMonthsLinearityTests {
            get {
                return ResourceManager.GetString("UI_LastXMonthsLinearityTests", resourceCulture);
            }
        }
        
        public static string UI_LastXMonthsLiquidQCTests {
            get {
                return ResourceManager.GetString("UI_LastXMonthsLiquidQCTests", resourceCulture);
            }
        }
        
        public static string UI_LastXMonthsProficiencyTests {
            get {
                return ResourceManager.GetString("UI_LastXMonthsProficiencyTests", resourceCulture);
            }
        }
        
        public static string UI_LastXMonthsWholeBloodTests {
            get {
                return ResourceManager.GetString("UI_LastXMonthsWholeBloodTests", resourceCulture);
            }
        }
        
        public static string UI_LastXYearProficiencyTests {
            get {
                return ResourceManager.GetString("UI_LastXYearProficiencyTests", resourceCulture);
            }
        }
        
        public static string UI_LastXYearsCalVerTests {
            get {
                return ResourceManager.GetString("UI_LastXYearsCalVerTests", resourceCulture);
            }
        }
        
        public static string UI_LastXYearsLinearityTests {
            get {
                return ResourceManager.GetString("UI_LastXYearsLinearityTests", resourceCulture);
            }
        }
        
        public static string UI_LastXYearsLiquidQCTests {
            get {
                return ResourceManager.GetString("UI_LastXYearsLiquidQCTests", resourceCulture);
            }
        }
        
        public static string UI_LastXYearsProficiencyTests {
            get {
                return ResourceManager.GetString("UI_LastXYearsProficiencyTests", resourceCulture);
            }
        }
        
        public static string UI_LastXYearsWholeBloodTests {
            get {
                return ResourceManager.GetString("UI_LastXYearsWholeBloodTests", resourceCulture);
            }
        }
        
        public static string UI_LengthForAnyCombination {
            get {
                return ResourceManager.GetString("UI_LengthForAnyCombination", resourceCulture);
            }
        }
        
        public static string UI_LengthIfNonNumeric {
            get {
                return ResourceManager.GetString("UI_LengthIfNonNumeric", resourceCulture);
            }
        }
        
        public static string UI_LengthIfNumeric {
            get {
                return ResourceManager.GetString("UI_LengthIfNumeric", resourceCulture);
            }
        }
        
        public static string UI_Level {
            get {
                return ResourceManager.GetString("UI_Level", resourceCulture);
            }
        }
        
        public static string UI_Level_1_Required {
            get {
                return ResourceManager.GetString("UI_Level_1_Required", resourceCulture);
            }
        }
        
        public static string UI_Level_2_Required {
            get {
                return ResourceManager.GetString("UI_Level_2_Required", resourceCulture);
            }
        }
        
        public static string UI_Level_3_Required {
            get {
                return ResourceManager.GetString("UI_Level_3_Required", resourceCulture);
            }
        }
        
        public static string UI_Level_4_Required {
            get {
                return ResourceManager.GetString("UI_Level_4_Required", resourceCulture);
            }
        }
        
        public static string UI_Level_5_Required {
            get {
                return ResourceManager.GetString("UI_Level_5_Required", resourceCulture);
            }
        }
        
        public static string UI_Level_6_Required {
            get {
                return ResourceManager.GetString("UI_Level_6_Required", resourceCulture);
            }
        }
        
        public static string UI_LevelColon {
            get {
                return ResourceManager.GetString("UI_LevelColon", resourceCulture);
            }
        }
        
        public static string UI_Levels {
            get {
                return ResourceManager.GetString("UI_Levels", resourceCulture);
            }
        }
        
        public static string UI_Limit {
            get {
                return ResourceManager.GetString("UI_Limit", resourceCulture);
            }
        }
        
        public static string UI_Lin {
            get {
                return ResourceManager.GetString("UI_Lin", resourceCulture);
            }
        }
        
        public static string UI_LinDataResultConfig {
            get {
                return ResourceManager.GetString("UI_LinDataResultConfig", resourceCulture);
            }
        }
        
        public static string UI_LinDataResultDisplayMode {
            get {
                return ResourceManager.GetString("UI_LinDataResultDisplayMode", resourceCulture);
            }
        }
        
        public static string UI_LinDataResultTitle {
            get {
                return ResourceManager.GetString("UI_LinDataResultTitle", resourceCulture);
            }
        }
        
        public static string UI_LINE1_TEXT_TITLE {
            get {
                return ResourceManager.GetString("UI_LINE1_TEXT_TITLE", resourceCulture);
            }
        }
        
        public static string UI_LINE2_TEXT_TITLE {
            get {
                return ResourceManager.GetString("UI_LINE2_TEXT_TITLE", resourceCulture);
            }
        }
        
        public static string UI_LINE3_TEXT_TITLE {
            get {
                return ResourceManager.GetString("UI_LINE3_TEXT_TITLE", resourceCulture);
            }
        }
        
        public static string UI_LINE4_TEXT_TITLE {
            get {
                return ResourceManager.GetString("UI_LINE4_TEXT_TITLE", resourceCulture);
            }
        }
        
        public static string UI_LINE5_TEXT_TITLE {
            get {
                return ResourceManager.GetString("UI_LINE5_TEXT_TITLE", resourceCulture);
            }
        }
        
        public static string UI_Linearity {
            get {
                return ResourceManager.GetString("UI_Linearity", resourceCulture);
            }
        }
        
        public static string UI_LINEARITY_CONTROL_LEVEL_1 {
            get {
                return ResourceManager.GetString("UI_LINEARITY_CONTROL_LEVEL_1", resourceCulture);
            }
        }
        
        public static string UI_LINEARITY_CONTROL_LEVEL_2 {
            get {
                return ResourceManager.GetString("UI_LINEARITY_CONTROL_LEVEL_2", resourceCulture);
            }
        }
        
        public static string UI_LINEARITY_CONTROL_LEVEL_3 {
            get {
                return ResourceManager.GetString("UI_LINEARITY_CONTROL_LEVEL_3", resourceCulture);
            }
        }
        
        public static string UI_LINEARITY_CONTROL_LEVEL_4 {
            get {
                return ResourceManager.GetString("UI_LINEARITY_CONTROL_LEVEL_4", resourceCulture);
            }
        }
        
        public static string UI_LINEARITY_CONTROL_LEVEL_5 {
            get {
                return ResourceManager.GetString("UI_LINEARITY_CONTROL_LEVEL_5", resourceCulture);
            }
        }
        
        public static string UI_LINEARITY_CONTROL_LEVEL_6 {
            get {
                return ResourceManager.GetString("UI_LINEARITY_CONTROL_LEVEL_6", resourceCulture);
            }
        }
        
        public static string UI_Linearity_Failed {
            get {
                return ResourceManager.GetString("UI_Linearity_Failed", resourceCulture);
            }
        }
        
        public static string UI_LINEARITY_LOCKOUT {
            get {
                return ResourceManager.GetString("UI_LINEARITY_LOCKOUT", resourceCulture);
            }
        }
        
        public static string UI_Linearity_Passed {
            get {
                return ResourceManager.GetString("UI_Linearity_Passed", resourceCulture);
            }
        }
        
        public static string UI_Linearity_Results {
            get {
                return ResourceManager.GetString("UI_Linearity_Results", resourceCulture);
            }
        }
        
        public static string UI_Linearity_Review_Report {
            get {
                return ResourceManager.GetString("UI_Linearity_Review_Report", resourceCulture);
            }
        }
        
        public static string UI_Linearity_Sample {
            get {
                return ResourceManager.GetString("UI_Linearity_Sample", resourceCulture);
            }
        }
        
        public static string UI_LINEARITY_SET_DOES_NOT_EXIST {
            get {
                return ResourceManager.GetString("UI_LINEARITY_SET_DOES_NOT_EXIST", resourceCulture);
            }
        }
        
        public static string UI_Linearity_Set_Group {
            get {
                return ResourceManager.GetString("UI_Linearity_Set_Group", resourceCulture);
            }
        }
        
        public static string UI_Linearity_Set_Group_Review_Grid_Report {
            get {
                return ResourceManager.GetString("UI_Linearity_Set_Group_Review_Grid_Report", resourceCulture);
            }
        }
        
        public static string UI_Linearity_Set_InProgress {
            get {
                return ResourceManager.GetString("UI_Linearity_Set_InProgress", resourceCulture);
            }
        }
        
        public static string UI_Linearity_Tests {
            get {
                return ResourceManager.GetString("UI_Linearity_Tests", resourceCulture);
            }
        }
        
        public static string UI_LinearityFailureLockoutAction {
            get {
                return ResourceManager.GetString("UI_LinearityFailureLockoutAction", resourceCulture);
            }
        }
        
        public static string UI_LinearityFailureLockoutActionSubtitle {
            get {
                return ResourceManager.GetString("UI_LinearityFailureLockoutActionSubtitle", resourceCulture);
            }
        }
        
        public static string UI_LinearityFailureLockoutModeSubtitle {
            get {
                return ResourceManager.GetString("UI_LinearityFailureLockoutModeSubtitle", resourceCulture);
            }
        }
        
        public static string UI_LinearityFailureLockoutOverrideMode {
            get {
                return ResourceManager.GetString("UI_LinearityFailureLockoutOverrideMode", resourceCulture);
            }
        }
        
        public static string UI_LinearityFailureLockoutSettings {
            get {
                return ResourceManager.GetString("UI_LinearityFailureLockoutSettings", resourceCulture);
            }
        }
        
        public static string UI_LinearityFailureLockoutSubtitle {
            get {
                return ResourceManager.GetString("UI_LinearityFailureLockoutSubtitle", resourceCulture);
            }
        }
        
        public static string UI_LinearityFailureLockoutTitle {
            get {
                return ResourceManager.GetString("UI_LinearityFailureLockoutTitle", resourceCulture);
            }
        }
        
        public static string UI_LinearityFile {
            get {
                return ResourceManager.GetString("UI_LinearityFile", resourceCulture);
            }
        }
        
        public static string UI_LinearityLevel {
            get {
                return ResourceManager.GetString("UI_LinearityLevel", resourceCulture);
            }
        }
        
        public static string UI_LinearityLevel1 {
            get {
                return ResourceManager.GetString("UI_LinearityLevel1", resourceCulture);
            }
        }
        
        public static string UI_LinearityLevel2 {
            get {
                return ResourceManager.GetString("UI_LinearityLevel2", resourceCulture);
            }
        }
        
        public static string UI_LinearityLevel3 {
            get {
                return ResourceManager.GetString("UI_LinearityLevel3", resourceCulture);
            }
        }
        
        public static string UI_LinearityLevel4 {
            get {
                return ResourceManager.GetString("UI_LinearityLevel4", resourceCulture);
            }
        }
        
        public static string UI_LinearityLevel5 {
            get {
                return ResourceManager.GetString("UI_LinearityLevel5", resourceCulture);
            }
        }
        
        public static string UI_LinearityLevel6 {
            get {
                return ResourceManager.GetString("UI_LinearityLevel6", resourceCulture);
            }
        }
        
        public static string UI_LinearityLevelRequirements {
            get {
                return ResourceManager.GetString("UI_LinearityLevelRequirements", resourceCulture);
            }
        }
        
        public static string UI_LinearityLevelRequirements_Subtitle {
            get {
                return ResourceManager.GetString("UI_LinearityLevelRequirements_Subtitle", resourceCulture);
            }
        }
        
        public static string UI_LinearityLockoutActionSubtitle {
            get {
                return ResourceManager.GetString("UI_LinearityLockoutActionSubtitle", resourceCulture);
            }
        }
        
        public static string UI_LinearityLockoutModeSubtitle {
            get {
                return ResourceManager.GetString("UI_LinearityLockoutModeSubtitle", resourceCulture);
            }
        }
        
        public static string UI_LinearityLockoutSettings {
            get {
                return ResourceManager.GetString("UI_LinearityLockoutSettings", resourceCulture);
            }
        }
        
        public static string UI_LinearityLockoutSettingsSubtitle {
            get {
                return ResourceManager.GetString("UI_LinearityLockoutSettingsSubtitle", resourceCulture);
            }
        }
        
        public static string UI_LinearityLockoutTestIntervalSubtitle {
            get {
                return ResourceManager.GetString("UI_LinearityLockoutTestIntervalSubtitle", resourceCulture);
            }
        }
        
        public static string UI_LinearityLockoutTestOverride {
            get {
                return ResourceManager.GetString("UI_LinearityLockoutTestOverride", resourceCulture);
            }
        }
        
        public static string UI_LinearityLockoutTestOverrideLabel {
            get {
                return ResourceManager.GetString("UI_LinearityLockoutTestOverrideLabel", resourceCulture);
            }
        }
        
        public static string UI_LinearityLockoutTestOverrideSubtitle {
            get {
                return ResourceManager.GetString("UI_LinearityLockoutTestOverrideSubtitle", resourceCulture);
            }
        }
        
        public static string UI_LinearityLockoutTimeOverride {
            get {
                return ResourceManager.GetString("UI_LinearityLockoutTimeOverride", resourceCulture);
            }
        }
        
        public static string UI_LinearityLockoutTimeOverrideLabel {
            get {
                return ResourceManager.GetString("UI_LinearityLockoutTimeOverrideLabel", resourceCulture);
            }
        }
        
        public static string UI_LinearityLockoutTimeOverrideSubtitle {
            get {
                return ResourceManager.GetString("UI_LinearityLockoutTimeOverrideSubtitle", resourceCulture);
            }
        }
        
        public static string UI_LinearityReminderStatus {
            get {
                return ResourceManager.GetString("UI_LinearityReminderStatus", resourceCulture);
            }
        }
        
        public static string UI_LinearityReminderTestInterval {
            get {
                return ResourceManager.GetString("UI_LinearityReminderTestInterval", resourceCulture);
            }
        }
        
        public static string UI_LinearityReminderTestIntervalLabel {
            get {
                return ResourceManager.GetString("UI_LinearityReminderTestIntervalLabel", resourceCulture);
            }
        }
        
        public static string UI_LinearityReminderTestIntervalSubtitle {
            get {
                return ResourceManager.GetString("UI_LinearityReminderTestIntervalSubtitle", resourceCulture);
            }
        }
        
        public static string UI_LinearityReminderTimeInterval {
            get {
                return ResourceManager.GetString("UI_LinearityReminderTimeInterval", resourceCulture);
            }
        }
        
        public static string UI_LinearityReminderTimeIntervalLabel {
            get {
                return ResourceManager.GetString("UI_LinearityReminderTimeIntervalLabel", resourceCulture);
            }
        }
        
        public static string UI_LinearityReminderTimeIntervalSubtitle {
            get {
                return ResourceManager.GetString("UI_LinearityReminderTimeIntervalSubtitle", resourceCulture);
            }
        }
        
        public static string UI_LinearityReminderTitle {
            get {
                return ResourceManager.GetString("UI_LinearityReminderTitle", resourceCulture);
            }
        }
        
        public static string UI_LinearityScheduleLockoutAction {
            get {
                return ResourceManager.GetString("UI_LinearityScheduleLockoutAction", resourceCulture);
            }
        }
        
        public static string UI_LinearityScheduleLockoutMode {
            get {
                return ResourceManager.GetString("UI_LinearityScheduleLockoutMode", resourceCulture);
            }
        }
        
        public static string UI_LinearityScheduleLockoutSettings {
            get {
                return ResourceManager.GetString("UI_LinearityScheduleLockoutSettings", resourceCulture);
            }
        }
        
        public static string UI_LinearityScheduleLockoutSubtitle {
            get {
                return ResourceManager.GetString("UI_LinearityScheduleLockoutSubtitle", resourceCulture);
            }
        }
        
        public static string UI_LinearityScheduleLockoutTestInterval {
            get {
                return ResourceManager.GetString("UI_LinearityScheduleLockoutTestInterval", resourceCulture);
            }
        }
        
        public static string UI_LinearityScheduleLockoutTestIntervalLabel {
            get {
                return ResourceManager.GetString("UI_LinearityScheduleLockoutTestIntervalLabel", resourceCulture);
            }
        }
        
        public static string UI_LinearityScheduleLockoutTimeInterval {
            get {
                return ResourceManager.GetString("UI_LinearityScheduleLockoutTimeInterval", resourceCulture);
            }
        }
        
        public static string UI_LinearityScheduleLockoutTimeIntervalLabel {
            get {
                return ResourceManager.GetString("UI_LinearityScheduleLockoutTimeIntervalLabel", resourceCulture);
            }
        }
        
        public static string UI_LinearityScheduleLockoutTimeIntervalSubtitle {
            get {
                return ResourceManager.GetString("UI_LinearityScheduleLockoutTimeIntervalSubtitle", resourceCulture);
            }
        }
        
        public static string UI_LinearityScheduleLockoutTimeOfDay {
            get {
                return ResourceManager.GetString("UI_LinearityScheduleLockoutTimeOfDay", resourceCulture);
            }
        }
        
        public static string UI_LinearityScheduleLockoutTitle {
            get {
                return ResourceManager.GetString("UI_LinearityScheduleLockoutTitle", resourceCulture);
            }
        }
        
        public static string UI_LinearityScheduleReminderSettings {
            get {
                return ResourceManager.GetString("UI_LinearityScheduleReminderSettings", resourceCulture);
            }
        }
        
        public static string UI_LinearityScheduleReminderSubtitle {
            get {
                return ResourceManager.GetString("UI_LinearityScheduleReminderSubtitle", resourceCulture);
            }
        }
        
        public static string UI_LinearityScheduleTestInterval {
            get {
                return ResourceManager.GetString("UI_LinearityScheduleTestInterval", resourceCulture);
            }
        }
        
        public static string UI_LinearitySet {
            get {
                return ResourceManager.GetString("UI_LinearitySet", resourceCulture);
            }
        }
        
        public static string UI_LinearitySetMenuLink {
            get {
                return ResourceManager.GetString("UI_LinearitySetMenuLink", resourceCulture);
            }
        }
        
        public static string UI_LinearitySetResultDisplayRangeStatus {
            get {
                return ResourceManager.GetString("UI_LinearitySetResultDisplayRangeStatus", resourceCulture);
            }
        }
        
        public static string UI_LinearitySetResultDisplayUnitStatus {
            get {
                return ResourceManager.GetString("UI_LinearitySetResultDisplayUnitStatus", resourceCulture);
            }
        }
        
        public static string UI_LinearitySetReviewSubtitle {
            get {
                return ResourceManager.GetString("UI_LinearitySetReviewSubtitle", resourceCulture);
            }
        }
        
        public static string UI_LinearitySetup {
            get {
                return ResourceManager.GetString("UI_LinearitySetup", resourceCulture);
            }
        }
        
        public static string UI_LinearityTestingSettings {
            get {
                return ResourceManager.GetString("UI_LinearityTestingSettings", resourceCulture);
            }
        }
        
        public static string UI_LinQCReview {
            get {
                return ResourceManager.GetString("UI_LinQCReview", resourceCulture);
            }
        }
        
        public static string UI_LinVerQCFailureAction {
            get {
                return ResourceManager.GetString("UI_LinVerQCFailureAction", resourceCulture);
            }
        }
        
        public static string UI_LinVerQCFailureLockoutMulliganMode {
            get {
                return ResourceManager.GetString("UI_LinVerQCFailureLockoutMulliganMode", resourceCulture);
            }
        }
        
        public static string UI_LinVerQCFailureLockoutMulliganTest {
            get {
                return ResourceManager.GetString("UI_LinVerQCFailureLockoutMulliganTest", resourceCulture);
            }
        }
    }
}
