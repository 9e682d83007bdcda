/*
 * Carries the initial-load payload for the patient ADT screen: filter configuration, view headers,
 * control configuration, over-limit message, grid rows and the ADT-support flag.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using System.Collections.Generic;

namespace Cytebex.POC.DM.PatientServerUIService
{
    public class PatientADTResponse
    {
        public PatientADTFilterConfigDO FilterConfigDO { get; set; }
        public MyViewHeader[] FilterViewConfigDO { get; set; }
        public UIControlDO ConfigData { get; set; }
        public string Msg { get; set; }
        public List<PatientDTO> gridData { get; set; }

        public bool isADTSupported { get; set; }

        public ComboFilterConfigDO SavedFilterConfigDO { get; set; }
    }
}
