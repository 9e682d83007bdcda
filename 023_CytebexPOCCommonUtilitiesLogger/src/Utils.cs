using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Cytebex.POC.Common.FileSystemManager;
using Cytebex.POC.Common.Utilities.ProfileMgr;

namespace Cytebex.POC.Common.Utilities.Logger
{
    /// <summary>
    /// This class encapsulates enums and static helper methods that are both available to DMLoggerComponent Library client 
    /// and internal to the DMLoggerComponent class library.
    /// </summary>
    public class Utils
    {
        private static string _outputDir = null;
        private static string _prefixFileName = null;
        private static string _fileNameExt = null;
        private static int _verbosity = 0;

        private static string _callingAssemblyName = null;

        // defaults, if the config file is not supplied or entries in the config are not valid
        private const string CONFIG_FILE = "Cytebex.POC.Common.Utilities.Logger.dll.config";
        // Application Setting Section
        private const string CONFIG_APP_SETTINGS_SECTION_GRP = "applicationSettings";
        private const string CONFIG_LOGGER_SETTINGS_SECTION = "LoggerUtil.Settings";
        private const string CONFIG_OUTPUT_DIRECTORY = "Output Directory";
        private const string CONFIG_OUTPUT_FILE_NAME = "Output File Name";
        private const string CONFIG_OUTPUT_FILE_EXT = "Output File Extension";
        private const string CONFIG_MAX_NUM_FILES = "Max Number Files";
        private const string CONFIG_MAX_FILE_SIZE = "Max File Size";
        private const string CONFIG_FREQ_CHECK_FILE_SIZE = "Frequency Check File Size";
        private const string CONFIG_FILE_EXPIRATION_TIME = "File Expiration Time";
        private const string CONFIG_FILE_VERBOSITY = "Verbosity";
        /// <summary>
        /// Relative to the process working directory; the calling assembly name is appended to form
        /// the default log folder.
        /// </summary>
        private const string LOGFILE_DIRECTORY = @"..\LogFiles\";

        ///  Logging verbosity enum: fatal, warning, info, debug and none
        public enum LogLevel
        {
            FATAL = 0,
            WARNING = 1,
            INFO = 2,
            DEBUG = 3,
            NONE = 4,
            ERROR = 5,
            Error = ERROR,
            Critical = FATAL
        };

        // Store the max number of files before checking file expiration
        private static int _maxNumFiles = 0;
        // maximum log file size in zise units in bytes
        private static long _maxFileSize = 0;

        /// <summary>
        /// Size threshold that triggers a check of the file size; read from config like the other
        /// limits.
        /// </summary>
        private static long _freqCheckFileSize;

        /// <summary>
        /// Retention in days, used by CheckFilesExpirationTime to delete files older than this.
        /// </summary>
        private static double _maxExpirationTime;


        /// Gets the path name to the output log file
        public static string OutputDirectory
        {
            get { return _outputDir; }
        }

        /// Gets the prefix name of the log file name
        public static string PrefixFileName
        {
            get { return _prefixFileName; }
        }

        /// Gets the file extension of the log file name
        public static string FileNameExtension
        {
            get { return _fileNameExt; }
        }

        /// Gets or sets the maximum log file size in zise units in bytes
        public static long MaxFileSize
        {
            get { return _maxFileSize; }
            set
            {
                _maxFileSize = value;
            }
        }

        /// Gets or sets the size of file that triggers checking the file size
        public static long FreqCheckFileSize
        {
            get
            {
                return _freqCheckFileSize;
            }
            set
            {
                _freqCheckFileSize = value;
            }
        }

        /// Gets or sets the maximum number of filesallowed before checking expiratin time
        public static int MaxNumFiles
        {
            get
            {
                return _maxNumFiles;
            }
            set { _maxNumFiles = value; }
        }


        /// Gets or sets the file expiration time
        public static double MaxExpirationTime
        {
            get
            {
                return _maxExpirationTime;
            }
            set
            {
                _maxExpirationTime = value;
            }
        }

        /// Gets the type of message to be displayed
        public static int Verbosity
        {
            get { return _verbosity; }
        }

        // avoid instantiation of this class
        private Utils()
        {
        }

