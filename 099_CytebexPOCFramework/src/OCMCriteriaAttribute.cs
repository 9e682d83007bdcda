/*
 * Names the criteria attributes with strings equal to their field names. It matches
 * OCMCriteriaSubCatAttributeName except for Revision, which appears there as Version.
 */
namespace Cytebex.POC.Framework {
    public static class OCMCriteriaAttribute {
        public static readonly string Name = "Name";
        public static readonly string Revision = "Revision";
        public static readonly string ReqInstruComment = "ReqInstruComment";
        public static readonly string PatientID = "PatientID";
        public static readonly string CartridgeType = "CartridgeType";
        public static readonly string FluidOptions = "FluidOptions";
    }
}
