/*
 * Picks a STAT-notes view for a test record based on its TestTypeName and copies that view's
 * elements and group count into a new DetailViewDTO. The abstract base fixes the generic signature
 * that facades call through IResultSTATNotesReader. The view is built fresh on each call, so no
 * state is shared between calls.
 */
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TestResultsServerUIService
{
    public abstract class ResultSTATNotesReader : IResultSTATNotesReader
    {
        public abstract DetailViewDTO GetViewConfigDTO<T>(T ddo)
            where T : CommonTestRecordDDO;
    }

    public class DFResultSTATNotesReader : ResultSTATNotesReader
    {

        #region View configure
        public override DetailViewDTO GetViewConfigDTO<T>(T ddo)
        {
            DetailViewDTO viewDTO = new DetailViewDTO();

            DFCommonSTATNotesView<T> extraDataView = null;
            // The match is exact and case-sensitive on the type name string. Note that "EQC" is
            // served by the simulator view.
            switch (ddo.TestTypeName)
            {
                case "PATIENT":
                    extraDataView = new DFPatientSTATNotesView<T>(ddo);
                    break;
                case "CONTROL":
                    extraDataView = new DFControlSTATNotesView<T>(ddo);
                    break;

                case "CALVER_CONTROL":
                    extraDataView = new DFCalVerSTATNotesView<T>(ddo);
                    break;
                case "PROFICIENCY":
                    extraDataView = new DFProficiencySTATNotesView<T>(ddo);
                    break;
                case "EQC":
                    extraDataView = new DFSimulatorSTATNotesView<T>(ddo);
                    break;
                case "TRAINING":
                    extraDataView = new DFTrainingSTATNotesView<T>(ddo);
                    break;
                // For any other TestTypeName, extraDataView stays null, and dereferencing it below
                // throws NullReferenceException.
                default:
                    break;

            }
            // The elements are read before the group count; both come from the same view instance
            // built above.
            viewDTO.Elements = extraDataView.GetDataElements();
            viewDTO.GroupCount = extraDataView.GetGroupCount();
            return viewDTO;

        }
        #endregion
    }
}
