namespace Cytebex.POC.DM.GlobalServerManagement
{
    /// <summary>
    /// The global manager as CommonObjectFactory hands it out under ObjectNames.GlobalMgr; its
    /// work is done through the static members of GlobalMgr.
    /// </summary>
    public interface IGlobalMgr
    {
    }
}
