/*
 * Carries one QC panel for the UI: its numeric ID, its display name and the analytes it contains.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.TestResultsManagement;
using Cytebex.POC.DM.QCTestResultsManagement;

namespace Cytebex.POC.DM.QCTestResultsServerUIService
{
    public class QCPanelDTO
    {
        public int PanelID { get; set; }
        public string PanelName { get; set; }
        public QCAnalyteDTO[] Analytes { get; set; }
    }
}
