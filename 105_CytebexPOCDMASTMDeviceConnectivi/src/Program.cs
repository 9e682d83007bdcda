/*
 * Starts the device connectivity service. It reads the listening port from app settings, opens a
 * log file named after the start time, obtains the cache manager and sets the culture, then passes
 * the port to the connectivity manager. Logging is opened first so the later steps can write to
 * it. A failure in cache or culture setup is logged and startup continues.
 */
using Cytebex.POC.Common.ASTMDeviceBaseConnector;
using Cytebex.POC.Common.Utilities.Logger;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.GlobalServerManagement;
using System;
using System.Configuration;

namespace Cytebex.POC.DM.ASTMDeviceConnectivitySrvcApp
{
    class Program
    {
        private const string astmLogFileNameFormat = "ASTMDeviceConnectivityApp_{0}";
        private const string ASTMDeviceConnectivityLogConfigFile = "ASTMDeviceConnectivity.logConfig.xml";

        static void Main(string[] args)
        {
            //get listening port from config file
            string listeningPort = ConfigurationManager.AppSettings["listeningPort"];

            DateTime currentTime = DateTime.Now;
            // Builds a zero-padded stamp of the form yyyyMMdd_HHmmss; for 9:05:02 the time part is
            // 090502.
            string timeNow = string.Format("{0:0000}{1:00}{2:00}_{3:00}{4:00}{5:00}", 
                                            currentTime.Year,
                                            currentTime.Month,
                                            currentTime.Day,
                                            currentTime.Hour,
                                            currentTime.Minute,
                                            currentTime.Second);

            //for log
            DMLoggerConfigMgr logConfigMgr = (DMLoggerConfigMgr)DMLoggerFactory.Create(DMLoggerObjectType.Config);
            var logConfigObj = logConfigMgr.LoadDMLoggerConfiguration(ASTMDeviceConnectivityLogConfigFile);
            // The log file name is the fixed prefix plus the stamp, so runs started in different
            // seconds write separate files.
            DMLoggerSingleton.Instance.Initialize(logConfigObj,
                                                  string.Format(astmLogFileNameFormat, timeNow),
                                                  POC.Framework.DMLoggerType.SrvcApplication);
            DMLoggerSingleton.Instance.Open();
            DMLoggerSingleton.Instance.LogContent("ASTM Device Connectivity App started.", currentTime);

            try
            {
                AppCacheMgr.GetInstance();
                GlobalMgr.InitializeCulture("en-US");
            }
            catch (Exception e)
            {
                // Only the stack trace is logged, not the exception message.
                DMLoggerSingleton.Instance.LogContent("AppCacheMgr.GetInstance: " + e.StackTrace.ToString(), currentTime);
            }
            // int.Parse throws here, outside the try block, if the setting is missing or not an
            // integer.
            ASTMConnectivityMgr.Instance.Initialize(int.Parse(listeningPort));
        }
    }
}
