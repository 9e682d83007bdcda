/*
 * Starts the connectivity app: it reads the port and staging settings, opens a timestamped file
 * logger and loads the application cache and culture. It then restores the staging setting and
 * starts persistence before the listener.
 */
using Cytebex.POC.Common.Utilities.Logger;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.DragonflyConnectivity;
using Cytebex.POC.DM.GlobalServerManagement;
using Cytebex.POC.Framework;
using System;
using System.Configuration;

namespace Cytebex.POC.DMDF.ConnectivityManagement
{
    class Program
    {
        private const string _DFConnectivityLogConfigFile = "DFConnectivity.logConfig.xml";
        private const string _dfLogFileNameFormat = "DFConnectivityApp_{0}";

        static void Main(string[] args)
        {
            string listeningPort = ConfigurationManager.AppSettings["listeningPort"];
            // Mono: the first EF query starts System.Web's configuration, which drops this App.config's
            // settings; the staging setting PersistMgr reads is put back after the cache load.
            string stagingThreads = ConfigurationManager.AppSettings["numberOfStagingThreads"];

            var startTime = DateTime.Now;
            var date = startTime;
            // Zero-padded year, month, day, underscore, then hour, minute and second, so log names
            // sort by start time.
            var time = string.Format("{0:0000}{1:00}{2:00}_{3:00}{4:00}{5:00}", date.Year, date.Month, date.Day, date.Hour, date.Minute,
                   date.Second);

            var customPrefix = (DMLoggerConfigMgr)DMLoggerFactory.Create(DMLoggerObjectType.DMLoggerConfigMgr);
            var dfLoggerConfigDto = customPrefix.LoadDMLoggerConfiguration(_DFConnectivityLogConfigFile);
            // Each run started in a different second gets its own log file.
            DMLoggerSingleton.Instance.Initialize(dfLoggerConfigDto, string.Format(_dfLogFileNameFormat, time), DMLoggerType.FileLogger);
            DMLoggerSingleton.Instance.Open();
            DMLoggerSingleton.Instance.LogContent("Dragonfly Connectivity App started.", startTime);

            try
            {
                AppCacheMgr.GetInstance();
                GlobalMgr.InitializeCulture("en-US");
            }
            catch (Exception ex)
            {
                // Only the stack trace is logged, and startup goes on to persistence and the
                // listener.
                DMLoggerSingleton.Instance.LogContent("AppCacheMgr.GetInstance: " + ex.StackTrace.ToString(), startTime);
            }

            // This must come after the cache load, or the setting stays dropped.
            ConfigurationManager.AppSettings.Set("numberOfStagingThreads", stagingThreads);
            DFPersistenceService.Instance.Initialize();
            // int.Parse throws if the listeningPort setting is missing or not numeric.
            DFConnectivityMgr.Instance.Initialize(int.Parse(listeningPort));
        }
    }
}
