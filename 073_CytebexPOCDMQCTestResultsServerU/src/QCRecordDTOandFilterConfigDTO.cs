/*
 * Plain container, held in public fields, pairing a QC filter configuration with a list of QC test
 * DTOs and a message.
 */
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.QCTestResultsServerUIService
{
    public class QCRecordDTOandFilterConfigDTO
    {
        public QCRecordFilterConfigDO filterConfigDO;
        public List<QCTestDTO> testRecordDTOList;
        public string Msg;
    }
}
