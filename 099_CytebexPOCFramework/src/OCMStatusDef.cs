/*
 * Holds the failed and passed status strings, whose forms differ: "FAIL" versus "PASSED".
 */
namespace Cytebex.POC.Framework {
    public sealed class OCMStatusDef {
        public const string OCMStatusFailed = "FAIL";
        public const string OCMStatusPassed = "PASSED";
    }
}
