/*
 * Shared "Yes" and "No" strings, read at run time as static readonly.
 */
namespace Cytebex.POC.Framework {
    public static class YesOrNo {
        public static readonly string Yes = "Yes";
        public static readonly string No = "No";
    }
}
