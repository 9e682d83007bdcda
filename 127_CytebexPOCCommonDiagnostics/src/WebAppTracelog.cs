/*
 * Specializes the file trace log so that the web app config file sends logs to a LogFiles folder
 * beside the configuration directory, cut at its last backslash. Any other config file leaves the
 * location to the logger. Verbosity and database saving are then set as in the base Initialize.
 */
using System;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.Utilities.Logger;
using static Cytebex.POC.Common.Utilities.Logger.Utils;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.Common.Diagnostics
{
    public class WebAppTracelog : FileTraceLog
    {
        public override void Initialize(string configFile, VerbosityLevel verbosity = VerbosityLevel.INFO, bool saveToDB = false)
        {
            string configFilePath = ConfigurationPath.Path + "/" + configFile; 
            string headerInfo = "Time, Thread Id, Category, Level, Message";
            #region if condition to test and set real log directory and file name                     
            if (configFile == "DMWebApp.Log.config")
            {
                string logFilePath = ConfigurationPath.Path + "/LogFiles";
                // added to remove bin and store console logs in folder other than bin
                int stringpositionstart = ConfigurationPath.Path.LastIndexOf('\\');
                // Example: configuration path C:\Site\bin gives C:\Site/LogFiles; without a
                // backslash, LogFiles goes under the configuration path itself.
                if (stringpositionstart != -1)
                {
                    string currentPath = ConfigurationPath.Path.Remove(stringpositionstart);
                    logFilePath = currentPath + "/LogFiles";
                }
                _Logger = LogManager.GetLogger<FileLogger>(configFilePath, logFilePath, headerInfo, true, true);//Console Logging                  
            }
            else
            {
                _Logger = LogManager.GetLogger<FileLogger>(configFilePath, headerInfo, true, true);  
            }
            #endregion
            // A logger already at DEBUG overrides the requested verbosity with INFO.
            if (_Logger != null && _Logger.Verbosity == (int)LogLevel.DEBUG)
            {
                Verbosity = VerbosityLevel.INFO;
            }
            else
            {
                Verbosity = verbosity;
            }
            _saveToDB = saveToDB;
        }

    }
}
