/*
 * Describes work that may run at startup and then repeat at intervals in seconds and minutes.
 */
namespace Cytebex.POC.DM.ServicesMgr
{
    public interface ICommand
    {
        bool IsExecuteOnStartup
        {
            get;
        }

        int IntervalSeconds
        {
            get;
        }

        int IntervalMinutes
        {
            get;
        }
        
        void Execute();
    }
}
