/*
 * Names the sub-category attributes with six values equal to their field names. Five are shared
 * with OCMCriteriaAttribute, and Version takes the place of Revision.
 */
namespace Cytebex.POC.Framework {
    public static class OCMCriteriaSubCatAttributeName {
        public static readonly string Name = "Name";
        public static readonly string Version = "Version";
        public static readonly string CartridgeType = "CartridgeType";
        public static readonly string FluidOptions = "FluidOptions";
        public static readonly string PatientID = "PatientID";
        public static readonly string ReqInstruComment = "ReqInstruComment";
    }
}
