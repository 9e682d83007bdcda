using System;
using Utils = Cytebex.POC.Common.Utilities.Logger.Utils;

namespace Cytebex.POC.Common.Utilities.Logger
{
    /// <summary>
    /// This is an interface to use logger functionality in a data mart application. 
    /// </summary>
    public interface ILogger : IDisposable
    {
        /// Gets or sets the prefix name of the log file name
        string PrefixName { get; set; }

        /// Gets or sets the path name to the output log file
        string OutputDirectory { get; set; }

        /// Gets or sets the file extension of the log file name
        string FileExtension { get; set; }

        /// Gets or sets the output file header information 
        string Header { get; set; }

        /// Gets or sets the flag to denote whether to write the thread id or not
        bool WriteThreadId { get; set; }

        /// Gets or sets the flag to denote whether to write the time or not
        bool WriteTimeStamp { get; set; }

        /// Gets or sets the type of message to be displayed
        int Verbosity { get; set; }

        /// Gets or sets the maximum number of files allowed before checking expiratin time
        int MaxNumFiles { get; set; }

        /// Gets or sets the maximum log file size in zise units in bytes
        long MaxFileSize { get; set; }

        /// Gets or sets the size of file that triggers checking the file size
        long FreqCheckFileSize { get; set; }

        /// Gets or sets the file expiration time, in days. After this time elapsed, it is recommended to delete them
        double MaxExpirationTime { get; set; }

        /// <summary>
        /// Addes a single log record to a log file
        /// </summary>
        /// <param name="logMessage">The log message.</param>
        /// <param name="logLevel">The log level (e.g., information, warning, error, or debug)</param>
        /// <param name="className">The class name and method for which the information is written to a log</param>
        /// <param name="computerName">The computer name</param>
        /// <param name="category">Specifies the category of log information to write in a log file. Use this parameter to categorize the records that appear in a log file.</param>
        void Log(string logMessage, Utils.LogLevel logLevel, string className, string computerName, string category = null);

        /// Called to initialize a logger later after declaration
        void Initialize();
    }
}
