/*
 * Holds the settings that file-based loggers share and leaves opening, writing and releasing the
 * output to subclasses. Callers fill the properties before calling Initialize, because FileLogger
 * reads them there and in Log. The class stores each value as given and checks none of them.
 */
using System;

namespace Cytebex.POC.Common.Utilities.Logger
{
    /// <summary>
    /// Implements both ILogger and IDisposable, so a concrete logger can be used through the
    /// interface and released with Dispose.
    /// </summary>
    public abstract class BaseLogger : ILogger, IDisposable
    {
        private string _prefixName;
        private string _outputDirectory;
        private string _fileExtension;
        private string _header;
        private bool _writeThreadId;
        private bool _writeTimeStamp;
        private int _maxNumFiles;
        private long _maxFileSize;
        private long _freqCheckFileSize;
        private double _maxExpirationTime;
        private int _verbosity;

        public string PrefixName
        {
            get
            {
                return _prefixName;
            }
            set
            {
                _prefixName = value;
            }
        }

        public string OutputDirectory
        {
            get
            {
                return _outputDirectory;
            }

            set
            {
                _outputDirectory = value;
            }
        }

        public string FileExtension
        {
            get
            {
                return _fileExtension;
            }

            set
            {
                _fileExtension = value;
            }
        }

        public string Header
        {
            get
            {
                return _header;
            }

            set
            {
                _header = value;
            }
        }

        /// <summary>
        /// FileLogger passes this to Utils.CheckNumberOfOutputFiles and deletes the oldest matching
        /// file until that call returns false.
        /// </summary>
        public int MaxNumFiles
        {
            get
            {
                return _maxNumFiles;
            }

            set
            {
                _maxNumFiles = value;
            }
        }

        /// <summary>
        /// FileLogger compares this with the open stream's length plus the character count of the
        /// pending line.
        /// </summary>
        public long MaxFileSize
        {
            get
            {
                return _maxFileSize;
            }

            set
            {
                _maxFileSize = value;
            }
        }

        /// <summary>
        /// Counts Log calls, not bytes: FileLogger checks the file size when its call counter
        /// equals this value.
        /// </summary>
        public long FreqCheckFileSize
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

        /// <summary>
        /// Passed unchanged to Utils.CheckFilesExpirationTime during FileLogger.Initialize, and
        /// that method decides its unit.
        /// </summary>
        public double MaxExpirationTime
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

        public bool WriteThreadId
        {
            get
            {
                return _writeThreadId;
            }

            set
            {
                _writeThreadId = value;
            }
        }

        public bool WriteTimeStamp
        {
            get
            {
                return _writeTimeStamp;
            }

            set
            {
                _writeTimeStamp = value;
            }
        }

        public int Verbosity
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



        /// <summary>
        /// Must open the output before Log is called. FileLogger also calls it again after it rolls
        /// over to a new file.
        /// </summary>
        public abstract void Initialize();

        public abstract void Dispose();

        /// <summary>
        /// FileLogger writes category, className and computerName only when they are non-null.
        /// </summary>
        public abstract void Log(string logMessage, Utils.LogLevel logLevel, string className,
                                    string computerName, string category = null);
    }
}
