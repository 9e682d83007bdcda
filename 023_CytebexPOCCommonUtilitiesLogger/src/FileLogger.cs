/*
 * Writes formatted log lines to a timestamped file and rolls over when the file passes a size
 * limit. Initialize creates the folder if needed and opens a file named from OutputDirectory,
 * PrefixName, the process-wide UniqueFileID and FileExtension. It then writes the Header and trims
 * old files by count and age. Log builds one comma-separated line under a static lock and checks
 * the size every FreqCheckFileSize calls. Past the limit it calls Dispose, which closes the file
 * and copies it under a name that adds the close time, and then Initialize.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.Common.Utilities.Logger
{
    public class FileLogger : BaseLogger
    {
        internal static string TIME_FORMAT = "yyyyMMddHHmmss";
        /// <summary>
        /// The pattern comes from DateUtilities with ":ss" appended.
        /// </summary>
        private static string TIME_STAMP_FORMAT = DateUtilities.CurrentDateTimePattern.CSDateTimePattern+ ":ss";

        /// <summary>
        /// Static, so every FileLogger instance writes through one lock.
        /// </summary>
        private static object _lock = new object();
        private static object _disposeLock = new object();
        private StreamWriter _logFile;
        private string _fileName;
        /// <summary>
        /// Holds the UniqueFileID value once Initialize has run.
        /// </summary>
        private string _fileCreationTime;
        /// <summary>
        /// Lines written since the last size check.
        /// </summary>
        private long _currentWrite;

        public string FileName
        {
            get
            {
                return _fileName;
            }
        }

        public string FileCreationTime
        {
            get
            {
                return _fileCreationTime;
            }
        }

        /// <summary>
        /// The finalizer runs Dispose, so a logger that was never disposed still closes its file
        /// and makes the copy.
        /// </summary>
        ~FileLogger()
        {
            Dispose();
        }

        public override void Dispose()
        {
            try
            {
                lock (_disposeLock)
                {
                    if (_logFile != null)
                    {
                        _logFile.Close();
                        _logFile.Dispose();
                        _logFile = null;
                        // The live file is kept, and the copy is named prefix + creation ID + "_"
                        // + close time + extension.
                        FileInfo itrFile = new FileInfo(_fileName);

                        string creationTime = DateTime.Now.ToString(TIME_FORMAT);
                        string destinationFile = string.Format("{0}\\{1}{2}_{3}{4}", OutputDirectory, PrefixName, _fileCreationTime, creationTime, FileExtension);
                        try
                        {
                            // Overwrites an earlier copy with the same name; on an IOException no
                            // copy is made.
                            itrFile.CopyTo(destinationFile, true);
                        }
                        catch (IOException) { }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception: " + e.Message);
            }
        }

        public override void Initialize()
        {
            try
            {
                _fileCreationTime = DateTime.Now.ToString(TIME_FORMAT);
                _CheckDirectoryExists();
                // The ID is fixed for the process, so each Initialize, including one after a
                // roll-over, reopens the same name. This StreamWriter constructor overwrites, so
                // the file starts empty and the earlier content survives only in the copy Dispose
                // made.
                _fileCreationTime = UniqueFileID.Instance.FileID;
                _fileName = string.Format("{0}\\{1}{2}{3}", OutputDirectory, PrefixName, _fileCreationTime, FileExtension);
                _logFile = new StreamWriter(_fileName);
                _logFile.AutoFlush = true;
                // Suppresses the stream's own finalizer and leaves closing to Dispose.
                GC.SuppressFinalize(_logFile.BaseStream);

                _logFile.WriteLine(Header);
                _CheckNumberOfFiles();
                Utils.CheckFilesExpirationTime(OutputDirectory, MaxExpirationTime, PrefixName);

            }
            catch (DirectoryNotFoundException e)
            {
                throw new DirectoryNotFoundException(e.Message); 
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception: " + e.Message);
            }
        }

        public override void Log(string logMessage, Utils.LogLevel logLevel, string className,
                                    string computerName, string category = null)
        {
            StringBuilder text;

            try
            {
                lock (_lock)
                {
                    text = new StringBuilder();

                    // The line is built from the timestamp, thread ID, category, class name,
                    // computer name, level tag and message, each present part followed by ", ". An
                    // example is "Thread ID: 7, Worker, PC1, INFO, started".
                    if (WriteTimeStamp)
                    {
                        text = text.Append(string.Format("{0}, ", DateTimeOffset.Now.ToString(TIME_STAMP_FORMAT)));
                    }

                    if (WriteThreadId)
                    {
                        text = text.Append(string.Format("Thread ID: {0}, ", Thread.CurrentThread.GetHashCode()));
                    }

                    if (category != null)
                    {
                        text = text.Append(string.Format("{0}, ", category));
                    }

                    if (className != null)
                    {
                        text = text.Append(string.Format("{0}, ", className));
                    }

                    if (computerName != null)
                    {
                        text = text.Append(string.Format("{0}, ", computerName));
                    }

                    switch (logLevel)
                    {
                        case Utils.LogLevel.FATAL:
                            text = text.Append("FATAL, " + logMessage);
                            break;
                        case Utils.LogLevel.ERROR:
                            text = text.Append("ERROR, " + logMessage);
                            break;
                        case Utils.LogLevel.WARNING:
                            text = text.Append("WARNING, " + logMessage);
                            break;
                        case Utils.LogLevel.INFO:
                            text = text.Append("INFO, " + logMessage);
                            break;
                        case Utils.LogLevel.DEBUG:
                            text = text.Append("DEBUG, " + logMessage);
                            break;
                        case Utils.LogLevel.NONE:
                            text = text.Append(logMessage);
                            break;
                        default:
                            text = text.Append(logMessage);
                            break;
                    }

                    if (_currentWrite == FreqCheckFileSize)
                    {
                        _currentWrite = 0;
                        _CheckFileSize(text);
                    }

                    _logFile.WriteLine(text);
                    _currentWrite++;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception: " + e.Message);
            }
        }

        private void _CheckFileSize(StringBuilder text)
        {
            try
            {
                // The stream length plus the pending line's character count.
                long totalFileSize = text.Length + _logFile.BaseStream.Length;
                if (totalFileSize >= MaxFileSize)
                {
                    // Rolls over while Log's lock is still held, and the pending line then goes
                    // into the reopened file.
                    Dispose();
                    Initialize();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception: " + e.Message);
            }
        }

        private void _CheckNumberOfFiles()
        {
            try
            {
                // The first call's result is ignored. The loop repeats the call and, while it
                // returns true, deletes one file per pass: the matching file with the oldest
                // last-write time.
                Utils.CheckNumberOfOutputFiles(OutputDirectory, MaxNumFiles, PrefixName);
                while (Utils.CheckNumberOfOutputFiles(OutputDirectory, MaxNumFiles, PrefixName))
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(OutputDirectory);
                    FileInfo theOneToBeDeleted = null;
                    foreach (var file in dirInfo.GetFiles())
                    {
                        // Uses Contains rather than a prefix test, so a file with PrefixName
                        // anywhere in its name is a candidate.
                        if (file.Name.Contains(PrefixName))
                        {
                            if (theOneToBeDeleted == null || (file.LastWriteTime < theOneToBeDeleted.LastWriteTime))
                            {
                                theOneToBeDeleted = file;
                            }
                        }
                    }

                    if (theOneToBeDeleted != null)
                    {
                        File.Delete(string.Format("{0}\\{1}",OutputDirectory, theOneToBeDeleted.Name));
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception: " + e.Message);
            }
        }

        private void _CheckDirectoryExists()
        {
            try
            {
                // A null OutputDirectory skips creation.
                if (OutputDirectory != null)
                {
                    DirectoryInfo directoryInfo = new DirectoryInfo(OutputDirectory);

                    if (!directoryInfo.Exists)
                    {
                        directoryInfo.Create();
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception: " + e.Message);
            }
        }
    }
}
