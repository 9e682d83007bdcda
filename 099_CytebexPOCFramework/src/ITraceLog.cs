using System;
using System.Collections.Generic;
using System.Data;

namespace Cytebex.POC.Framework
{
    public interface ITraceLog
    {
        //Verbosity setting
        VerbosityLevel Verbosity { get; set; }

        //Categories whose logs should be ignored
        List<string> CategoryBlockInfo { set; get; }

        //Whether save logs to DB
        Boolean SaveToDB { get; set; }

        //Notifier the ConnMgr WS to trace server. Pass the text to notification
        event Action<string, string> DataLogged;

        /// <summary>
        /// Initialize the trace log
        /// </summary>
        void Initialize(string configFile, VerbosityLevel verbosity = VerbosityLevel.High, bool saveToDB = false);

        /// <summary>
        /// Writes to files named from the prefix and extension in outputDir, with no database
        /// option.
        /// </summary>
        void Initialize(string outputDir, string prefixFileName, string fileExt, VerbosityLevel verbosity = VerbosityLevel.High);

        void Uninitialize();

        void LogInfo(string category, string info);

        /// <summary>
        /// Logs the contents of a whole DataSet.
        /// </summary>
        void LogInfo(string category, DataSet dataSet);

        void LogError(string category, string error);

        void LogWarning(string category, string warning);

        void LogException(string category, Exception ex);
    }
}
