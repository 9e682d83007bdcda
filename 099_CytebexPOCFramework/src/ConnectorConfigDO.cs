using System;

namespace Cytebex.POC.Framework
{
    // An optional configuration element that specifies
    // a protocol adapter that Service object should use if Connectivity Service is offered as
    // a WCF web service
    // Format:
    // <ConnectorConfig Name="HL7ProtocolAdapter" TypeName="Cytebex.Atlas.Connectivity.HL7ProtocolAdapter,Cytebex.Atlas.Connectivity">
    //   <ConnectionString>hl7server1name;8000;100</ConnectionString>  
    //   <Enabled>True</Enabled>
    //   <Debug>True</Debug>
    // </ConnectorConfig>
    public class ConnectorConfigDO
    {
        /// <summary>
        /// Record and playback is always off by default, so a connector built without configuration
        /// neither records nor replays.
        /// </summary>
        public ConnectorConfigDO()
        {                        
            // The playback config is created up front so callers can set Mode without a null
            // check.
            RecordPlayback = new RecordPlaybackConfig();
            RecordPlayback.Mode = RecordPlaybackMode.Disabled;
            RecordPlayback.EndlessLoop = false;            
        }

        /// <summary>
        /// Connector Name
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Connector Type Name
        /// </summary>
        public string TypeName { get; set; }

        /// <summary>
        /// Name of the settings block this connector reads.
        /// </summary>
        public string SettingsName { get; set; }
        
        /// <summary>
        /// Debug
        /// </summary>
        public bool Debug { get; set; }

        /// <summary>
        /// Never null after construction unless a caller replaces it.
        /// </summary>
        public RecordPlaybackConfig RecordPlayback { get; set; }
    }
}
