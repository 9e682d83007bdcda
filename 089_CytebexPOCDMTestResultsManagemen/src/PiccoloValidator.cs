/*
 * Maps the literal item value "Unknown" to null and returns any other value, including null,
 * unchanged.
 */
namespace Cytebex.POC.DM.TestResultsManagement
{
    public class PiccoloValidator
    {
        public static string ValidateItemValue(string val)
        {
            string result = val;
            if (val == "Unknown")
            {
                result = null;
            }
            return result;
        }
    }
}
