/*
 * Builds the DetailViewDTO for a Piccolo test record from a Piccolo detail-view class. A failed
 * record is handled first and gets the QCC view, whose element lists, group counts and extra items
 * all go into the DTO. Any other record is matched on TestTypeName, and this switch names layouts
 * only for PATIENT and EQC.
 */
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using System.Collections.Generic;

namespace Cytebex.POC.DM.TestResultsServerUIService
{
    public class PiccoloResultDetailReader : ResultDetailReader
    {
        public override DetailViewDTO GetViewConfigDTO<T>(T ddo)
        {
            DetailViewDTO dto = new DetailViewDTO();

            CommonRecordDetailView<T> factory = null;

            if (ddo is FailedTestRecordDDO)
            {
                factory = new PiccoloQCCDetailView<T>(ddo);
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
                switch (ddo.TestTypeName)
                {
                    case "PATIENT":
                        factory = new PiccoloPatientDetailView<T>(ddo);
                        break;
                    case "EQC":
                        {
                            factory = new PiccoloSimulatorDetailView<T>(ddo);
                            break;
                        }

                }
                // Only Elements and GroupCount come from the view on the non-failed path; the QCC
                // and extra fields are not set here.
                dto.Elements = factory.GetDataElements();
                dto.GroupCount = factory.GetGroupCount();

                return dto;

            }
        }

        /// <summary>
        /// Maps extra items the same way as the DF reader's helper: DisplayName becomes Name, Value
        /// is copied as is, and input order is kept.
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
