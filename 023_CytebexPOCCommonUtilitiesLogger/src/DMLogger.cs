/*
 * Writes timestamped text entries to a log file under a LogFiles folder. It starts a new file when
 * a size limit is reached and renames files to an error name if any error was logged. Callers run
 * Initialize, which fixes the folder from the config and logger type, then Open, any number of
 * LogContent, LogError or LogVerbose calls, and Close. Entries logged before the first Open are
 * kept in a list and written when Open or Close flushes it. When an entry overflows the limit, it
 * is cut in two and the rest goes to a newly named file.
 */
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Cytebex.POC.Common.Utilities.Logger
{
    public class DMLogger : IDMLogger
    {
        #region Member Variables

        private const string _logFileExtension = ".txt";
        private const string _errorLogFileExtension = "_Error.txt";

        private StreamWriter _logWriter;
        private string _currentLogFileName;
        /// <summary>
        /// Characters written to the current file, counted as each entry's length plus one per
        /// line. The count restarts whenever a file opens.
        /// </summary>
        private int _totalBytesWritten;
        /// <summary>
        /// Number suffix for split files of the Log type; Open resets it.
        /// </summary>
        private int _extendedLogCount;
        /// <summary>
        /// Every LogError overload sets this flag and nothing in this class clears it, so it stays
        /// set for later Close calls.
        /// </summary>
        private bool _hasError;
        private DMLoggerType _loggerType;
        /// <summary>
        /// Holds entries logged while no writer exists yet.
        /// </summary>
        private List<string> _entryList = new List<string>();

        #endregion

        #region Accessors

        public string LogFileFolder
        {
            set;
            get;
        }

        public string LogFileName
        {
            set;
            get;
        }

        public DMLoggerConfigDTO ConfigDTO
        {
            private set;
            get;
        }

        #endregion

        #region Public Interface

        /// <summary>
        /// fileName is the base name without extension, e.g. "Run" becomes Run.txt. A type outside
        /// the three cases leaves LogFileFolder unchanged.
        /// </summary>
        public void Initialize(DMLoggerConfigDTO configDTO, string fileName, DMLoggerType type)
        {
            ConfigDTO = configDTO;
            _loggerType = type;
            LogFileName = fileName;

            // log and ws log need to append path before the bin

            string rootPath = string.Empty;
            string parentPath = Directory.GetParent(ConfigurationPath.Path).FullName;
            string dmpBasePath = AppDomain.CurrentDomain.BaseDirectory;
            // the base folder's own name, with or without the trailing separator (mono-service gives none)
            string tmpPath = new DirectoryInfo(dmpBasePath).Name;

            // Uses the same root rule as ContentWatcher, so its cleanup sees these folders.
            if (tmpPath.ToLower() == "bin")
            {
                rootPath = parentPath + "\\LogFiles";
            }
            else
            {
                rootPath = parentPath + "\\bin\\LogFiles";
            }

            switch (type)
            {
                case DMLoggerType.AppLog:
                    // Joined with no separator, as in ContentWatcher.
                    LogFileFolder = rootPath + configDTO.AppLogOutputDirectory;
                    break;

                case DMLoggerType.Log:
                    LogFileFolder = rootPath + configDTO.OutputDirectory;
                    break;

                case DMLoggerType.WSLog:
                    LogFileFolder = rootPath  + configDTO.WSLogOutputDirectory;
                    break;

                default:
                    break;
            }
        }

        public void LogContent(string content, DateTime? entryTime = null)
        {
            DateTime time = (entryTime == null) ? DateTime.Now : entryTime.Value;
            // Produces "[yyyy-MM-dd HH:mm:ss.ffff]: content", with milliseconds padded to four
            // digits.
            string logEntry = string.Format("[{0}]: {1}",
                                            _GetTimeStampString(time),
                                            content);
            _UpdateLog(logEntry);
        }

        public void LogContent(string content, string functionType, DateTime? entryTime = null)
        {
            DateTime time = (entryTime == null) ? DateTime.Now : entryTime.Value;
            string logEntry = string.Format("[{0}]: {1}  {2}",
                                            _GetTimeStampString(time),
                                            functionType,
                                            content);
            _UpdateLog(logEntry);
        }

        public void LogError(string content, DateTime? entryTime = null)
        {
            // The flag is set before logging, so it holds even when the entry is only buffered.
            _hasError = true;
            LogContent(content, entryTime);
        }

        public void LogError(string content, string functionType, DateTime? entryTime = null)
        {
            _hasError = true;
            LogContent(content, functionType, entryTime);
        }

        public void LogError(string errorCode, string errorMessage, string errorDetails, DateTime? entryTime = null)
        {
            _hasError = true;
            string log = string.Format("Error Code: {0}; Error Message: {1}; Error Details: {2}", errorCode, errorMessage, errorDetails);
            LogError(log, entryTime);
        }

        public void LogVerbose(string content, DateTime? entryTime = null)
        {
            // Reads ConfigDTO, so Initialize must have run before this call.
            if (ConfigDTO.Verbose)
            {
                LogContent(content, entryTime);
            }
        }

        public void LogVerbose(string content, string functionType, DateTime? entryTime = null)
        {
            if (ConfigDTO.Verbose)
            {
                LogContent(content, functionType, entryTime);
            }
        }

        /// <summary>
        /// Always restarts from the base name. Because the writer appends, a second Open continues
        /// the base file and then writes any buffered entries.
        /// </summary>
        public void Open()
        {
            _extendedLogCount = 0;
            _currentLogFileName = LogFileName;
            _OpenLogFile();
            _FlushEntryList();
        }

        public void Close(bool checkError = true)
        {
            // If Close is called without Open, it opens the file so that buffered entries are
            // still written.
            if (_logWriter == null)
            {
                Open();
            }
            _FlushEntryList();
            _CloseLogFile();

            if (checkError && _hasError)
            {
                if (string.IsNullOrEmpty(LogFileName))
                {
                    // With no base name, it tags files matching the short-name pattern ???.txt.
                    List<string> logFiles = Directory.GetFiles(LogFileFolder, "???.txt").Select(Path.GetFileName).ToList();
                    _TagErrorToLogFileName(logFiles);
                }
                else
                {
                    // Takes the base file and its split files, skipping names that already end in
                    // _Error.txt. For example, Run.txt and Run_1.txt become Run_Error.txt and
                    // Run_1_Error.txt.
                    List<string> logFiles = Directory.GetFiles(LogFileFolder, string.Format("{0}*.txt", LogFileName)).Select(Path.GetFileName).Where(f => !f.EndsWith(_errorLogFileExtension, StringComparison.OrdinalIgnoreCase)).ToList();
                    _TagErrorToLogFileName(logFiles);
                }
            }

        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Writes at once when a writer exists and otherwise buffers the entry.
        /// </summary>
        private void _UpdateLog(string entry)
        {
            if (_logWriter == null)
            {
                _entryList.Add(entry);
            }
            else
            {
                _WriteToLogFile(entry);
            }
        }

        private void _FlushEntryList()
        {
            if (_entryList.Count > 0 && _logWriter != null)
            {
                foreach (string item in _entryList)
                {
                    _WriteToLogFile(item);
                }
                _entryList.Clear();
            }
            
        }

        private void _OpenLogFile()
        {
            // With no folder, no writer is created and entries stay buffered.
            if (string.IsNullOrWhiteSpace(LogFileFolder))
            {
                return;
            }

            if (!Directory.Exists(LogFileFolder))
            {
                Directory.CreateDirectory(LogFileFolder);
            }

            string outFile = Path.Combine(LogFileFolder, _currentLogFileName + _logFileExtension);
            // Appends to an existing file, and AutoFlush sends each line to disk at once. The
            // counter covers only this session's writes, not content already in the file.
            _logWriter = new StreamWriter(outFile, true);
            _logWriter.AutoFlush = true;
            _totalBytesWritten = 0;
        }

        private void _CloseLogFile()
        {
            _logWriter.Close();
            _logWriter.Dispose();
        }

        private void _WriteToLogFile(string entry)
        {
            if (_logWriter == null || string.IsNullOrEmpty(entry))
            {
                return;
            }

            try
            {
                // MaxFileSize is in KB and is taken here as a character count: 1000 gives 1024000.
                int currentSizeInBytes = ConfigDTO.MaxFileSize * 1024;
                // For example, with a limit of 1024000, 1023990 already written and a 30-character
                // entry, 1024020 is not below the limit. The entry splits at index 10: 10
                // characters end this file and 20 go to the next.
                if (_totalBytesWritten + entry.Length < currentSizeInBytes)
                {
                    _logWriter.WriteLine(entry);
                    _totalBytesWritten += entry.Length + 1;
                }
                else
                {
                    int splitIndex = currentSizeInBytes - _totalBytesWritten;
                    string entry1 = entry.Substring(0, splitIndex);
                    _logWriter.WriteLine(entry1);
                    _CloseLogFile();

                    string entry2 = entry.Substring(splitIndex);
                    // For the Log type, splits from base name Run are named Run_1, Run_2 and so
                    // on.
                    if (_loggerType == DMLoggerType.Log)
                    {
                        _extendedLogCount++;
                        _currentLogFileName = string.Format("{0}_{1}",
                                                            LogFileName,
                                                            _extendedLogCount);
                    }
                    else
                    {
                        // Other types keep the name up to the first underscore and add a new
                        // timestamp. A name with no underscore is kept whole.
                        int newLogIndex = LogFileName.IndexOf('_');
                        string newLogPath = newLogIndex < 0 ? LogFileName : LogFileName.Substring(0, newLogIndex);
                        DateTime now = DateTime.Now;
                        string timeStamp = string.Format("{0:0000}{1:00}{2:00}_{3:00}{4:00}{5:00}",
                                                                   now.Year,
                                                                   now.Month,
                                                                   now.Day,
                                                                   now.Hour,
                                                                   now.Minute,
                                                                   now.Second);
                        _currentLogFileName = string.Format("{0}_{1}",
                                                            newLogPath,
                                                            timeStamp);
                    }
                    _OpenLogFile();
                    // Recursing means a remainder longer than a whole file splits again.
                    _WriteToLogFile(entry2);
                }
            }
            catch (IOException e)
            {
                var src = e.Source;
            }
        }

        /// <summary>
        /// Renames each listed file to its error name, replacing any existing file with that name.
        /// </summary>
        private void _TagErrorToLogFileName(List<string> logFiles)
        {
            foreach (string file in logFiles)
            {
                // Each name is assumed to end in .txt, whose four characters are removed.
                string name = file.Substring(0, file.Length - _logFileExtension.Length);
                string errorFile = name + _errorLogFileExtension;
                if (File.Exists(Path.Combine(LogFileFolder, errorFile)))
                { 
                    File.Delete(Path.Combine(LogFileFolder, errorFile)); 
                }
                File.Move(Path.Combine(LogFileFolder, file), Path.Combine(LogFileFolder, errorFile));
            }
        }

        /// <summary>
        /// With milliseconds, it pads them to four digits, e.g. 7 becomes 0007. Without them, it
        /// gives the compact yyyyMMdd_HHmmss form.
        /// </summary>
        private string _GetTimeStampString(DateTime dateTime, bool includeMilliSeconds = true)
        {
            if (includeMilliSeconds)
            {
                return string.Format("{0:0000}-{1:00}-{2:00} {3:00}:{4:00}:{5:00}.{6:0000}",
                                                        dateTime.Year,
                                                        dateTime.Month,
                                                        dateTime.Day,
                                                        dateTime.Hour,
                                                        dateTime.Minute,
                                                        dateTime.Second,
                                                        dateTime.Millisecond);
            }
            else
            {
                return string.Format("{0:0000}{1:00}{2:00}_{3:00}{4:00}{5:00}",
                                                        dateTime.Year,
                                                        dateTime.Month,
                                                        dateTime.Day,
                                                        dateTime.Hour,
                                                        dateTime.Minute,
                                                        dateTime.Second);
            }
        }

        #endregion

    }
}
