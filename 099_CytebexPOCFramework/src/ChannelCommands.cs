namespace Cytebex.POC.Framework {
    /// <summary>
    /// This class is used to send channel related commands.
    /// For example the keep alive mechanism.
    /// </summary>
    public class ChannelCommands
    {
        /// <summary>
        /// Used to identify a hearbeat command.
        /// </summary>
        public static string Heartbeat { get { return "Heartbeat"; } }

        /// <summary>
        /// Used to identify a command to close a channel.
        /// </summary>
        public static string Close { get { return "Close"; } }
    }
}
