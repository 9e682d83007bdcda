using System;
using System.Globalization;
using System.Linq;
using System.Threading;

namespace Cytebex.POC.DM.Utilities
{
    public static class NumberUtil
    {
        #region Private/Protected Data Members

        public const string NumberFormatErrorExceptionCode = "NumberFormatErrorCode";
        /// <summary>
        /// Captured once from the thread that first touches this class, so later changes to a
        /// thread's culture are not seen unless CurrentCultureInfo is set.
        /// </summary>
        private static CultureInfo _CurrentCultureInfo = Thread.CurrentThread.CurrentCulture;

        #endregion

        #region Public/Protect

        /// <summary>
        /// This method is to convert a decimal number to a string with Language specific precision and grouping conversion.
        /// </summary>
        /// <param name="fNumber"></param>
        /// <param name="precisionCount"></param>
        /// <returns></returns>
        public static string ConvertDecimalNumberToString(double fNumber, int precisionCount = 1)
        {
            CultureInfo ci = CurrentCultureInfo;
            return ConvertDecimalNumberToString(fNumber, ci, precisionCount);
        }

        /// <summary>
        /// We assume decimal string use '.' as decimal point and ',' as thousands separator
        /// We need to be able to convert this kind of string to decimal number for mapping and projection
        /// </summary>
        /// <param name="decimalString"></param>
        /// <returns></returns>
        public static decimal? ConvertDecimalStringToDecimalByInvariantCulture(string decimalString)
        {
            if (string.IsNullOrEmpty(decimalString))
                return null;
            try
            {
                // Only NumberFormatException and FormatException are caught here, so any other
                // exception decimal.Parse throws still reaches the caller.
                return decimal.Parse(decimalString, CultureInfo.InvariantCulture);
            }
            catch (NumberFormatException e)
            {
                Console.WriteLine(e.Message);
                return null;
            }
            catch (FormatException e)
            {
                Console.WriteLine(e.Message);
                return null;
            }
        }

        /// <summary>
        /// Localized version of number conversion from text input
        /// </summary>
        /// <param name="numberString"></param>
        /// <returns></returns>
        public static double? ConvertNumberStringToNumber(string numberString)
        {
            if (string.IsNullOrEmpty(numberString))
                return null;
            // Any input containing '.' is parsed as en-US regardless of the current culture, so
            // "1.234" becomes 1.234 even where '.' groups thousands.
            if (numberString.Contains('.'))
            {
                return ConvertEnUSNumberStringToNumber(numberString);
            }
            CultureInfo ci = NumberUtil.CurrentCultureInfo;
            double return_number = 0.0;
            // NumberStyles.Number allows sign, surrounding spaces and the culture's group
            // separator, so "1,5" in a culture with ',' as its decimal separator parses to 1.5.
            bool isParsable = double.TryParse(numberString,  NumberStyles.Number, ci.NumberFormat, out return_number);
            if (!isParsable)
            {
                // Failure raises an exception carrying only the code string, unlike the
                // invariant-culture parse, which returns null.
                NumberFormatException e = new NumberFormatException(NumberFormatErrorExceptionCode);
                throw e;
            }
            return return_number;
        }

        /// <summary>
        /// This method will take a string from UI input version and change it with a Culture of en-US for processing
        /// </summary>
        /// <param name="inputString"></param>
        /// <returns></returns>
        public static string ConvertDecimalPointToUSFormat(string inputString)
        {
            // 1033 is the LCID for en-US, whose decimal separator is '.'.
            CultureInfo ci = new CultureInfo(1033);
            return _ReplaceDecimalPointByCulture(inputString, ci);
        }

        /// <summary>
        /// This method is to make string that has decimal point with current culture localized, also considering input is '.'
        /// </summary>
        /// <param name="strWithDecimalPoint"></param>
        /// <returns></returns>
        public static string LocalizeDecimalPoint(this string strWithDecimalPoint)
        {
            return _ReplaceDecimalPointByCulture(strWithDecimalPoint, CurrentCultureInfo);
        }

