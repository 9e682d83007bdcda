using System.Runtime.Serialization;

namespace Cytebex.POC.Framework.Communicator_Messaging.ConnectivityManager
{
    /// <summary>
    /// Event carrying a monitored connectivity message
    /// </summary>
    [DataContract()]
    public class MonitorMessageEvent
    {
        /// <summary>
        /// The monitored mode
        /// </summary>
        [DataMember()]
        public string Mode { get; set; }

        /// <summary>
        /// The direction of the message
        /// </summary>
        [DataMember()]
        public MessageDirection Direction { get; set; }

        /// <summary>
        /// The channel of the message
        /// </summary>
        [DataMember()]
        public string Channel { get; set; }

        /// <summary>
        /// The content of the message
        /// </summary>
        [DataMember()]
        public string MessageContent { get; set; }
    }

    /// <summary>
    /// Command to send a query
    /// </summary>
    [DataContract()]
    public class SendQueryCommand
    {
        /// <summary>
        /// The mode to send the query on
        /// </summary>
        [DataMember()]
        public string Mode { get; set; }

        /// <summary>
        /// The name of the query
        /// </summary>
        [DataMember()]
        public string QueryName { get; set; }

        /// <summary>
        /// The query data
        /// </summary>
        [DataMember()]
        public string[] QueryData { get; set; }
    }

    /// <summary>
    /// Response to a send query command
    /// </summary>
    [DataContract()]
    public class SendQueryCommandResponse
    {
    }

    /// <summary>
    /// Command to start monitoring
    /// </summary>
    [DataContract()]
    public class StartMonitorCommand
    {
        /// <summary>
        /// The mode to monitor
        /// </summary>
        [DataMember()]
        public string Mode { get; set; }
    }

    /// <summary>
    /// Response to a start monitor command
    /// </summary>
    [DataContract()]
    public class StartMonitorCommandResponse
    {
        /// <summary>
        /// Indicates whether the command succeeded
        /// </summary>
        [DataMember()]
        public bool Success { get; set; }

        /// <summary>
        /// The error text
        /// </summary>
        [DataMember()]
        public string Error { get; set; }
    }

    /// <summary>
    /// Command to stop monitoring
    /// </summary>
    [DataContract()]
    public class StopMonitorCommand
    {
        /// <summary>
        /// The mode to stop monitoring
        /// </summary>
        [DataMember()]
        public string Mode { get; set; }
    }

    /// <summary>
    /// Response to a stop monitor command
    /// </summary>
    [DataContract()]
    public class StopMonitorCommandResponse
    {
        /// <summary>
        /// Indicates whether the command succeeded
        /// </summary>
        [DataMember()]
        public bool Success { get; set; }

        /// <summary>
        /// The error text
        /// </summary>
        [DataMember()]
        public string Error { get; set; }
    }
}
