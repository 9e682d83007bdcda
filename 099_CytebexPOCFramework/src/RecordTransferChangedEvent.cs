/*
 * Names a test record key and a protocol, both plain strings.
 */
namespace Cytebex.POC.Framework {
    public class RecordTransferChangedEvent {
        public string TestRecordPKID { get; set; }
        public string Protocol { get; set; }
    }
}
