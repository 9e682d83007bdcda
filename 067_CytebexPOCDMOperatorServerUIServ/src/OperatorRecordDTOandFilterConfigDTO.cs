/*
 * Pairs a list of operator DTOs with an operator record filter configuration, exposed as two
 * public fields.
 */
using System.Collections.Generic;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    public class OperatorRecordDTOandFilterConfigDTO
    {
        public List<OperatorDTO> testRecordDTOList;
        public OperatorRecordFilterConfigDO filterConfigDO;
    }
}
