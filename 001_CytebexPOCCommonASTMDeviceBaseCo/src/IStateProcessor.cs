namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    /// <summary>
    /// State Processor Instance
    /// </summary>
    public interface IStateProcessor
    {
        /// <summary>
        /// Set before Enter is called; every processor reads and changes shared state through it.
        /// </summary>
        StateContext StateContext { get; set; }

        void Enter();
    }
}
