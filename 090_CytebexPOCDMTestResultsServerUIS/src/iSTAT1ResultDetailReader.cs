/*
 * Builds the DetailViewDTO for an iSTAT1 test record by picking an iSTAT1 detail-view class and
 * copying its element lists and group counts into the DTO. A failed record always takes the QCC
 * view. Only in that path does the DTO also get the QCC elements, the extra group count and the
 * extra items built by ExtraItemDDODTO. Other records are matched on TestTypeName, with the QCC
 * view as the default. ExtraItemDDODTO also passes four named readings through decimal-point
 * localization.
 */
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using System.Collections.Generic;

namespace Cytebex.POC.DM.TestResultsServerUIService
{
    public class iSTAT1ResultDetailReader : ResultDetailReader
    {
        // Create a specific detailview DTO object and use it as factory to create DetailView for each iSTAT1 test type
        public override DetailViewDTO GetViewConfigDTO<T>(T ddo)
        {
            DetailViewDTO dto = new DetailViewDTO();

            CommonRecordDetailView<T> factory = null;

            // Failed records are checked first, so their TestTypeName is never read.
            if (ddo is FailedTestRecordDDO)
            {
                factory = new iSTAT1QCCDetailView<T>(ddo);
                dto.Elements = factory.GetDataElements();
                dto.GroupCount = factory.GetGroupCount();
                dto.QCCElements = factory.GetQCCDataElements();
                dto.QCCGroupCount = factory.GetQCCGroupCount();

                dto.ExtraGroupCount = factory.GetExtraGroupCount();
                dto.ExtraItemElements = ExtraItemDDODTO(ddo.ExtraItems);

                return dto;
            }
            else
            {
                // LINEARITY_CONTROL and any unknown type fall back to the QCC layout.
                switch (ddo.TestTypeName)
                {
                    case "PATIENT":
                        factory = new iSTAT1PatientDetailView<T>(ddo);
                        break;
                    case "CONTROL":
                        factory = new iSTAT1ControlDetailView<T>(ddo);
                        break;
                    case "CALVER_CONTROL":
                        factory = new iSTAT1CalVerDetailView<T>(ddo);
                        break;
                    case "PROFICIENCY":
                        factory = new iSTAT1ProficiencyDetailView<T>(ddo);
                        break;
                    case "EQC":
                        factory = new iSTAT1SimulatorDetailView<T>(ddo);
                        break;
                    case "TRAINING":
                        factory = new iSTAT1TrainingDetailView<T>(ddo);
                        break;
                    default:
                        factory = new iSTAT1QCCDetailView<T>(ddo);
                        break;
                }

                // Non-failed records get only Elements and GroupCount; the QCC and extra fields
                // stay unset.
                dto.Elements = factory.GetDataElements();
                dto.GroupCount = factory.GetGroupCount();

                return dto;
            }
        }

        /// <summary>
        /// Turns each extra item into a display pair named by its DisplayName, keeping the input
        /// order. The four internal Names are matched exactly and case-sensitively, and only their
        /// values go through NumberUtil.LocalizeDecimalPoint.
        /// </summary>
        public List<TestRecordExtraItemDTO> ExtraItemDDODTO(List<ExtraItemDDO> extraitems)
        {
            List<TestRecordExtraItemDTO> dtolist = new List<TestRecordExtraItemDTO>();

            foreach (ExtraItemDDO ddo in extraitems)
            {
                if (ddo.Name == "InstrumentTemp" 
                    || ddo.Name == "Pressure"
                    || ddo.Name == "BatteryVoltage" 
                    || ddo.Name == "PatientTemp")
                {
                    // A null or empty value is passed on unchanged and is not handed to
                    // LocalizeDecimalPoint.
                    TestRecordExtraItemDTO dto = new TestRecordExtraItemDTO()
                    {
                        Name = ddo.DisplayName,
                        Value = !string.IsNullOrEmpty(ddo.Value) ? NumberUtil.LocalizeDecimalPoint(ddo.Value) : ddo.Value
                    };
                    dtolist.Add(dto);
                }
                else
                {
                    // Any other item keeps its value exactly as stored, whether it holds text or a
                    // number.
                    TestRecordExtraItemDTO dto = new TestRecordExtraItemDTO()
                    {
                        Name = ddo.DisplayName,
                        Value = ddo.Value
                    };
                    dtolist.Add(dto);
                }
            }

            return dtolist;
        }
    }
}
