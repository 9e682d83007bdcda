/*
 * Flattens a connectivity record and its first connection setting into one object for the UI.
 */
namespace Cytebex.POC.DM.ConnectivityServerUIService
{
    internal class ConnectivityDTO
    {
        public bool Active { get; set; }

        public bool Connected { get; set; }

        public long ID { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string ISType { get; set; }

        public string ISTypeDescription { get; set; }

        public string LinkType { get; set; }

        public string MessageType { get; set; }

        public string MessageTypeDescription { get; set; }

        public string Protocol { get; set; }

        public bool? IsDefaultLocation { get; set; }

        public string SettingName { get; set; }

        public string CodingType { get; set; }

        /// <summary>
        /// Holds the last-activity time already formatted as text. It is empty when the setting or
        /// the timestamp is missing.
        /// </summary>
        public string ServerChannelLastActivityDTTM { get; set; }

        public string Channel { get; set; }

        public string Login { get; set; }

        /// <summary>
        /// Port cannot be null, so Converter stores Int32.MinValue here when the record has no
        /// setting.
        /// </summary>
        public int Port { get; set; }

        public string HostAddress { get; set; }

        public string Password { get; set; }

        public string BaudRate { get; set; }

        public string Parity { get; set; }

        /// <summary>
        /// These limits stay null when the record has no setting, which keeps "not set" apart from
        /// zero.
        /// </summary>
        public int? ConnectTimeout { get; set; }

        public int? ConnectRetry { get; set; }

        public int? SendTimeout { get; set; }

        public int? SendRetry { get; set; }

        public int? SendResponseTimeout { get; set; }
    }
}
