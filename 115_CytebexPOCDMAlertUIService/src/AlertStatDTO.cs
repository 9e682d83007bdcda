/*
 * Summarizes one alert type with a count, a list of AlertHeaderDTO headers and an
 * AlertSvrBoundActionDTO.
 */
using System.Collections.Generic;

namespace Cytebex.POC.DM.AlertUIService
{
    public class AlertStatDTO
    {
        public string AlertType { get; set; }

        public int AlertCount { get; set; }

        public List<AlertHeaderDTO> Headers { get; set; }

        public AlertSvrBoundActionDTO SvrBoundAction { get; set; }
    }
}
