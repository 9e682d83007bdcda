/*
 * Reports registration success or error text alongside the request it answers.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class DeviceRegistrationResponseDO
    {
        public DeviceRegistrationRequestDO OriginalRequest;

        public Boolean Success { get; set; }

        public String ErrorInfo { get; set; }
    }
}
