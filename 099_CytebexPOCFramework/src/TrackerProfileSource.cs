/*
 * Two-letter codes for where a tracker profile comes from; NotApply is stored as "NA".
 */
namespace Cytebex.POC.Framework {
    public static class TrackerProfileSource {
        public static readonly string UserAssigned = "UA";
        public static readonly string OrganizationDefault = "OD";
        public static readonly string DepartmentDefault = "DD";
        public static readonly string NotApply = "NA";
    }
}
