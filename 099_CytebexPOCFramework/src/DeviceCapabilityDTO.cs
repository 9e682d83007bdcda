/*
 * Lists the topics and directives a device supports, and its maximum message size.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
    public class DeviceCapabilityDTO
    {
        public List<String> SupportedTopics { get; set; }
        public List<string> SupportedDirectives { get; set; }
        public int MaxMessageSize { get; set; }
    }
}
