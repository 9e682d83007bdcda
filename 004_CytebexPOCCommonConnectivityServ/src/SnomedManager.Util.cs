using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using System.Data.Objects;

namespace Cytebex.POC.Common.ConnectivityServicesEx
{
    /// <summary>
    /// Maps analyte names to SNOMED codes read from SNOMED.xml, loaded lazily on first lookup.
    /// </summary>
    public class SnomedManager
    {
        private static bool _snomedconfigLoaded = false;
        private static Dictionary<string, string> _snomedDictionary;

        /// <summary>
        /// get snomed code by key
        /// </summary>
        /// <param name="keyName"></param>
        /// <returns></returns>
        public static string GetSnomedCode(string keyName)
        {
            string snomedCode = null;

            // The flag is never set to true, so the file is re-read and the dictionary rebuilt on
            // every call.
            if (!_snomedconfigLoaded)
            {
                _LoadSnomedMap();
            }

            // Returns null for an unknown key or when loading failed before the dictionary was
            // built.
            if (_snomedDictionary != null && _snomedDictionary.ContainsKey(keyName))
            {
                snomedCode = _snomedDictionary[keyName];
            }


            return snomedCode;
        }

        /// <summary>
        /// load already known SNOMED code to dictionary
        /// </summary>
        private static void _LoadSnomedMap()
        {
            try
            {
                if (!_snomedconfigLoaded)
                {
                    _snomedconfigLoaded = false;
                    string configurePath = ConfigurationPath.Path + "\\SNOMED.xml";
                    XmlDocument doc = new XmlDocument();
                    doc.Load(configurePath);
                    _LoadSnomedCodes(doc);
                }
            }
            catch (Exception ex)
            {
                Cytebex.POC.Framework.TraceLog.LogException("Snomed Manager", ex);
            }
        }

        private static void _LoadSnomedCodes(XmlDocument doc)
        {
            // The dictionary is built aside and published once parsing stops, so readers never
            // see it being filled; a duplicate Name throwing from Add publishes it partly filled.
            var map = new Dictionary<string, string>();

            try
            {
                var Root = doc.SelectNodes("//Analyte");
                foreach (XmlNode node in Root)
                {
                    var item = node as XmlElement;
                    var key = item.GetAttribute("Name");
                    var value = item.GetAttribute("value");
                    map.Add(key, value);
                }
            }
            finally
            {
                _snomedDictionary = map;
            }
        }
    }
}
