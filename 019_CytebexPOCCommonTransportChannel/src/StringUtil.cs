using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Cytebex.POC.Common.Utilities.Serialization
{
    /// <summary>
    /// Text helpers for serialized data: cleaning received XML text, and joining values.
    /// </summary>
    public static class StringUtil
    {
        /// <summary>
        /// Drops the characters XML 1.0 does not allow (control characters other than tab, CR and
        /// LF, such as the NUL padding of a socket buffer), so the text can be parsed as XML.
        /// </summary>
        public static string CleanString(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            var cleanText = new StringBuilder(text.Length);
            foreach (char character in text)
            {
                if (character >= ' ' ? character != '\uFFFE' && character != '\uFFFF'
                                     : character == '\t' || character == '\r' || character == '\n')
                {
                    cleanText.Append(character);
                }
            }

            return cleanText.ToString();
        }

        /// <summary>
        /// Joins the values that are not empty with the separator, e.g. two addresses with " ".
        /// </summary>
        public static string Concat(IEnumerable<string> values, string separator)
        {
            return values == null ? string.Empty : string.Join(separator, values.Where(value => !string.IsNullOrEmpty(value)));
        }
    }
}
