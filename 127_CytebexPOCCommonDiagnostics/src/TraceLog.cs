/*
 * Writes categorized trace messages to a file logger and, optionally, to an audit trail record in
 * the database, and raises DataLogged with the same category and text for info, error and warning
 * messages. One of the initialize methods must run first to create the logger. Init and Initialize
 * also choose the verbosity, forcing INFO when the logger itself is at DEBUG, and set whether
 * database saving is on. Initialize picks a log directory from the config file name for three
 * known files and otherwise leaves the location to the logger. Info messages can be suppressed per
 * category through a block list, but errors, warnings and exceptions are never filtered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using Cytebex.POC.Framework;
using Cytebex.POC.Common.Utilities.Logger;
using static Cytebex.POC.Common.Utilities.Logger.Utils;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.Common.Diagnostics
{
    public class FileTraceLog : ITraceLog
    {
        /// <summary>
        /// When true, log calls also write an audit trail row through _SaveToDB.
        /// </summary>
        protected bool _saveToDB;
        /// <summary>
        /// Set by the initialize methods; every logging method calls it without a null check, so
        /// logging before initialization throws.
        /// </summary>
        protected ILogger _Logger;
        /// <summary>
        /// Categories whose info messages are dropped; null means that nothing is blocked.
        /// </summary>
        private List<String> _categoryBlockInfo;
        /// <summary>
        /// Read only by the DataSet overload of LogInfo, which logs only when this is INFO.
        /// </summary>
        private VerbosityLevel _verbosity;

        public List<String> CategoryBlockInfo
        {
            get { return _categoryBlockInfo; }
            set { _categoryBlockInfo = value; }
        }

        public VerbosityLevel Verbosity
        {
            get
            {
                return _verbosity;
            }
            set
            {
                _verbosity = value;
            }
        }

        public bool SaveToDB
        {
            get
            {
                return _saveToDB;
            }
            set
            {
                _saveToDB = value;
            }
        }
        /// <summary>
        /// Raised before the file write; LogException does not raise it.
        /// </summary>
        public event Action<String, String> DataLogged;

        /// <summary>
        /// Builds the logger from a directory, a prefix and an extension with an empty header; the
        /// database flag and the DEBUG check are left untouched.
        /// </summary>
        public virtual void Initialize(string outputDir, string prefixFileName, string fileExt, VerbosityLevel verbosity = VerbosityLevel.INFO)
        {
            string headerInfo = "";
            _Logger = LogManager.GetLogger<FileLogger>(outputDir, prefixFileName, fileExt, headerInfo);
            Verbosity = verbosity;
        }

        /// <summary>
        /// Passes configFile to the logger as given, unlike Initialize, which prefixes it with the
        /// configuration path.
        /// </summary>
        public virtual void Init(string configFile, VerbosityLevel verbosity = VerbosityLevel.INFO, bool saveToDB = false)
        {
            string headerInfo = "Time, Thread Id, Category, Level, Message"; 
            _Logger = LogManager.GetLogger<FileLogger>(configFile, headerInfo);
            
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

        public virtual void Initialize(string configFile, VerbosityLevel verbosity = VerbosityLevel.INFO, bool saveToDB = false)
        {
            string configFilePath = ConfigurationPath.Path + "/" + configFile; 
            string headerInfo = "Time, Thread Id, Category, Level, Message";
            #region if condition to test and set real log directory and file name                     
            if (configFile == "DMWebApp.Log.config")
            {
                string logFilePath = ConfigurationPath.Path + "/LogFiles";
                // added to remove bin and store console logs in folder other than bin
                int stringpositionstart = ConfigurationPath.Path.LastIndexOf('\\');
                // Example: configuration path C:\Site\bin gives C:\Site/LogFiles; with no
                // backslash the path stays as the configuration path followed by /LogFiles.
                if (stringpositionstart != -1)
                {
                    string currentPath = ConfigurationPath.Path.Remove(stringpositionstart);
                    logFilePath = currentPath + "/LogFiles";
                }
                _Logger = LogManager.GetLogger<FileLogger>(configFilePath, logFilePath, headerInfo, true, true);//Console Logging                  
            }

            else if (configFile == "DMBatchReports.Log.config")
            {
                string basePath = string.Empty,
                       logFilePath = string.Empty;
                               
                string currentDirectoryForJob = AppDomain.CurrentDomain.BaseDirectory;
                string directorySplit = System.IO.Directory.GetParent(currentDirectoryForJob).Name;                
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
            else if (configFile == "DMDataTrimAppLog.config")
            {
                string basePath = string.Empty,
                       logFilePath = string.Empty;

                string currentDirectoryForJob = AppDomain.CurrentDomain.BaseDirectory;
                string directorySplit = System.IO.Directory.GetParent(currentDirectoryForJob).Name;
                // Same bin test as the batch-report branch, but the logs go to DMDataTrimming.
                if (directorySplit == "bin")
                {
                    basePath = System.IO.Directory.GetParent(ConfigurationPath.Path).FullName;
                    logFilePath = basePath + "\\LogFiles\\DMDataTrimming";
                }
                else
                {
                    basePath = System.IO.Directory.GetParent(ConfigurationPath.Path).FullName;
                    logFilePath = basePath + "\\bin\\LogFiles\\DMDataTrimming";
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

        /// <summary>
        /// Has no effect; the logger obtained at initialization stays in place.
        /// </summary>
        public void Uninitialize()
        {
        }


        public void LogInfo(string category, string info)
        {
            // A blocked category skips the event, the file write and the database save alike.
            if (!_IsBlocked(category))
            {
                _OnDataLogged(category, info);
                _Logger.Log(info, LogLevel.INFO, null, null, category);
                _SaveToDB(category, info, LogLevel.INFO);
            }
        }

        private bool _IsBlocked(string category)
        {
            bool retVal = false;

            // Null or empty categories are never blocked, even when the list holds an empty
            // string.
            if (!String.IsNullOrEmpty(category) && _categoryBlockInfo != null)
            {
                retVal = _categoryBlockInfo.Contains(category);
            }

            return retVal;
        }


        public void LogError(string category, string error)
        {
            _OnDataLogged(category, error);
            _Logger.Log(error, LogLevel.ERROR, null, null, category);
            _SaveToDB(category, error, LogLevel.ERROR);
        }

        public void LogWarning(string category, string warning)
        {
            _OnDataLogged(category, warning);
            _Logger.Log(warning, LogLevel.WARNING, null, null, category);
            _SaveToDB(category, "", LogLevel.WARNING);
        }

        /// <summary>
        /// The file gets the full exception text, stack trace included, while the database gets
        /// only ex.Message; a null ex throws.
        /// </summary>
        public void LogException(string category, Exception ex)
        {
            _Logger.Log(ex.ToString(), LogLevel.ERROR, null, null, category);
            _SaveToDB(category, ex.Message, LogLevel.ERROR);
        }

        protected void _SaveToDB(string category, string info, LogLevel level)
        {
            if (_saveToDB)
            {
                // Each save creates a new accessor and an audit record marked NEW, with
                // FunctionType Connectivity and an empty user ID.
                DataAccessor dataAccessor = new DataAccessor();
                AuditTrailDO auditTrailDO = new AuditTrailDO();
                auditTrailDO.FunctionType = "Connectivity";
                auditTrailDO.EventName = category;
                // Detail is cut to its first 999 characters; for example, a 1,500-character
                // message keeps characters 0 to 998.
                if (info.Count() > 999)
                    info = info.Substring(0, 999);                    
                auditTrailDO.Detail = info;
                auditTrailDO.SetState(DOState.NEW);
                auditTrailDO.UserID = "";
                dataAccessor.SaveChanges(auditTrailDO);
            }
        }

        private void _OnDataLogged(string category, String text)
        {
            // Nothing is raised when no handler is attached.
            if (DataLogged != null)
            {
                DataLogged(category, text);
            }
        }
        public void LogInfo(string category, DataSet dataSet)
        {
            // Logged only when verbosity is exactly INFO, and never saved to the database.
            if (_verbosity == VerbosityLevel.INFO && !_IsBlocked(category))
            {
                _OnDataLogged(category, dataSet.GetXml());

                _Logger.Log(dataSet.GetXml(), LogLevel.INFO, null, null, category);
            }
        }
    }
}
