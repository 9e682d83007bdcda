/*
 * Holds string error codes. DMErrorCode groups ASTM-prefixed codes by failure stage, and
 * CommonExceptionCode holds generic codes for unknown or badly formatted cases.
 */
namespace Cytebex.POC.Framework
{
    public class DMErrorCode
    {
        #region ASTM Connectivity Error
        public const string ASTMConnectivity = "ASTM100";
        #endregion

        #region ASTM Message parser error
        public const string ASTMMessageParser = "ASTM200";
        #endregion

        #region ASTM Data Persistance Error
        public const string ASTMDataPersistance = "ASTM300";
        #endregion

    }

    /// <summary>
    /// Const values are copied into callers at build time, so changing one means those callers must
    /// be rebuilt.
    /// </summary>
    public class CommonExceptionCode
    {
        public const string UNKNOWN_EX_CODE = "24999";//This should never happened!
        public const string BAD_FORMAT_EXCEPTION_CODE = "#####";

        public const string UNKNOWN_ROOTCAUSE = "00000";
    }
}
