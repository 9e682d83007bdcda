namespace Cytebex.POC.DM.TemplateService
{
    /// <summary>
    /// Names of the system settings (SysConfig and SysConfigValue rows) and of the label style
    /// type that SystemConfigMgr treats in their own way.
    /// </summary>
    public class DMSysConfigConstants
    {
        // setting groups
        public const string FilePath = "FilePath";
        public const string UpdateOrganizationInfo = "UpdateOrganizationInfo";

        // settings
        public const string UpdateOrganizationName = "UpdateOrganizationName";
        public const string EnableIStat = "iSTATDEEnabled";
        public const string IStatConnected = "iStatDEConnected";
        public const string IStatVersion = "iStatDEVersion";
        public const string IStatPatientIdentifier = "iStatPatientIdentifier";
        public const string WebUIRecord = "WebUIRecord";
        public const string TrimmingEnabled = "TrimmingEnabled";
        public const string TrimmingScheduledTime = "TrimmingScheduledTime";
        public const string TrimmingSize = "TrimmingSize";
        public const string RetentionSize = "RetentionSize";
        public const string OperatorIDMinLength = "OperatorIDMinLength";
        public const string OperatorIDMaxLength = "OperatorIDMaxLength";
        public const string PatientIDMinLength = "PatientIDMinLength";
        public const string PatientIDMaxLength = "PatientIDMaxLength";

        // label style type
        public const string Color = "Color";
    }
}
