/*
 * Provides two process-wide singletons: a file ID fixed at first access, and a LoggerHelper that
 * wraps one FileLogger from LogManager. Both use double-checked locking on a volatile field, so
 * concurrent first calls still create a single instance. The static Log methods forward to that
 * logger with the machine name and do nothing when LogManager returned no logger.
 */
using System;
using System.IO;

namespace Cytebex.POC.Common.Utilities.Logger
{
    public sealed class UniqueFileID
    {
        private static volatile UniqueFileID instance;
        private string fileID = String.Empty;
        private UniqueFileID() { }
        public string FileID
        {
            get
            {
                return fileID;
            }
        }

        private static object syncRoot = new Object();

        public static UniqueFileID Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new UniqueFileID();
                            // The time of first access in TIME_FORMAT is kept for the whole
                            // process, so every FileLogger uses the same ID.
                            instance.fileID = DateTime.Now.ToString(FileLogger.TIME_FORMAT);
                        }
                    }
                }

                return instance;
            }

        }
    }

    public class LoggerHelper
    {
        private ILogger _theLogger;

        private const bool WriteThreadId = false;
        private const bool WriteTimestamp = true;

        private static volatile LoggerHelper _instance;
        private static object _syncLock = new Object();

        public ILogger Logger
        {
            get
            {
                return _theLogger;
            }

        }


        private LoggerHelper()
        {
            // The application's configuration file name is passed as the first argument to
            // LogManager.GetLogger.
            string filename = Path.GetFileName(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
            _theLogger = LogManager.GetLogger<FileLogger>(filename, "Assembly Log", WriteThreadId, WriteTimestamp);
        }

        public static LoggerHelper Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_syncLock)
                    {
                        if (_instance == null)
                        {
                            _instance = new LoggerHelper();
                        }
                    }
                }

                return _instance;
            }

        }

        public static void Log(string message, Utils.LogLevel level)
        {
            if (Instance.Logger == null)
            {
                return;
            }

            Instance.Logger.Log(message, level, "Assembly Log", Environment.MachineName);
        }

        public static void Log(string message, Utils.LogLevel level, string source)
        {
            if (Instance.Logger == null)
            {
                return;
            }

            // A null or empty source falls back to "Assembly Log", the same class-name value the
            // other overload passes.
            string sourceString = string.IsNullOrEmpty(source) ? "Assembly Log" : source;
            Instance.Logger.Log(message, level, sourceString, Environment.MachineName);
        }

        public static void ReleaseLogger()
        {
        }
    }

}