        /// <summary>
        /// Parses the config file and sets all the config information (logging parameters like output directory, 
        /// type of logging etc ...) as global information. This global information is used by all loggers.
        /// </summary>
        /// <param name="configFile">Client's config file</param>
        public static void GetConfigData(string configFile)
        {
            // Any missing or non-numeric entry makes the Convert calls below throw, and the
            // exception reaches the caller of GetLogger.
            Profile profile = new Config(configFile);
            profile.GroupName = CONFIG_APP_SETTINGS_SECTION_GRP;

            string outputDir = null;

            // Get the calling basemodel
            _callingAssemblyName = null;
            // Walks the stack for the first frame outside this library, so the default folder is
            // named after the client assembly. The Split keeps only the simple name, e.g. "App,
            // Version=..." gives "App".
            string callingAssembly = GetCallingAssemblyName("Cytebex.POC.Common.Utilities.Logger");

            var assemblyNameArray = callingAssembly.Split(',');
            _callingAssemblyName = assemblyNameArray[0];

            // Prepare the default output directory using the calling basemodel name
            string defaultLogDir = string.Format("{0}{1}", LOGFILE_DIRECTORY, _callingAssemblyName);

            // Check whether the output directory in the config is same as default or not.
            outputDir = profile.GetValue(CONFIG_LOGGER_SETTINGS_SECTION, CONFIG_OUTPUT_DIRECTORY, defaultLogDir).ToString();

            // If outputdir not equal to defaultoutputdir, then ignore the default output dir.
            if (outputDir != defaultLogDir)
            {
                _outputDir = _ConfigOutputDirectory(outputDir);

                // if output directory is not found, then the logging is not started at all. 
                if (_outputDir == string.Empty)
                {
                    // Returning here leaves the prefix, extension, limits and verbosity from the
                    // previous call unchanged.
                    return;
                }

            }
            else
            {
                _outputDir = outputDir;
            }

            _prefixFileName = profile.GetValue(CONFIG_LOGGER_SETTINGS_SECTION, CONFIG_OUTPUT_FILE_NAME).ToString();
            _fileNameExt = profile.GetValue(CONFIG_LOGGER_SETTINGS_SECTION, CONFIG_OUTPUT_FILE_EXT).ToString();
            _maxNumFiles = Convert.ToInt32(profile.GetValue(CONFIG_LOGGER_SETTINGS_SECTION, CONFIG_MAX_NUM_FILES));
            _maxFileSize = Convert.ToInt64(profile.GetValue(CONFIG_LOGGER_SETTINGS_SECTION, CONFIG_MAX_FILE_SIZE));
            _maxExpirationTime = Convert.ToDouble(profile.GetValue(CONFIG_LOGGER_SETTINGS_SECTION, CONFIG_FILE_EXPIRATION_TIME));
            _freqCheckFileSize = Convert.ToInt64(profile.GetValue(CONFIG_LOGGER_SETTINGS_SECTION, CONFIG_FREQ_CHECK_FILE_SIZE));
            _verbosity = Convert.ToInt32(profile.GetValue(CONFIG_LOGGER_SETTINGS_SECTION, CONFIG_FILE_VERBOSITY));
        }

