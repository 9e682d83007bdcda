/*
 * Passes a certificate read request straight to CertificateReadDataSource.GetData and returns that
 * response, with no status wrapping of its own.
 */
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    class CertificateReadHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            CertificateReadDataSource dataSource = new CertificateReadDataSource();
            return dataSource.GetData(request);

        }
    }
}
