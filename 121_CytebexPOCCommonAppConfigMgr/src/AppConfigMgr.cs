/*
 * Reads application settings from the appSettings section of the app config file through one
 * shared instance, matching keys without regard to case and returning an empty string for absent
 * keys. LogFileConfigPath pairs the raw path setting with the IsAbsoluteLogFileConfigPath flag and
 * prefixes ConfigurationPath.Path unless that flag parses as true.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Linq;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.AppConfigMgr
{
    public class AppConfigMgr
    {
        /// <summary>
        /// the one and only instance of this class
        /// </summary>
        private static readonly AppConfigMgr _instance = new AppConfigMgr();

        /// <summary>
        /// get the only instance of AppConfigMgr
        /// </summary>
        public static AppConfigMgr Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// constructor
        /// </summary>
        private AppConfigMgr()
        {
 
        }

        //app code
        public string AppCode
        {
            get
            {
                return GetAppValueFromConfigFile("AppCode");
            }
        }

        public bool IsAbsoluteLogFileConfigPath
        {
            get
            {
                bool result; 
                // A missing, empty or non-boolean value such as "yes" fails TryParse, so the log
                // config path is then treated as relative.
                if (!bool.TryParse(GetAppValueFromConfigFile("IsAbsoluteLogFileConfigPath"), out result))
                    return false;

                return result;
            }
        }

        public string LogFileConfigPath
        {
            get
            {
                var path = GetAppValueFromConfigFile("LogFileConfigPath");

                if (IsAbsoluteLogFileConfigPath)
                    return path;
                else
                {
                    // For example, a path of "logging.config" and a ConfigurationPath.Path of
                    // "C:\app" give "C:\app\logging.config".
                    return $"{ConfigurationPath.Path}\\{path}";
                }
            }
        }

        #region private methods

        /// <summary>
        /// get string app config value.
        /// </summary>
        private string GetAppValueFromConfigFile(string key)
        {
            NameValueCollection appVariableAccessor = ConfigurationManager.AppSettings;
            // Both sides are upper-cased, so "appcode" matches "AppCode". When several keys match,
            // the first in key order wins.
            var results = (from x in appVariableAccessor.Keys.Cast<string>()
                           where x.ToUpper().Equals(key.ToUpper())
                           select appVariableAccessor[x])
                           ;
            // A missing key or a null value gives an empty string, so callers never receive null.
            return results.FirstOrDefault() == null ? string.Empty : results.FirstOrDefault();
        }

        #endregion
    }
}
