/*
 * Settings for recording or playing back one named interface, with a selection and, for an endless
 * loop, its interval and batch count.
 */
namespace Cytebex.POC.Framework
{
    public class RecordPlaybackConfig
    {
        public string InterfaceName { get; set; }
        public RecordPlaybackMode Mode { get; set; }
        public string Selection { get; set; }
        public bool EndlessLoop { get; set; }
        public int EndlessLoopPlaybackInterval { get; set; }
        public int EndlessLoopBatchCount { get; set; }
    }
}
