/*
 * Pairs a patient filter configuration with a list of patient DTOs in one object.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using System.Collections.Generic;

namespace Cytebex.POC.DM.PatientServerUIService
{
   public class PatientDTOandFilterConfigDTO
   {
       public PatientFilterConfigDO filterConfigDO;
       public List<PatientDTO> testRecordDTOList;
   }
}