        /// <summary>
        /// This method replace decimal point on input string from en-US version to current culture version, Same Culture will bypass
        /// </summary>
        /// <param name="inputString"></param>
        /// <param name="cif"></param>
        /// <returns></returns>
        private static string _ReplaceDecimalPointByCulture(string inputString, CultureInfo cif)
        {
            char sepInputString = '.'; // Initialize
            char sepDesiredCulture = '.'; // Initialize
            // Only '.' or ',' are recognised as input separators; a string with neither is
            // returned unchanged.
            if (!inputString.Contains('.')) // Must of a ',' if no dot point
            {
                if (inputString.Contains(','))
                {
                    sepInputString = ',';
                }
                else
                {
                    return inputString;
                }
            }

            // Formatting 1.1 in the target culture places that culture's decimal separator at
            // index 1, e.g. "1,1" gives ','.
            double sampleNumber = 1.1;
            string sampleNumberString = ConvertDecimalNumberToString(sampleNumber, cif); //1.1 to Current Culture
            sepDesiredCulture = sampleNumberString[1];
            if (sepDesiredCulture == sepInputString)
            {
                return inputString;
            }
            // Every occurrence is replaced, so a thousands separator that matches the input
            // separator is also changed.
            string outputString = inputString.Replace(sepInputString, sepDesiredCulture);
            return outputString;
        }

        /// <summary>
        /// Get current language's two letter code
        /// </summary>
        /// <returns></returns>
        public static string GetCurrentLanguage2LetterCode()
        {
            CultureInfo ci = CurrentCultureInfo;
            return ci.TwoLetterISOLanguageName;
        }

        #endregion

        #region Private

        /// <summary>
        /// Convert the number assuming the input string is enUS Version
        /// </summary>
        /// <param name="inputNumberInEnUSFormat"></param>
        /// <returns></returns>
        private static double ConvertEnUSNumberStringToNumber(string inputNumberInEnUSFormat)
        {
            CultureInfo ci = new CultureInfo(1033);
            double return_number = 0.0;
            bool isParsable = double.TryParse(inputNumberInEnUSFormat, NumberStyles.Number, ci.NumberFormat, out return_number);
            if (!isParsable)
            {
                NumberFormatException e = new NumberFormatException(NumberFormatErrorExceptionCode);
                throw e;
            }
            return return_number;
        }

        /// <summary>
        /// To convert a decimal number(double) into an arbitrary culture specific string
        /// </summary>
        /// <param name="fNumber"></param>
        /// <param name="precisionCount"></param>
        /// <param name="ci"></param>
        /// <returns></returns>
        private static string ConvertDecimalNumberToString(double fNumber, CultureInfo ci, int precisionCount = 1)
        {
            // Default formatting adds no group separators, so a ',' here can only be a decimal
            // separator.
            string convertedString = fNumber.ToString(ci.NumberFormat);
            string decimalPoint = ".";
            if (convertedString.Contains(","))
            {
                decimalPoint = ",";
            }
            char[] seperateChar = { ',', '.' };

            string intPart = ""; // Default Value
            string decimalPart = ""; // Default Value
            // Splitting on both characters keeps only the digits before and after the first
            // separator.
            string[] str = convertedString.Split(seperateChar); // '.' point and ',' thousands separator both supported.
            intPart = str[0];
            if (str.Length > 1)
            {
                // Digits are cut off, not rounded: 2.96 with precision 1 gives "2.9". Precision 0
                // still leaves a trailing separator, e.g. "2.".
                for (int i = 0; i < precisionCount && i < str[1].Length; i++)
                {
                    decimalPart = decimalPart + str[1][i];
                }
                return intPart + decimalPoint + decimalPart;
            }
            // Whole numbers are returned with no decimal part, so 3.0 gives "3", not "3.0".
            return intPart;
        }

        #endregion

        /// <summary>
        /// To get or set current culture info, a set API is for test case mock
        /// </summary>
        public static CultureInfo CurrentCultureInfo
        {
            // Static and shared across all threads, so a value set for a test applies to every
            // caller.
            get { return _CurrentCultureInfo; }
            set { _CurrentCultureInfo = value; }
        }
    }
}
