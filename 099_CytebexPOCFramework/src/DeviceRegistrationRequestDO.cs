namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Message that is exchanged among the RegistartionClient and RegistrationService
    /// </summary>
    public class DeviceRegistrationRequestDO
    {
        /// <summary>
        /// specifies the device name.  This will be unique on the network.
        /// I.Note: The Legend assigned to each instrument will serve as its legend name.
        /// </summary>
        public string DeviceLegendName { get; set; }
    
        /// <summary>
        /// ISTAT Nanocartridge-2 12/2015 CR#1 SerialID is hardware specific for
        ///  and may possibly obsoleted in future generation devices
        /// </summary>
        public string DeviceSerialID { get; set; }

        /// <summary>
        /// Instrument or reader model name
        /// </summary>
        public string DeviceModel { get; set; }

        /// <summary>
        /// The connection designation. Network Name or mac address could be mapped this way. tentative.
        /// </summary>
        public string DeviceConnectionID { get; set; }

        /// <summary>
        /// The device hostname
        /// </summary>
        public string DeviceHostName { get; set; }

        /// <summary>
        /// The device's current state. 
        /// </summary>
        public string DeviceCurrentWorkStatus { get; set; }

        /// <summary>
        /// The hardware specific designation for network or IP port. tentative
        /// </summary>
        public string DevicePort { get; set; }

        /// <summary>
        /// Flag to indicate this is to unregister the device
        /// </summary>
        public bool DeviceUnRegisterFlag { get; set; }

        /// <summary>
        /// If non-empty, the client will set this as the TCP/IP address of the registration service to use instead of
        /// looking up the address in the Service Discovery Configuration file.
        /// </summary>
        public string RegistrarHost { get; set; }

        /// <summary>
        /// If non-empty, This specifies the port of the Registration service to use.  In addition to overriding
        /// the value specifed in the Service Discover configuration file, this is useful
        /// for emulator code when instruments are not pre-configuration in the Service Discover Configuration file.
        /// </summary>
        public string RegistrarPort { get; set; }
    }

}
