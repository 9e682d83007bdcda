using System.Xml.Serialization;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Container class encapsulating the loger configuration structure
    /// </summary>
    public class DMLoggerConfigDTO
    {
        /// <summary>
        /// Log folder 
        /// </summary>
        public string AppLogOutputDirectory{ get; set; }

        /// <summary>
        /// WS Log folder (When different to app log folder)
        /// </summary>
        public string WSLogOutputDirectory { get; set; }

        /// <summary>
        /// Log folder (example : "DirectLog","BDLog","ADTLog",etc)
        /// used to construct file path & name.
        /// </summary>
        public string OutputDirectory { get; set; }

        /// <summary>
        /// Max folder size in bytes
        /// </summary>
        public long MaxFolderSize { get; set; }

        /// <summary>
        /// Max size in bytes of log file
        /// </summary>
        public int MaxFileSize { get; set; }

        /// <summary>
        /// Defines file-size checking frequency
        /// </summary>
        public int CheckFrequency { get; set; }
    
        /// <summary>
        /// Defines if the logging information is verbose or not
        /// </summary>
        public bool Verbose { get; set; }
    }
}
