namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Interface for connectivity manager
    /// </summary>
    public interface IConnectivityMgr
    {
        /// <summary>
        /// Lifecycle of the connectivity manager; device connectivity is created after Initialize
        /// and removed before UnInitialize.
        /// </summary>
        void Initialize();

        void UnInitialize();

        void CreateDeviceConnectivity();

        void RemoveDeviceConnectivity();
    }
}
