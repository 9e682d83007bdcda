/*
 * Builds the DetailViewDTO shown for a DF test record by picking a detail-view class for the
 * record and copying its element lists and group counts into the DTO. A failed record always gets
 * the QCC view, and only that path also fills the QCC elements, the extra group count and the
 * extra items. Any other record is routed by TestTypeName through the switch, and the QCC view is
 * the fallback when no DF view matches. ExtraItemDDODTO turns the failed record's extra items into
 * name/value display pairs.
 */
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Framework;
using System.Collections.Generic;

namespace Cytebex.POC.DM.TestResultsServerUIService
{
    public class DFResultDetailReader : ResultDetailReader
    {
        // Create a specific detailview DTO object and use it as factory to create DetailView for each DF test type
        public override DetailViewDTO GetViewConfigDTO<T>(T ddo)
        {
            DetailViewDTO dto = new DetailViewDTO();

            CommonRecordDetailView<T> commonfactory = null;
            // Typed as DFCommonDetailView so the switch cases below can be assigned to it;
            // commonfactory serves the failed path and the unmatched-type fallback.
            DFCommonDetailView<T> factory = null;

            // The failed check comes before the type switch, so a failed record gets the QCC
            // layout whatever its TestTypeName holds.
            if (ddo is FailedTestRecordDDO)
            {
                commonfactory = new DFQCCDetailView<T>(ddo);                

                dto.Elements = commonfactory.GetDataElements();
                dto.GroupCount = commonfactory.GetGroupCount();
                dto.QCCElements = commonfactory.GetQCCDataElements();
                dto.QCCGroupCount = commonfactory.GetQCCGroupCount();

                dto.ExtraGroupCount = commonfactory.GetExtraGroupCount();
                // ExtraItemElements is filled only on the failed path, from ddo.ExtraItems taken
                // in their list order.
                dto.ExtraItemElements = ExtraItemDDODTO(ddo.ExtraItems);

                return dto;
            }
            else
            {
                switch (ddo.TestTypeName)
                {
                    case "PATIENT":
                        factory = new DFPatientDetailView<T>(ddo);
                        break;
                    case "CONTROL":
                        factory = new DFControlDetailView<T>(ddo);
                        break;
                    case "CALVER_CONTROL":
                        factory = new DFCalVerDetailView<T>(ddo);
                        break;
                    case "PROFICIENCY":
                        factory = new DFProficiencyDetailView<T>(ddo);
                        break;
                    case "EQC":
                        factory = new DFSimulatorDetailView<T>(ddo);
                        break;
                    case "TRAINING":
                        factory = new DFTrainingDetailView<T>(ddo);
                        break;
                }

                // On this path only Elements and GroupCount are set; the QCC and extra fields keep
                // whatever values DetailViewDTO gives them when it is created.
                if (factory != null)
                {
                    dto.Elements = factory.GetDataElements();
                    dto.GroupCount = factory.GetGroupCount();
                }
                else
                {
                    // No DF view matched the type name, so fall back to the QCC layout.
                    commonfactory = new DFQCCDetailView<T>(ddo);
                    dto.Elements = commonfactory.GetDataElements();
                    dto.GroupCount = commonfactory.GetGroupCount();
                }

                return dto;
            }
        }

        /// <summary>
        /// Copies each extra item into a TestRecordExtraItemDTO. The DTO's Name comes from the
        /// item's DisplayName rather than its internal Name, and Value is copied unchanged. List
        /// order is kept, and an empty input gives an empty list.
        /// </summary>
        public List<TestRecordExtraItemDTO> ExtraItemDDODTO(List<ExtraItemDDO> extraitems)
        {
            List<TestRecordExtraItemDTO> dtolist = new List<TestRecordExtraItemDTO>();

            foreach (ExtraItemDDO ddo in extraitems)
            {
                TestRecordExtraItemDTO dto = new TestRecordExtraItemDTO()
                {
                    Name = ddo.DisplayName,
                    Value = ddo.Value
                };

                dtolist.Add(dto);
            }

            return dtolist;
        }
    }
}
