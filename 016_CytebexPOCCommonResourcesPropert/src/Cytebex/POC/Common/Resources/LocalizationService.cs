/*
 * Resolves display strings by key and builds a localized patient-age text. GetString tries, in
 * order: a blank key gives an empty string, a key starting with "@" is returned as literal text, a
 * built-in table of native language names, the caller's ResourceManager, and then the assembly's
 * shared ResourceManager. If every lookup fails, the result is "%" plus the key. The postfix
 * overloads append to that result. FormatPatientAgeWithDOB fetches its format templates through
 * the same lookup.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;
using System.Threading;
using Cytebex.POC.Common.Resources.Properties;
namespace Cytebex.POC.Common.Resources
{
    public static class LocalizationService
    {
        /// <summary>
        /// Average Gregorian month length, 365.2425 / 12, used to turn a day count into months.
        /// </summary>
        private const double const_DaysInAMonth = 30.436875;

        public static string GetString(ResourceManager resourceManager, string resourceKey, CultureInfo cultureInfo = null)
        {
            // Null, empty and whitespace-only keys all give an empty string, never the "%" marker.
            if (resourceKey == null ||
                (string.IsNullOrEmpty(resourceKey) || string.IsNullOrWhiteSpace(resourceKey)))
            {
                return string.Empty;
            }

            if (resourceKey.StartsWith("@"))
            {
                // Lets callers pass ready text through the lookup, e.g. "@Total" gives "Total".
                return resourceKey.Remove(0, 1);
            }

            // Language names win over any ResourceManager entry for the same key, so they always
            // show in their own language.
            var localString = _GetLanugaueInLocalLanguage(resourceKey);
            if (localString != null) return localString;

            string resourceValue;

            if (resourceManager == null)
            {
                // Without a caller manager, only the shared resources are searched.
                resourceValue = GetString(resourceKey, cultureInfo);
            }
            else
            {
                try
                {
                    resourceValue = resourceManager.GetString(resourceKey, cultureInfo);
                }
                catch (Exception e)
                {
                    // A lookup failure, such as a missing resource set, is treated like a missing
                    // key, so the shared resources are tried next.
                    resourceValue = null;
                }
                if (resourceValue == null)
                {
                    // A key absent from the caller's resources falls back to the shared ones,
                    // which may yield the "%" marker.
                    resourceValue = GetString(resourceKey, cultureInfo);
                }
            }
            return resourceValue;
        }

        public static string GetString(string resourceKey, CultureInfo cultureInfo = null)
        {
            if (resourceKey == null ||
                (string.IsNullOrEmpty(resourceKey) || string.IsNullOrWhiteSpace(resourceKey)))
            {
                return string.Empty;
            }

            if (resourceKey.StartsWith("@"))
            {
                return resourceKey.Remove(0, 1);
            }

            var localString = _GetLanugaueInLocalLanguage(resourceKey);
            if (localString != null) return localString;
            string resourceValue;
            try
            {
                // A null culture makes ResourceManager use the current UI culture.
                resourceValue = _sharedResourceManager.GetString(resourceKey, cultureInfo);
            }
            catch (Exception e)
            {
                resourceValue = null;
            }
            
            if (resourceValue == null)
            {
                // A missing key shows on screen as "%UI_Foo" for key "UI_Foo", so gaps stay
                // visible.
                resourceValue = "%" + resourceKey;
            }
            return resourceValue;
        }

        public static string GetStringWithPostfix(ResourceManager resourceManager, string resourceKey,
                                                  CultureInfo cultureInfo = null, string postfix = ":")
        {
            return GetString(resourceManager, resourceKey, cultureInfo) + postfix;
        }

        public static string GetStringWithPostfix(string resourceKey, CultureInfo cultureInfo = null, string postfix = ":")
        {
            return GetString(resourceKey, cultureInfo) + postfix;
        }

        /// <summary>
        /// Maps language-selection keys to each language's name written in that language.
        /// </summary>
        private static readonly Dictionary<string, string> _langDictionary = new Dictionary<string, string>
        {
            {"UI_Chinese", new string(new[] {'中', '文'})},
           
            {"UI_Dutch", "Nederlands"},
            {"UI_EnglishUnitedStates", "English (US)"},
            {"UI_EnglishUnitedKingdom", "English (UK)"},
            {"UI_French", "Fran" + 'ç' + "ais"},
            {"UI_German", "Deutsch"},
            {"UI_Italian", "Italiano"},
            {"UI_Japanese", new string(new[] {'日', '本', 'の' })},
            {"UI_Portuguese", "Portugu" + 'ê' + "s"},
            {"UI_Russian", new string(new[] {'р', 'у', 'с', 'с', 'к', 'и', 'й' })},
            {"UI_Spanish", "Espa" + 'ñ' + "ol"},
            {"UI_Swedish", "Svenskt"},
        };

        private static string _GetLanugaueInLocalLanguage(string resourceKey)
        {
            if (!string.IsNullOrEmpty(resourceKey) && _langDictionary.ContainsKey(resourceKey))
            {
                return _langDictionary[resourceKey];
            }
            return null;
        }

        /// <summary>
        /// Reads the base Resources set from the assembly that holds the generated Resources class.
        /// </summary>
        private static readonly ResourceManager _sharedResourceManager = new ResourceManager("Cytebex.POC.Common.Resources.Properties.Resources", typeof (Resources.Properties.Resources).Assembly);

        public static string ToTitleCase(string sourceString)
        {
            string result = string.Empty;
            if (!string.IsNullOrEmpty(sourceString))
            {
                // Uses the thread's current culture, not a passed culture; null or empty input
                // gives an empty string.
                result = Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(sourceString);
            }
            return result;
        }

        #region Formatting methods

        /// <summary>
        /// Calculates the patient age, base on DOB, and returns it as a formatted string that includes
        /// the patient DOB.  The patient age is calculated based on a comparison to the measurement 
        /// DateTime (not the current DateTime) and will return a value based on the following rules:
        ///     - return in years if the measurement is at least a whole year after the DOB
        ///     - return in months if the measurement is less than a whole year after the DOB but at least a month
        ///     - return in days if the measurement is less than a whole month after the DOB
        /// </summary>
        /// <returns>Returns a formatted string with the conversion.</returns>
        public static string FormatPatientAgeWithDOB(ResourceManager resourceManager, CultureInfo cultureInfo, DateTime? birthdate, DateTime? measurementDateTime)
        {
            string ageResult = string.Empty;

            if (birthdate != null && measurementDateTime != null)
            {
                // DateTime.MinValue is treated like a missing date, and the result stays empty.
                if (birthdate != DateTime.MinValue && measurementDateTime != DateTime.MinValue)
                {
                    DateTime dob = (DateTime)birthdate;
                    DateTime thisMeasurementDateTime = (DateTime)measurementDateTime;

                    // Counts whole years. If the anniversary has not been reached, the count drops
                    // by one: measured on the 9th of the birth month when born on the 10th, 1
                    // becomes 0.
                    int patientAgeInYear = thisMeasurementDateTime.Year - dob.Year;

                    if (thisMeasurementDateTime.Month < dob.Month ||
                        (thisMeasurementDateTime.Month == dob.Month && thisMeasurementDateTime.Day < dob.Day))
                    {
                        patientAgeInYear--;
                    }

                    // TimeSpan.Days counts only whole days, so the time of day can shift the count
                    // by one.
                    TimeSpan patientAge = thisMeasurementDateTime - dob;

                    if (patientAgeInYear >= 1)
                    {
                        // Each template gets the birth date as {0} and the count as {1}.
                        // ToShortDateString follows the thread culture, not cultureInfo.
                        ageResult = string.Format(LocalizationService.GetString(resourceManager, "UI_PatientDOBAgeInYear", cultureInfo),
                            dob.ToShortDateString(),
                            patientAgeInYear);
                    }
                    else if (patientAge.Days >= 30)
                    {
                        // Rounds to the nearest month. For example, 45 days gives 45 / 30.436875 +
                        // 0.5 ≈ 1.98, so 1. 364 days gives about 12.46, so 12 months.
                        ageResult = string.Format(LocalizationService.GetString(resourceManager, "UI_PatientDOBAgeInMonth", cultureInfo),
                            dob.ToShortDateString(),
                            (int)(patientAge.Days / const_DaysInAMonth + 0.5));
                    }
                    else
                    {
                        // default to days, like when patient age is < 30 days
                        ageResult = string.Format(LocalizationService.GetString(resourceManager, "UI_PatientDOBAgeInDay", cultureInfo),
                            dob.ToShortDateString(),
                            patientAge.Days);
                    }
                }
            }

            // If the measurement precedes the birth date, the days branch runs with a negative
            // count.
            return ageResult;
        }
        #endregion
    }
}
