using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.Utilities.DataFeeds
{
    /// <summary>
    /// Makes the record/playback object a connector uses, and fills an interface's record/playback
    /// settings from the stored configuration.
    /// </summary>
    public static class RecordPlaybackFactory
    {
        /// <summary>
        /// Null when the configuration records and plays back nothing.
        /// </summary>
        public static IRecordPlaybackText CreateRecordPlaybackText(RecordPlaybackConfig config)
        {
            if (config == null || (config.Mode != RecordPlaybackMode.Record && config.Mode != RecordPlaybackMode.Playback))
            {
                return null;
            }
            return new RecordPlaybackBase() { IsPlayback = (config.Mode == RecordPlaybackMode.Playback) };
        }

        /// <summary>
        /// The interfaces whose settings are stored (HIS for ADT, iSTATDE) take them from the
        /// database; any other keeps what it has and only gets its name.
        /// </summary>
        public static void SetRecordPlaybackConfiguration(RecordPlaybackConfig config, string interfaceName)
        {
            if (config == null)
            {
                return;
            }

            RecordPlaybackConfig stored = null;
            switch (interfaceName)
            {
                case "HIS":
                    stored = RecordPlaybackDatabase.GetADTConfigFromDB();
                    break;
                case "iSTATDE":
                    stored = RecordPlaybackDatabase.GetDEConfigFromDB();
                    break;
            }

            config.InterfaceName = interfaceName;
            if (stored != null)
            {
                config.Mode = stored.Mode;
                config.Selection = stored.Selection;
                config.EndlessLoop = stored.EndlessLoop;
                config.EndlessLoopPlaybackInterval = stored.EndlessLoopPlaybackInterval;
                config.EndlessLoopBatchCount = stored.EndlessLoopBatchCount;
            }
        }
    }
}
