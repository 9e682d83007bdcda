namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// QCC test detail information for details view
    /// </summary>
    public class QCCTestDetailDTO : CommonTestDetailDTO
    {

    }
}
