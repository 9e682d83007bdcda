namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Specifies an entry on Connectivity Service configuration
    /// </summary>    
    public class ConnectivityConfigDO
    {
        /// <summary>
        /// specifies the connector name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// specifies the type name of the connector.
        /// </summary>
        public string TypeName { get; set; }

        /// <summary>
        /// a flag to indicate whehter the connector should be started on startup of 
        /// the connectivity service
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        /// specifies whether Debug output shoudl be issued by the connector
        /// </summary>
        public bool Debug { get; set; }

        /// <summary>
        /// Name of the connector entry this configuration points to.
        /// </summary>
        public string ConnectorName { get; set; }

        /// <summary>
        /// Holds the connector's full configuration, which may be unset when only the names are
        /// given.
        /// </summary>
        public ConnectorConfigDO ConnectorDO { get; set; }
        
        /// <summary>
        /// the concrete dotnet type name of the transport
        /// </summary>
        public string ConnectorType { get; set; }
    }
}
