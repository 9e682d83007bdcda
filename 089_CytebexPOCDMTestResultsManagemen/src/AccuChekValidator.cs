/*
 * Normalises a device item value: null, empty, ---, -^- and -?- become null, and any other text is
 * returned unchanged.
 */
namespace Cytebex.POC.DM.TestResultsManagement
{
    public class AccuChekValidator
    {
        public static string ValidateItemValue(string val){
            string item = val;

            if (string.IsNullOrEmpty(val) || val == "---" || val == "-^-" || val == "-?-")
            {
                item = null;
            }

            return item;
        }
    }
}
