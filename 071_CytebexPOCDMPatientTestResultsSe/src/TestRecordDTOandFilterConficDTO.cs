/*
 * Bundles a patient-record filter configuration, a list of patient test records and a message in
 * public fields.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using System.Collections.Generic;

namespace Cytebex.POC.DM.PatientTestResultsServerUIService
{
    public class TestRecordDTOandFilterConficDTO
    {
        public PatientRecordFilterConfigDO filterConfigDO;
        public List<PatientTestDTO> testRecordDTOList;
        public string Msg;
    }
}
