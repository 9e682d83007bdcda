/*
 * Holds fixed display strings that name test panel types and operator roles. Each one is a
 * compile-time const, so callers in other assemblies copy the value into their own code and only
 * see a change after they are rebuilt against this one.
 */
namespace Cytebex.POC.Common.SQLDataSimulator
{
    public class PanelType
    {
        public const string CBC5PartDiff = "CBC/5 - Part Diff.";
        public const string CBC = "CBC";
        public const string ModifiedCBC = "Modified CBC";
        public const string HH = "H&H";
        public const string EC8plus = "EC8+";
        public const string CG8plus = "CG8+";
        public const string CHEMO8 = "CHEM8+";
        public const string Troponin = "cTnl";
        public const string TelvimexGlucose = "Telvimex Glucose";
    }

    public class OperatorRoleType
    {
        public const string USER = "USER";
        public const string SUPERVISOR = "SUPERVISOR";
        public const string KEYOPERATOR = "KEY OPERATOR";
        public const string TRAINING = "TRAINING";
        public const string TRUSTEDUSER = "TRUSTED USER";
        public const string SERVICE = "SERVICE";
    }
}
