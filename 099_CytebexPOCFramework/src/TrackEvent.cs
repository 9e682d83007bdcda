/*
 * Wraps a single Data string; the string starts null.
 */
using System;
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework {
    [DataContract]
    public class TrackEvent {
        public String Data { get; set; }
    }
}
