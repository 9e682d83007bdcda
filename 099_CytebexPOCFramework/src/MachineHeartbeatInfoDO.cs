/*
 * Pairs a machine name with a heartbeat time.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class MachineHeartbeatInfoDO
    {
        public String MachineName { get; set; }

        public DateTime Time { get; set; }
    }
}
