using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// the data object for Export the Certificate
    /// </summary>
    public class CertificateExportDDO : CertificateDDO
    {
    }
}
