using System;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.NotificationMgr
{
    /// <summary>
    /// Interface to represent a system monitor
    /// </summary>
    interface ISystemMonitor
    {
        /// <summary>
        /// Implementations are discovered by reflection and need a public parameterless
        /// constructor.
        /// </summary>
        void Process();
    }

    /// <summary>
    /// Interface to represent a notification mgr handler
    /// </summary>
    public interface INotificationMgrHandler
    {
        /// <summary>
        /// Identifies which events this handler takes.
        /// </summary>
        string Type { get; }
        void Process(object evt);
    }

    /// <summary>
    /// Interface to represent a notification mgr dm comm client handler
    /// </summary>
    public interface IDMCommClient
    {
        void Initialize();
        void UnInitialize();
    }
}
