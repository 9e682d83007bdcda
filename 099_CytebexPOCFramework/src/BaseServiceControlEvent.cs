/*
 * Start and stop publishing requests, each naming its target processes in a list that stays null
 * until a caller assigns it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework {
    [DataContract]
    public class StartPublishEvent	 {
        public List<string> ProcessNames { get; set; }
        public StartPublishEvent() {
        }
    }

    [DataContract]
    public class StopPublishEvent	 {
        public List<string> ProcessNames { get; set; }
        public StopPublishEvent() {
        }
    }
}
