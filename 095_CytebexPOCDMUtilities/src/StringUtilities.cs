/*
 * Formats text for display: person names with dashes for missing parts, blank strings mapped to a
 * dash or to empty, an uppercase hex MD5 digest of UTF-8 text, and a value wrapped in double
 * quotes.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Cytebex.POC.DM.Utilities
{
    public static class StringUtilities
    {
        public static string FormatNameUIDisplay(string firstName, string middleName, string lastName)
        {
            bool emptyFirstName = String.IsNullOrEmpty(firstName);
            bool emptyMiddleName = String.IsNullOrEmpty(middleName);
            bool emptyLastName = String.IsNullOrEmpty(lastName);
            string displayedStr = "";
            // A missing first or last name shows as "-" but a missing middle name is simply
            // dropped, e.g. ("Ann", null, "Lee") gives "Ann Lee" while (null, "J", null) gives "-
            // J -"; IsNullOrEmpty means a whitespace-only name still counts as present.
            if (emptyFirstName && emptyMiddleName && emptyLastName)
                displayedStr = "-";
            else if (emptyFirstName && emptyMiddleName)
                displayedStr = "- " + lastName;
            else if (emptyFirstName && emptyLastName)
                displayedStr = "- " + middleName + " -";
            else if (emptyMiddleName && emptyLastName)
                displayedStr = firstName + " -";
            else if (emptyFirstName)
                displayedStr = "- " + middleName + " " + lastName;
            else if (emptyMiddleName)
                displayedStr = firstName + " " + lastName;
            else if (emptyLastName)
                displayedStr = firstName + " " + middleName + " -";
            else
                displayedStr = firstName + " " + middleName + " " + lastName;
            return displayedStr;
        }

        public static string FormatEmptyStringWithDash(this string input)
        {
            // Unlike FormatNameUIDisplay, whitespace-only input counts as blank here, so "  "
            // becomes "-".
            return (!string.IsNullOrWhiteSpace(input)) ? input : "-";
        }

        public static string FormatNullStringWithEmpty(this string input)
        {
            return (!string.IsNullOrWhiteSpace(input)) ? input : "";
        }

        public static string GetMD5Hash(string input)
        {
            MD5 md5Hash = MD5.Create(); // Get MD5
            byte[] hashDataArray = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(input));
            StringBuilder returnStringBuilder = new StringBuilder();
            for (int i = 0; i < hashDataArray.Length; i++)
            {
                // Each byte becomes two uppercase hex digits, so MD5's 16 bytes give a
                // 32-character string.
                returnStringBuilder.Append(hashDataArray[i].ToString("X2"));
            }
            return returnStringBuilder.ToString();
        }

        /// <summary>
        /// Add double quotes around input string 
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string WrappDoubleQuote(string input)
        {
            const string dQuote = "\"";
            // A null input yields just the two quotes, since concatenation treats null as empty.
            return dQuote + input + dQuote;
        }
    }
}
