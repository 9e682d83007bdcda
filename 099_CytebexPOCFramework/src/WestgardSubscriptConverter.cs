/*
 * Turns a fixed set of Westgard rule codes into display text whose digit is a Unicode subscript
 * character. Null, empty or unlisted codes give an empty string.
 */
namespace Cytebex.POC.Framework {
    public class WestgardSubscriptConverter {
        /// <summary>
        /// Example: "1of2s" becomes "1", subscript 2, then "s".
        /// </summary>
        public static string ConvertToSubscriptedWestgard(string westgardString) {
            var text = string.Empty;
            if (!string.IsNullOrEmpty(westgardString))
            {
                switch (westgardString)
                {
                    case "1of2s":
                        text = "1";
                        text += GetSubscriptUnicode('2');
                        text += 's';
                        break;
                    case "1of3s":
                        text = "1";
                        text += GetSubscriptUnicode('3');
                        text += 's';
                        break;
                    case "2of2s":
                        text = "2";
                        text += GetSubscriptUnicode('2');
                        text += 's';
                        break;
                    // Here the "2of3" prefix is kept as written and only the trailing 2 is
                    // subscripted.
                    case "2of32s":
                        text = "2of3";
                        text += GetSubscriptUnicode('2');
                        text += 's';
                        break;
                    case "Rof4s":
                        text = "R";
                        text += GetSubscriptUnicode('4');
                        text += 's';
                        break;
                    case "4of1s":
                        text = "4";
                        text += GetSubscriptUnicode('1');
                        text += 's';
                        break;
                }
            }
            return text;
        }

        public static char GetSubscriptUnicode(char character) {
            // The array is indexed by digit value, so '2' selects SubArr[2] = 0x2082.
            int[] SubArr = { 0x2080, 0x2081, 0x2082, 0x2083, 0x2084, 0x2085, 0x2086, 0x2087, 0x2088, 0x2089 };
            char text = character;
            if (character >= '0' && character <= '9')
            {
                // Only '0' to '9' reach this line, so int.Parse always succeeds and the index
                // stays between 0 and 9.
                return (char)SubArr[int.Parse(character.ToString())];
            }
            // Any character that is not a digit is returned unchanged.
            return text;
        }
    }
}
