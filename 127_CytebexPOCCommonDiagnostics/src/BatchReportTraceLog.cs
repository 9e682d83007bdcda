/*
 * Specializes the file trace log so that initializing with the batch-report config file writes
 * logs to a DMBatchReports folder under LogFiles, resolved from the configuration directory. Any
 * other config file leaves the log location to the logger. After the logger is obtained, verbosity
 * and the database flag are set the same way as in the base Initialize.
 */
using System;

using Cytebex.POC.Framework;
using Cytebex.POC.Common.Utilities.Logger;
using static Cytebex.POC.Common.Utilities.Logger.Utils;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.Common.Diagnostics
{
    public class BatchReportTraceLog : FileTraceLog
    {
        public override void Initialize(string configFile, VerbosityLevel verbosity = VerbosityLevel.INFO, bool saveToDB = false)
        {
            string configFilePath = ConfigurationPath.Path + "/" + configFile;
            string headerInfo = "Time, Thread Id, Category, Level, Message";
            #region if condition to test and set real log directory and file name                     
            if (configFile == "DMBatchReports.Log.config")
            {
                string basePath = string.Empty,
                       logFilePath = string.Empty;

                string currentDirectoryForJob = AppDomain.CurrentDomain.BaseDirectory;
                string directorySplit = System.IO.Directory.GetParent(currentDirectoryForJob).Name;
                // When the base directory ends in a separator, GetParent returns that directory
                // itself, so this tests whether the process runs from a folder named bin. Example:
                // with configuration path C:\App\Config, basePath is C:\App, giving
                // C:\App\LogFiles\DMBatchReports here or C:\App\bin\LogFiles\DMBatchReports
                // otherwise.
                if (directorySplit == "bin")
                {
                    basePath = System.IO.Directory.GetParent(ConfigurationPath.Path).FullName;
                    logFilePath = basePath + "\\LogFiles\\DMBatchReports";
                }
                else
                {
                    basePath = System.IO.Directory.GetParent(ConfigurationPath.Path).FullName;
                    logFilePath = basePath + "\\bin\\LogFiles\\DMBatchReports";
                }
                _Logger = LogManager.GetLogger<FileLogger>(configFilePath, logFilePath, headerInfo, true, true);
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
