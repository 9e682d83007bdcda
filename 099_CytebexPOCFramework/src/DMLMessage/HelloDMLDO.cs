/*
 * Bundles what a device announces in one message: its device record, connection profile code,
 * supported topics and commands, and current status.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework.DMLMessage
{
    public class HelloDMLDO : BaseISMessageDO
    {
        public DeviceDO Device { get; set; }

        public String ConnectionProfileCode { get; set; }

        public List<Topic> DeviceSupportedTopics { get; set; }

        public List<DeviceCommands> DeviceSupportedCommands { get; set; }

        public DeviceStatusDMLDO DeviceStatus { get; set; }
    }
}