        /// <summary>
        /// Converts the configurations's output directory to correct value.
        /// </summary>
        /// <param name="outputDir">Config's output directory which needs to be converted.</param>
        /// <returns>Converted OutputDirectory</returns>
        private static string _ConfigOutputDirectory(string outputDir)
        {
            // An empty result tells GetConfigData the directory form was not recognised.
            string dir = string.Empty;

            // The legacy "Bin\LogFiles\" form is mapped onto the "..\LogFiles\" default root.
            if (outputDir.StartsWith(@"Bin\LogFiles\"))
            {
                dir = outputDir.Replace(@"Bin\LogFiles\", LOGFILE_DIRECTORY);
            }
            else if (outputDir.StartsWith(@"..\"))
            {
                dir = outputDir;
            }
            else if (outputDir[1] == ':')
            {
                dir = outputDir;
            }
            else if (outputDir.StartsWith(@"\"))
            {
                dir = outputDir;
            }
            else if (outputDir.Contains("%"))
            {
                dir = FileSystemManager.FileSystemManager.GetEnvironmentVariablePath(outputDir, true);
            }
            
            return dir;
        }

        /// <summary>
        /// Loads only the count, size, expiry and check-size limits; the directory, prefix,
        /// extension and verbosity are left untouched.
        /// </summary>
        public static void GetDefaultConfigData()
        {
            try
            {
                Profile profile = new Config(CONFIG_FILE);
                profile.GroupName = CONFIG_APP_SETTINGS_SECTION_GRP;

                _maxNumFiles = Convert.ToInt32(profile.GetValue(CONFIG_LOGGER_SETTINGS_SECTION, CONFIG_MAX_NUM_FILES));

                _maxFileSize = Convert.ToInt64(profile.GetValue(CONFIG_LOGGER_SETTINGS_SECTION, CONFIG_MAX_FILE_SIZE));
                _maxExpirationTime = Convert.ToDouble(profile.GetValue(CONFIG_LOGGER_SETTINGS_SECTION, CONFIG_FILE_EXPIRATION_TIME));
                _freqCheckFileSize = Convert.ToInt64(profile.GetValue(CONFIG_LOGGER_SETTINGS_SECTION, CONFIG_FREQ_CHECK_FILE_SIZE));
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception: " + ex.Message);
            }
        }

        ///<summary>
        /// Checks if the number of log files exceeds the maximum number of files specified in configuration.
        ///</summary>
        ///<param name="outputDirectory">The output directory</param>
        ///<param name="maxNumFiles">The maximum number of files to compare with</param>
        ///<param name="prefixName">The prefix file name</param>
        ///<returns>Boolean value indicating whether the number of files in the output directory is greater than a maximum number</returns>
        public static bool CheckNumberOfOutputFiles(string outputDirectory, int maxNumFiles, string prefixName)
        {
            bool returncode = false;
            try
            {
                var outputDir = new DirectoryInfo(outputDirectory);
                // The pattern prefix + "*" counts only this logger's files, but it also counts
                // other files whose names start with the same prefix.
                int numFiles = outputDir.GetFiles(prefixName + "*").Count();

                // Strictly greater: with maxNumFiles 10, exactly 10 files returns false and 11
                // returns true. Any error also returns false.
                if (numFiles > maxNumFiles)
                {
                    returncode = true;
                }
                else
                {
                    returncode = false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception: " + ex.Message);
            }

            return returncode;
        }

        ///<summary>
        /// Checks the files in a directory for expiration time based on the "Date Last Modified" property and
        ///  deletes the files that are expired
        ///</summary>
        ///<param name="outputDirectory">The directory to check</param>
        ///<param name="maxExpirationTime">The maximum time allowed in days</param>
        ///<param name="prefixName">The prefix file name</param>
        public static void CheckFilesExpirationTime(string outputDirectory, double maxExpirationTime, string prefixName)
        {
            try
            {
                var outputDir = new DirectoryInfo(outputDirectory);
                // Only files whose names start with this logger's prefix are checked.
                foreach (FileInfo file in outputDir.GetFiles(prefixName + "*"))
                {
                    DateTime currentDateTime = DateTime.Now;
                    DateTime fileExpirationDateTime = file.LastWriteTime.AddDays(maxExpirationTime);

                    // With maxExpirationTime 7, a file last written 8 days ago is past its expiry
                    // and is deleted; fractional days are allowed.
                    if (DateTime.Compare(fileExpirationDateTime, currentDateTime) < 0)
                    {
                        // Any failure to delete ends the whole scan, because the catch is outside
                        // the loop.
                        File.Delete(outputDirectory + @"\" + file);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception: " + ex.Message);
            }
        }

        /// <summary>
        /// Gets the basemodel name
        /// </summary>
        /// <param name="ignoreAssemblyName">Basemodel name to ignore</param>
        /// <returns>Calling basemodel name</returns>
        public static string GetCallingAssemblyName(string ignoreAssemblyName)
        {
            StackTrace stackTrace = new StackTrace();
            string callingAssemblyName = null; 

            StackFrame[] stackFrames = stackTrace.GetFrames();
            // The first frame belonging to an assembly whose name does not start with
            // ignoreAssemblyName wins; null is returned if every frame matches.
            foreach (StackFrame stackFrame in stackFrames)
            {
                var methodBase = stackFrame.GetMethod();
                // ReflectedType can be null for global or dynamic methods, which throws here.
                var refAssemblyName = methodBase.ReflectedType.Assembly.ToString();
                if (!refAssemblyName.StartsWith(ignoreAssemblyName, StringComparison.Ordinal))
                {
                    callingAssemblyName = refAssemblyName;
                    break;
                }
            }

            return callingAssemblyName;
        }
    }
}
