/*
 * Looks up a header template by loader ID in a static map that all instances share and that holds
 * one template. An unknown ID gives null, and a null ID makes the dictionary throw.
 */
using System.Collections.Generic;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.TemplateService
{
    public class ImportFileMetaDataMgr
    {
        private static IDictionary<string, CommonFileHeaderTemplate> _ID2Template = new Dictionary<string, CommonFileHeaderTemplate>()
        {
            {CommonFileHeaderTemplate.OperatorCertLoader, new OperatorCertifcateHeaderTemplate()}
        };

        public CommonFileHeaderTemplate SearchTemplate(string loaderID)
        {
            CommonFileHeaderTemplate aTemplate = null;
            _ID2Template.TryGetValue(loaderID, out aTemplate);
            return aTemplate;
        }
    }
}
