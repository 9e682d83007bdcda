/*
 * Loads logger settings from XML files in the configuration folder, once per file, and starts the
 * folder watcher for each new one. One shared instance caches settings under the file name up to
 * its first dot, so "DM.config" and "DM.xml" share an entry. The first load of a name reads the
 * file, fills unset numbers with defaults and passes the result to a ContentWatcher created once
 * from a type name. ReleaseInstance empties the cache and stops the watcher.
 */
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Xml;

namespace Cytebex.POC.Common.Utilities.Logger
{
    public class DMLoggerConfigMgr
    {
        #region Member Variables

        private const int _DefaultMaxFileSize = 1000; // 1000KB
        private const int _DefaultMaxFolderSize = 10000; // 10000KB (10MB)
        private const int _DefaultCheckFrequency = 60; // 60 seconds
        /// <summary>
        /// Used when the file has no ContentWatch value. Type.GetType can resolve it without an
        /// assembly name because it looks in the calling assembly, which holds ContentWatcher.
        /// </summary>
        private const string _DefaultContentWatcher = "Cytebex.POC.Common.Utilities.Logger.ContentWatcher";

        private static DMLoggerConfigMgr _instance = new DMLoggerConfigMgr();
        /// <summary>
        /// Static so that the static ReleaseInstance can clear it.
        /// </summary>
        private static Dictionary<string, DMLoggerConfigDTO> _configDTODictionary = new Dictionary<string, DMLoggerConfigDTO>();

        private static ContentWatcher _contentWatcher;
        /// <summary>
        /// Set on each read, but only the value present when the watcher is first created is used.
        /// </summary>
        private string _contentWatcherRef;

        #endregion


        public static DMLoggerConfigMgr GetInstance()
        {
            return _instance;
        }

        public static void ReleaseInstance()
        {
            _configDTODictionary.Clear();
            _StopContentWatcher();
        }


        #region Private Methods

        private DMLoggerConfigMgr() { }

        #endregion

        public DMLoggerConfigDTO LoadDMLoggerConfiguration(string configFilename)
        {
            DMLoggerConfigDTO configDTO;
            // The name must contain a dot, because IndexOf returns -1 otherwise and Substring
            // throws.
            int index = configFilename.IndexOf(".");
            string tmpKey = configFilename.Substring(0, index);

            if (_configDTODictionary.ContainsKey(tmpKey))
            {
                configDTO = _configDTODictionary[tmpKey];
            }
            else
            {
                configDTO = _ReadConfiguration(configFilename);
                _configDTODictionary.Add(tmpKey, configDTO);
                _StartContentWatcher(configDTO);
            }
            

            return configDTO;
        }

        private DMLoggerConfigDTO _ReadConfiguration(string configFilename)
        {
            DMLoggerConfigDTO configDTO = new DMLoggerConfigDTO();

            try
            {
                string configPath = ConfigurationPath.Path + "\\" + configFilename;
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, Load does not fetch external resources referenced by the
                // document.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(configPath);

                XmlElement root = xmlDoc.DocumentElement;
                // Expects the settings as child nodes of a ConfigSettings element under the root.
                XmlNode node = root.SelectSingleNode("ConfigSettings");
                XmlNodeList contentList = node.ChildNodes;

                configDTO.AppLogOutputDirectory = _GetAttributeValue(contentList, "AppLogOutputDirectory");
                configDTO.WSLogOutputDirectory = _GetAttributeValue(contentList, "WSLogOutputDirectory");
                configDTO.OutputDirectory = _GetAttributeValue(contentList, "OutputDirectory");
                // An empty value makes Convert.ToInt32 throw, so the settings after it are never
                // read and fall back to defaults.
                configDTO.MaxFolderSize = Convert.ToInt32(_GetAttributeValue(contentList, "MaxFolderSize"));
                configDTO.MaxFileSize = Convert.ToInt32(_GetAttributeValue(contentList, "MaxFileSize"));
                configDTO.CheckFrequency = Convert.ToInt32(_GetAttributeValue(contentList, "CheckFrequency"));
                configDTO.Verbose = Convert.ToBoolean(_GetAttributeValue(contentList, "Verbose"));

                _contentWatcherRef = _GetAttributeValue(contentList, "ContentWatch");
            }
            catch (Exception e)
            {
                // Any failure, such as a missing file, missing node or bad number, is only logged
                // as a warning. Fields set before the failure keep their values.
                TraceLog.LogWarning("Warning", string.Format("DMLoggerConfigMgr LoadDMLoggerConfiguration exception: {0}", e.Message));
            }

            // Zero counts as unset: MaxFileSize 0 becomes 1000 KB and CheckFrequency 0 becomes 60
            // seconds.
            _ApplyDefaultConfigValue(configDTO);

            return configDTO;
        }

        private void _StartContentWatcher(DMLoggerConfigDTO configDTO)
        {
            if (_contentWatcher == null)
            {
                // Created only on the first start, so later configurations go to the same watcher
                // and its type comes from the first file read.
                _contentWatcher = (ContentWatcher)Activator.CreateInstance(Type.GetType(_contentWatcherRef));
            }

            _contentWatcher.Initialize(configDTO);
        }

        private static void _StopContentWatcher()
        {
            if (_contentWatcher != null)
            {
                _contentWatcher.Uninitialize();
                _contentWatcher = null;
            }
        }

        /// <summary>
        /// Finds the first child whose first attribute equals attributeName and returns its second
        /// attribute, e.g. &lt;Setting name="MaxFileSize" value="500"/&gt; gives "500". It returns
        /// an empty string when nothing matches.
        /// </summary>
        private string _GetAttributeValue(XmlNodeList nodes, string attributeName)
        {
            string result = string.Empty;

            foreach (XmlNode node in nodes)
            {
                XmlAttributeCollection attList = node.Attributes;
                // Nodes such as comments have null Attributes and are skipped.
                if (attList != null && node.Attributes[0].Value == attributeName)
                {
                    result = node.Attributes[1].Value;
                    break;
                }
            }

            return result;
        }

        private void _ApplyDefaultConfigValue(DMLoggerConfigDTO configDTO)
        {
            if (configDTO.MaxFileSize == 0)
            {
                configDTO.MaxFileSize = _DefaultMaxFileSize;
            }

            if (configDTO.MaxFolderSize == 0)
            {
                configDTO.MaxFolderSize = _DefaultMaxFolderSize;
            }

            if (configDTO.CheckFrequency == 0)
            {
                configDTO.CheckFrequency = _DefaultCheckFrequency;
            }

            if (string.IsNullOrEmpty(_contentWatcherRef))
            {
                _contentWatcherRef = _DefaultContentWatcher;
            }
        }
    }
}
