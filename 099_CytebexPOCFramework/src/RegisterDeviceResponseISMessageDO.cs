namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Specifies the DM Response message to a Register Device Command.
    /// </summary>
    public class RegisterDeviceResponseISMessageDO:BaseISMessageDO
    {
        /// <summary>
        /// Represents the Registrar's response which specifies
        /// which hq analyzer to use to communicate with the Registrar Service.
        /// </summary>
        public DeviceRegistrationResponseDO RegistrationCommandResponse { set; get; }
    }
}
