/*
 * Gives each command handler the name that CmdTypeToHandler registers it under and looks it up by.
 */
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.SchedulingUIService
{
    public interface ISchedulingUICmd
    {
        string CmdName { get; }
    }
}
