/*
 * Fixed names of three XML files, returned as string literals by static getters.
 */
namespace Cytebex.POC.DM.Framework
{
    public class CommunicatorConfigFiles
    {
        public static string Event { get { return "DM.Communicator.Events.xml"; } }
        public static string Command { get { return "DM.Communicator.Commands.xml"; } }
        public static string Config { get { return "DM.Communicator.Config.xml"; } }
    }
}
