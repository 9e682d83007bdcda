using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TestResultsServerUIService
{
    /// <summary>
    /// Unlike the other readers this one has no failed-record branch, so every EVVETIA record goes
    /// through the test type switch.
    /// </summary>
    public class EVVETIAResultDetailReader : ResultDetailReader
    {
        // Create a specific detailview DTO object and use it as factory to create DetailView for each EVVETIA test type
        public override DetailViewDTO GetViewConfigDTO<T>(T ddo)
        {
            DetailViewDTO dto = new DetailViewDTO();

            CommonRecordDetailView<T> factory = null;

            // The match is exact and case-sensitive; a type name outside these seven (a failed
            // meter result's UNKNOWN) falls back to the iSTAT1 QCC layout, as in the iSTAT1 reader.
            switch (ddo.TestTypeName)
            {
                case "PATIENT":
                    factory = new EVVETIAPatientDetailView<T>(ddo);
                    break;
                case "CONTROL":
                    factory = new EVVETIAControlDetailView<T>(ddo);
                    break;
                case "CALVER_CONTROL":
                    factory = new EVVETIACalVerDetailView<T>(ddo);
                    break;
                case "PROFICIENCY":
                    factory = new EVVETIAProficiencyDetailView<T>(ddo);
                    break;
                case "LINEARITY_CONTROL":
                    factory = new EVVETIALinearityDetailView<T>(ddo);
                    break;
                // EQC reuses the iSTAT1 simulator layout rather than an EVVETIA-specific one.
                case "EQC":
                    factory = new iSTAT1SimulatorDetailView<T>(ddo);
                    break;
                case "TRAINING":
                    factory = new EVVETIATrainingDetailView<T>(ddo);
                    break;
                default:
                    factory = new iSTAT1QCCDetailView<T>(ddo);
                    break;
            }

            dto.Elements = factory.GetDataElements();
            dto.GroupCount = factory.GetGroupCount();

            return dto;
        }
    }
}
