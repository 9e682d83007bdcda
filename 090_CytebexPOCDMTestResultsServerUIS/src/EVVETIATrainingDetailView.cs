/*
 * Builds the detail rows for a training record: only the excluded-from-reports and cartridge-lot
 * rows, in that order, with the same group counts as the proficiency view.
 */
using Cytebex.POC.DM.Framework;
using System.Collections.Generic;

namespace Cytebex.POC.DM.TestResultsServerUIService
{
    public class EVVETIATrainingDetailView<T> : CommonQCRecordDetailView<T>
        where T : CommonTestRecordDDO
    {
        public EVVETIATrainingDetailView(T ddo)
        {
            _DDO = ddo;
        }

        #region A) Intialization

        #region  Group Properties

        #region A. Basic Info Table

        #endregion A. Basic Info Table

        #region Methods - Group Methods

        public override int GetGroupCount() { return 3; }
        public override int GetQCCGroupCount() { return 1; }
        public override int GetExtraGroupCount() { return 3; }

        #endregion Methods - Group Methods

        #endregion Properties - Group Properties

        #endregion Initialization

        /// <summary>
        /// Adds no alert, device or operator rows, so the returned list always holds exactly two
        /// elements.
        /// </summary>
        protected override List<DataElement> GetTestTypeElements()
        {
            var list = new List<DataElement>
            { ExcludedFromReports,
              CartridgeLot};

            return list;
        }
    }
}
