using System.Threading;

namespace Cytebex.POC.DM.CommunicatorWS
{
    /// <summary>
    /// The communicator as a desktop program, DMCommunicatorApp.exe, which the connectivity
    /// manager program (110) starts when neither it nor the communicator service runs: it opens
    /// the service's two hosts and runs until it is ended.
    /// </summary>
    class DMCommunicatorApp : CommunicatorService
    {
        static void Main(string[] args)
        {
            new DMCommunicatorApp().OnStart(args);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
