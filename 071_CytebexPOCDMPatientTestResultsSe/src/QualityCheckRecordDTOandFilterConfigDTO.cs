/*
 * Bundles a quality-check filter configuration, a list of quality-check records and a message in
 * public fields.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using System.Collections.Generic;

namespace Cytebex.POC.DM.PatientTestResultsServerUIService
{
    public class QualityCheckRecordDTOandFilterConfigDTO
    {
        public QualityCheckRecordFilterConfigDO filterConfigDO;
        public List<QualityCheckDTO> testRecordDTOList;
        public string Msg;
    }
}
