using Cytebex.POC.Framework;
using Cytebex.POC.Shared;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// the data object for Export the Certificate
    /// </summary>
    public class CertificateExportDDO : CertificateDDO
    {
    }
}
