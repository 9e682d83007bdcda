using System;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Represents a DM Regisiter a Device Message Object.    
    /// </summary>
    public class RegisterDeviceISMessageDO : BaseISMessageDO
    {
        /// <summary>
        /// Represents a Device Registration Request.   
        /// </summary>
        public DeviceRegistrationRequestDO Request { get; set; }         
    }
}
