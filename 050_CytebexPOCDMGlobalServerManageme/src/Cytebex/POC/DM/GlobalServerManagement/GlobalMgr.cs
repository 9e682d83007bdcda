using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;
using Cytebex.POC.DM.GlobalServerManagement.Resources;

namespace Cytebex.POC.DM.GlobalServerManagement
{
    /// <summary>
    /// Labels and messages in the language in force: each language has its own resource class in
    /// this part (en_US, de_DE, es_ES, fr_FR, it_IT, ru_RU). InitializeCulture picks one for all
    /// later lookups; until then, and for a language without resources, en-US is used.
    /// </summary>
    public class GlobalMgr : IGlobalMgr
    {
        private const string DefaultLanguage = "en-US";

        private static CultureInfo _culture = new CultureInfo(DefaultLanguage);

        private static ResourceManager _resourceManager = en_US.ResourceManager;

        /// <summary>
        /// Makes the language (e.g. "es-ES") the one of every later lookup and returns its labels,
        /// key to text, which the web app hands to the browser.
        /// </summary>
        public static Dictionary<string, string> InitializeCulture(string language)
        {
            ResourceManager resourceManager = _GetResourceManager(language);
            if (resourceManager == null)
            {
                language = DefaultLanguage;
                resourceManager = en_US.ResourceManager;
            }
            _culture = new CultureInfo(language);
            _resourceManager = resourceManager;

            Dictionary<string, string> labels = new Dictionary<string, string>();
            foreach (DictionaryEntry entry in resourceManager.GetResourceSet(CultureInfo.InvariantCulture, true, true))
            {
                labels[(string)entry.Key] = entry.Value as string;
            }
            return labels;
        }

        /// <summary>
        /// The text of the key in the language in force, or the key itself when that language has
        /// no such key.
        /// </summary>
        public static string Localize(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return key;
            }
            return _resourceManager.GetString(key, _culture) ?? key;
        }

        /// <summary>
        /// The text of the key with its {0}, {1}, ... placeholders filled from the parameters.
        /// </summary>
        public static string Localize(string key, params string[] parameters)
        {
            string text = Localize(key);
            return text == null ? null : string.Format(text, parameters);
        }

        private static ResourceManager _GetResourceManager(string language)
        {
            switch (language)
            {
                case "en-US": return en_US.ResourceManager;
                case "de-DE": return de_DE.ResourceManager;
                case "es-ES": return es_ES.ResourceManager;
                case "fr-FR": return fr_FR.ResourceManager;
                case "it-IT": return it_IT.ResourceManager;
                case "ru-RU": return ru_RU.ResourceManager;
                default: return null;
            }
        }
    }
}
