/*
 * Keeps log folders within a size limit by deleting their oldest files on a timer. Initialize
 * registers each configured folder with its size limit and check period in static tables. It
 * starts at most one timer per distinct period. Each tick passes its period to the callback, which
 * scans only the folders registered with that period. Every instance shares the tables and one
 * lock, so Initialize, Uninitialize and the callbacks never touch the tables at the same time.
 */
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace Cytebex.POC.Common.Utilities.Logger
{
    public class ContentWatcher
    {
        /// <summary>
        /// The key pairs a folder path with its size limit in KB, and the value is the check period
        /// in seconds. The same folder with a different limit is a separate entry.
        /// </summary>
        private static Dictionary<KeyValuePair<string, long>, int> _contentWatcherDictionary = new Dictionary<KeyValuePair<string, long>, int>();

        /// <summary>
        /// Maps each timer to its period, so that a period already in use does not get a second
        /// timer.
        /// </summary>
        private static Dictionary<Timer, int> _watcherTimerDictionary = new Dictionary<Timer, int>();

        private static readonly object _locker = new Object();


        public void Initialize(DMLoggerConfigDTO configDTO)
        {
            lock (_locker)
            {
                bool shouldCreateTimer = false;
                // CheckFrequency is in seconds and is used as both the first due time and the
                // interval, e.g. 60 means one minute.
                TimeSpan span = new TimeSpan(0, 0, configDTO.CheckFrequency);

                if (!string.IsNullOrEmpty(configDTO.AppLogOutputDirectory))
                {
                    KeyValuePair<string, long> content = new KeyValuePair<string, long>(configDTO.AppLogOutputDirectory, configDTO.MaxFolderSize);
                    if (!_contentWatcherDictionary.ContainsKey(content))
                    {
                        _contentWatcherDictionary.Add(content, configDTO.CheckFrequency);
                        // A timer is wanted only if this call added at least one new folder.
                        shouldCreateTimer = true;
                    }
                }

                if (!string.IsNullOrEmpty(configDTO.OutputDirectory))
                {
                    KeyValuePair<string, long> content = new KeyValuePair<string, long>(configDTO.OutputDirectory, configDTO.MaxFolderSize);
                    if (!_contentWatcherDictionary.ContainsKey(content))
                    {
                        _contentWatcherDictionary.Add(content, configDTO.CheckFrequency);
                        shouldCreateTimer = true;
                    }
                }

                if (!string.IsNullOrEmpty(configDTO.WSLogOutputDirectory))
                {
                    KeyValuePair<string, long> content = new KeyValuePair<string, long>(configDTO.WSLogOutputDirectory, configDTO.MaxFolderSize);
                    if (!_contentWatcherDictionary.ContainsKey(content))
                    {
                        _contentWatcherDictionary.Add(content, configDTO.CheckFrequency);
                        shouldCreateTimer = true;
                    }
                }


                // A period that already has a timer reuses it, because that timer's callback scans
                // every folder registered with the period, including folders added now.
                if (!_watcherTimerDictionary.ContainsValue(configDTO.CheckFrequency))
                {
                    if (shouldCreateTimer)
                    {
                        // The period is passed as the timer state, so the callback can pick out
                        // the folders that belong to this timer.
                        Timer watcherTimer = new Timer(new TimerCallback(_ContentWatcherCallback), configDTO.CheckFrequency, span, span);
                        _watcherTimerDictionary.Add(watcherTimer, configDTO.CheckFrequency);
                    }
                }
            }
        }

        /// <summary>
        /// Runs under the shared lock, so a callback cannot be iterating while the dictionaries are
        /// cleared.
        /// </summary>
        public void Uninitialize()
        {
            lock (_locker)
            {
                foreach (var item in _watcherTimerDictionary)
                {
                    // Stops further ticks before the timer is disposed.
                    item.Key.Change(Timeout.Infinite, Timeout.Infinite); 
                    item.Key.Dispose();
                }

                _contentWatcherDictionary.Clear();
                _watcherTimerDictionary.Clear();
            }
        }


        private void _ContentWatcherCallback(Object state)
        {
            string rootPath = string.Empty;
            // Builds the same root as DMLogger.Initialize, so the folders checked here are the
            // ones DMLogger writes to.
            string parentPath = Directory.GetParent(ConfigurationPath.Path).FullName;
            string dmpBasePath = AppDomain.CurrentDomain.BaseDirectory;
            // the base folder's own name, with or without the trailing separator (mono-service gives none), as DMLogger takes it
            string tmpPath = new DirectoryInfo(dmpBasePath).Name;

            // Log folders sit under LogFiles next to the bin folder; when the app is not running
            // from bin, bin is added to the path.
            if (tmpPath.ToLower() == "bin")
            {
                rootPath = parentPath + "\\LogFiles";
            }
            else
            {
                rootPath = parentPath + "\\bin\\LogFiles";
            }

            lock (_locker)
            {
                foreach (var item in _contentWatcherDictionary)
                {
                    // Folders registered under other periods are handled by their own timer.
                    if (item.Value == (int)state)
                    {
                        // The configured folder is joined to the root with no separator added, so
                        // it has to begin with one to form a child path.
                        DirectoryInfo info = new DirectoryInfo(rootPath + item.Key.Key);

                        if (info.Exists)
                        {
                            _MaintenanceOutputFolder(info, item.Key.Value);
                        }
                    }
                }
            }

              
        }

        /// <summary>
        /// Sums the sizes of the folder's top-level files. When the total in KB exceeds maxSize, it
        /// deletes the files with the oldest creation time first. It stops once the excess plus a
        /// further tenth of the total has been removed. For example, 12000 KB against 10000 gives
        /// 2048000 bytes of excess plus 1228800, so about 3.2 MB is deleted.
        /// </summary>
        private void _MaintenanceOutputFolder(DirectoryInfo info, long maxSize)
        {
            FileInfo[] files = info.GetFiles().OrderBy(p => p.CreationTime).ToArray();
            long folderSize = 0;

            foreach (FileInfo file in files)
            {
                folderSize += file.Length;
            }

            // Float division, then rounding to the nearest KB.
            long folderSizeInKB = Convert.ToInt64(folderSize / 1024.0f);

            if (folderSizeInKB > maxSize)
            {
                long cleanUpSize = (folderSizeInKB - maxSize) * 1024;
                long totalToDeleteBytes = cleanUpSize + (folderSize / 10);
                long deletedBytes = 0;

                foreach (var file in files)
                {
                    // A file that cannot be deleted is skipped and does not count toward the
                    // target.
                    try
                    {
                        string fullpath = String.Format("{0}\\{1}", file.DirectoryName, file.Name);
                        // Resets attributes such as read-only so the delete is not refused.
                        File.SetAttributes(fullpath, FileAttributes.Normal);
                        file.Delete();

                        deletedBytes += file.Length;
                        if (deletedBytes >= totalToDeleteBytes)
                        {
                            break;
                        }
                    }
                    catch (Exception)
                    { }
                }
            }

        }
    }
}
