/*
 * Hands out shared ILogger instances, making at most one per concrete logger type and file prefix,
 * and caches each one in a static list until RemoveLogger drops it. Each GetLogger overload takes
 * its settings from a different source. The first two load a caller's config file into the static
 * Utils fields and read them back. The third takes the directory, prefix and extension from the
 * caller and the limits from the library's own config. The fourth reads no config at all. Every
 * overload copies the settings onto a new logger, calls Initialize and then caches it, all under
 * one lock.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.Common.FileSystemManager;

namespace Cytebex.POC.Common.Utilities.Logger
{
    public static class LogManager
    {
        /// <summary>
        /// Shared by every overload and guarded by _lock.
        /// </summary>
        private static List<ILogger> _activeLogs = new List<ILogger>();
        /// <summary>
        /// Besides the cache, this lock keeps the overloads' writes to the static Utils
        /// configuration and their reads of it together, so one thread cannot read back settings
        /// that another thread's config load just wrote.
        /// </summary>
        private static object _lock = new object();

        /// <summary>
        /// The output directory, prefix, extension, limits and verbosity all come from configFile.
        /// Only the header and the two flags come from the caller.
        /// </summary>
        public static ILogger GetLogger<TLogger>(string configFile, string header, bool writeThreadId = false, bool writeTimeStamp = true) where TLogger : ILogger, new()
        {
            lock (_lock)
            {
                // get the config information from the given file and initialize the global configuration
                Utils.GetConfigData(configFile);

                // get the global configuration
                string prefixName = Utils.PrefixFileName;
                string outputDir = Utils.OutputDirectory;
                // Utils.GetConfigData stores an empty directory and stops early when the
                // configured path matches none of the forms it accepts, so an unusable path comes
                // back to the caller as null.
                if (String.IsNullOrEmpty(outputDir))
                    return null;

                string fileExt = Utils.FileNameExtension;
                int maxNumFiles = Utils.MaxNumFiles;
                long maxFileSize = Utils.MaxFileSize;
                long freqCheckFileSize = Utils.FreqCheckFileSize;
                double maxExpirationTime = Utils.MaxExpirationTime;
                int verbosity = Utils.Verbosity;

                var type = typeof(TLogger);
                // The key is the exact runtime type plus the prefix. A hit is returned unchanged,
                // so this call's header, flags and directory are not applied: asking twice for
                // prefix App with header A and then header B returns the logger with header A.
                var log = _activeLogs.Find(match => match.GetType() == type && match.PrefixName == prefixName);
                if (log != null)
                    return log;

                // create a new Logger
                TLogger logger = new TLogger();
                logger.PrefixName = prefixName;
                logger.OutputDirectory = outputDir;
                logger.FileExtension = fileExt;
                logger.MaxNumFiles = maxNumFiles;
                logger.MaxFileSize = maxFileSize;
                logger.FreqCheckFileSize = freqCheckFileSize;
                logger.MaxExpirationTime = maxExpirationTime;
                logger.Verbosity = verbosity;
                logger.Header = header;
                logger.WriteThreadId = writeThreadId;
                logger.WriteTimeStamp = writeTimeStamp;

                log = logger;
                // Initialize runs before the logger is cached, so a throwing Initialize
                // leaves nothing cached and the next call tries again.
                log.Initialize();
                _activeLogs.Add(log);

                return log;
            }
        }

        /// <summary>
        /// Works like the first overload, except that the output directory comes from the caller.
        /// The config file's own directory only decides whether Utils goes on to load the remaining
        /// values.
        /// </summary>
        public static ILogger GetLogger<TLogger>(string configFile, string outputDir, string header, bool writeThreadId, bool writeTimeStamp) where TLogger : ILogger, new()
        {
            lock (_lock)
            {
                // get the config information from the given file and initialize the global configuration
                Utils.GetConfigData(configFile);

                // get the global configuration
                string prefixName = Utils.PrefixFileName;

                if (String.IsNullOrEmpty(outputDir))
                    return null;

                // The check above tests the caller's directory, so a config whose own directory
                // was unusable still gets here. In that case Utils returned before reading the
                // prefix, extension and limits, so these reads get whatever an earlier load
                // stored, or null and zero if none ran.
                string fileExt = Utils.FileNameExtension;
                int maxNumFiles = Utils.MaxNumFiles;
                long maxFileSize = Utils.MaxFileSize;
                long freqCheckFileSize = Utils.FreqCheckFileSize;
                double maxExpirationTime = Utils.MaxExpirationTime;
                int verbosity = Utils.Verbosity;

                var type = typeof(TLogger);
                var log = _activeLogs.Find(match => match.GetType() == type && match.PrefixName == prefixName);
                if (log != null)
                    return log;

                // create a new Logger
                TLogger logger = new TLogger();
                logger.PrefixName = prefixName;
                logger.OutputDirectory = outputDir;
                logger.FileExtension = fileExt;
                logger.MaxNumFiles = maxNumFiles;
                logger.MaxFileSize = maxFileSize;
                logger.FreqCheckFileSize = freqCheckFileSize;
                logger.MaxExpirationTime = maxExpirationTime;
                logger.Verbosity = verbosity;
                logger.Header = header;
                logger.WriteThreadId = writeThreadId;
                logger.WriteTimeStamp = writeTimeStamp;

                log = logger;
                log.Initialize();
                _activeLogs.Add(log);

                return log;
            }
        }

        public static ILogger GetLogger<TLogger>(string outputDir, string prefixFileName, string fileExt,
                                               string header, bool writeThreadId = false, bool writeTimeStamp = true, int verbosity = (int)Utils.LogLevel.INFO) where TLogger : ILogger, new()
        {
            lock (_lock)
            {
                // Loads only the count, size and age limits from the library's own config file,
                // and verbosity comes from the parameter, which defaults to INFO. Errors are
                // printed and swallowed, so on failure the limits keep the last stored values, or
                // zero if none were ever stored.
                Utils.GetDefaultConfigData();

                int maxNumFiles = Utils.MaxNumFiles;
                long maxFileSize = Utils.MaxFileSize;
                long freqCheckFileSize = Utils.FreqCheckFileSize;
                double maxExpirationTime = Utils.MaxExpirationTime;

                string outputDirectory = string.Empty;
                // A path containing % is treated as holding environment variables and is expanded
                // through FileSystemManager, and any other path is used as given. outputDir must
                // not be null, because Contains would throw.
                if (outputDir.Contains("%"))
                {
                    outputDirectory = FileSystemManager.FileSystemManager.GetEnvironmentVariablePath(outputDir, true);
                }
                else
                {
                    outputDirectory = outputDir;
                }

                var type = typeof(TLogger);
                var log = _activeLogs.Find(match => match.GetType() == type && match.PrefixName == prefixFileName);
                if (log != null)
                    return log;

                // create a new Logger
                TLogger logger = new TLogger();
                logger.PrefixName = prefixFileName;
                logger.OutputDirectory = outputDirectory;
                logger.FileExtension = fileExt;
                logger.MaxNumFiles = maxNumFiles;
                logger.MaxFileSize = maxFileSize;
                logger.FreqCheckFileSize = freqCheckFileSize;
                logger.MaxExpirationTime = maxExpirationTime;
                logger.Verbosity = verbosity;
                logger.Header = header;
                logger.WriteThreadId = writeThreadId;
                logger.WriteTimeStamp = writeTimeStamp;

                log = logger;
                log.Initialize();
                _activeLogs.Add(log);

                return log;
            }
        }


        /// <summary>
        /// Every setting comes from the arguments, so this overload neither reads a config file nor
        /// touches the Utils fields. It shares only the % expansion, the cache lookup and the
        /// create-then-Initialize steps with the other overloads.
        /// </summary>
        public static ILogger GetLogger<TLogger>(string outputDir, string prefixFileName, string fileExt,
             string header, int maxNumFiles, long maxFileSize, long freqCheckFileSize, double maxExpirationTime, bool writeThreadId, bool writeTimeStamp, int verbosity) where TLogger : ILogger, new()
        {
            lock (_lock)
            {
                var type = typeof(TLogger);

                string outputDirectory = string.Empty;
                if (outputDir.Contains("%"))
                {
                    outputDirectory = FileSystemManager.FileSystemManager.GetEnvironmentVariablePath(outputDir, true);
                }
                else
                {
                    outputDirectory = outputDir;
                }

                var log = _activeLogs.Find(match => match.GetType() == type && match.PrefixName == prefixFileName);

                if (log != null)
                    return log;

                // create a new Logger
                TLogger logger = new TLogger();
                logger.PrefixName = prefixFileName;
                logger.OutputDirectory = outputDirectory;
                logger.FileExtension = fileExt;
                logger.MaxNumFiles = maxNumFiles;
                logger.MaxFileSize = maxFileSize;
                logger.FreqCheckFileSize = freqCheckFileSize;
                logger.MaxExpirationTime = maxExpirationTime;
                logger.Verbosity = verbosity;
                logger.Header = header;
                logger.WriteThreadId = writeThreadId;
                logger.WriteTimeStamp = writeTimeStamp;

                log = logger;
                log.Initialize();
                _activeLogs.Add(log);

                return log;
            }
        }
        /// <summary>
        /// The list removal runs under _lock, like GetLogger. Disposes first, then
        /// removes, so a Dispose that throws leaves the logger cached.
        /// </summary>
        public static void RemoveLogger(ILogger log)
        {
            log.Dispose();
            lock (_lock)
            {
                // List.Remove matches by Equals and does nothing if the logger was never cached or
                // has already been removed.
                _activeLogs.Remove(log);
            }
        }
    }
}
