/*
 * Holds the test comment phase codes and the embedded testing modes. The modes' explicit values 0
 * to 3 stay fixed even if the members are reordered.
 */
namespace Cytebex.POC.Framework {
    public class TestingDef {
        public const string TestCommentPhase_PRE = "PRE";
        public const string TestCommentPhase_DUR = "DUR";
        public const string TestCommentPhase_PST = "PST";
        public const string TestCommentPhase_DM = "DM";

        public enum EmbeddedTestingMode {
            CBC = 0,
            CBC5Diff = 1,
            CBC5DiffRet = 2,
            CalVer = 3,
        }
    }
}
