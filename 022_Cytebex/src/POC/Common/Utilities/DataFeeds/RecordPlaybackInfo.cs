using System.Collections.Generic;

namespace Cytebex.POC.Common.Utilities.DataFeeds
{
    /// <summary>
    /// What a record/playback object hands its listeners: the messages played back.
    /// </summary>
    public class RecordPlaybackInfo
    {
        public List<string> Messages { get; set; }
    }
}
