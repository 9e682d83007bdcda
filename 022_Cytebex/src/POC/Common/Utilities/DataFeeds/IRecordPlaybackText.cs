/*
 * Contract for recording text strings and reading them back through Playback, with an IsPlayback
 * switch and an event carrying RecordPlaybackInfo.
 */
using System;

using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.Utilities.DataFeeds
{
    public interface IRecordPlaybackText
    {
        event Action<RecordPlaybackInfo> RecordPlaybackEvent;
        bool IsPlayback { get; set; }
        void Start();
        void Stop();
        void Record(string text);
        string Playback();
        void Initialize(RecordPlaybackConfig config);
        void UnInitialize();
    }
}
