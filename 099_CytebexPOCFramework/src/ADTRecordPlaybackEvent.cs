/*
 * Bundles a RecordPlaybackConfig, which the constructor creates so Config starts non-null.
 */
namespace Cytebex.POC.Framework {
    public class ADTRecordPlaybackEvent {
        public ADTRecordPlaybackEvent() {
            Config = new RecordPlaybackConfig();
        }

        public RecordPlaybackConfig Config { get; set; }
    }
}
