/*
 * Wraps a string in double quotes, so abc becomes "abc", without escaping any quotes inside it.
 */
namespace Cytebex.POC.DM.FileIODataMangement
{
    public class Util
    {
        public static string AddDoubleQuote(string input)
        {
            return "\"" + input + "\"";
        }
    }
}
