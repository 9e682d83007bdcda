using System;
using System.Linq;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TestResultsServerUIService
{
    /// <summary>
    /// Base class of Result Extra Data Reader. It reads data from a test record to a DetailViewDTO.
    /// </summary>
    public abstract class ResultExtraDataReader : IResultExtraDataReader
    {
        #region IResultExtraDataReader members

        /// <summary>
        /// Gets the RecordView Configuration of the specific Device Model
        /// </summary>
        /// <typeparam name="T">Extra Data Type</typeparam>
        /// <param name="ddo">The Extra Data to process</param>
        public abstract DetailViewDTO GetViewConfigDTO<T>(T ddo) where T : CommonTestRecordDDO;


        #endregion
    }

    /// <summary>
    /// Builds the extra-data view for DF records, with the layout chosen by test type.
    /// </summary>
    public class DFResultExtraDataReader : ResultExtraDataReader
    {
        public override DetailViewDTO GetViewConfigDTO<T>(T ddo)
        {
            DetailViewDTO result = new DetailViewDTO();
            DFCommonExtraDataView<T> viewObj = null;
            // Any test type other than these six leaves viewObj null, so the call after the switch
            // throws NullReferenceException.
            switch (ddo.TestTypeName)
            {
                case "PATIENT":
                    viewObj = new DFPatientExtraDataView<T>(ddo);
                    break;
                case "CONTROL":
                    viewObj = new DFControlExtraDataView<T>(ddo);
                    break;
                case "CALVER_CONTROL":
                    viewObj = new DFCalVerExtraDataView<T>(ddo);
                    break;
                case "PROFICIENCY":
                    viewObj = new DFProficiencyExtraDataView<T>(ddo);
                    break;
                case "EQC":
                    viewObj = new DFSimulatorExtraDataView<T>(ddo);
                    break;
                case "TRAINING":
                    viewObj = new DFTrainingExtraDataView<T>(ddo);
                    break;
            }
            // The group count comes from the chosen view, so each test type can report its own
            // number of groups.
            result.Elements = viewObj.GetDataElements();
            result.GroupCount = viewObj.GetGroupCount();
            return result;
        }

    }

  
}
