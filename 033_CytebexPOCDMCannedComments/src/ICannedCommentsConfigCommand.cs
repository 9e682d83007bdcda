namespace Cytebex.POC.DM.CannedComments
{
    /// <summary>
    /// Definition of a canned comments configuration command
    /// </summary>
    public interface ICannedCommentsConfigCommand
    {
        /// <summary>
        /// Name that identifies the configuration command.
        /// </summary>
        string CmdName { get; }
    }
}
