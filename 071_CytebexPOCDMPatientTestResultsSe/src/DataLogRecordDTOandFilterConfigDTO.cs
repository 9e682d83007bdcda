/*
 * Holds a data log filter configuration together with a list of data log rows and a message, all
 * as public fields.
 */
using System.Collections.Generic;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.PatientTestResultsServerUIService
{
    public class DataLogRecordDTOandFilterConfigDTO
    {
        public DataLogRecordFilterConfigDO filterConfigDO;
        public List<DataLogDTO> testRecordDTOList;
        public string Msg;
    }
}
