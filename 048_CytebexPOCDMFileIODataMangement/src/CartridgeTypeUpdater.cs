/*
 * Updates stored cartridge types from parsed file rows. Load first fills _InputDate from every
 * row, then passes each one to _LoadRow. _LoadRow finds the stored type by name, copies the row's
 * QC timing, schedule and RCM settings onto it, marks it updated and saves it. The returned count
 * is the number of types that were actually matched and saved.
 */
namespace Cytebex.POC.DM.FileIODataMangement
{
    using System.Collections.Generic;
	using System.Linq;
    using Cytebex.POC.Common.DataProvider;
    using Cytebex.POC.Framework;

    public class CartridgeTypeUpdater : BaseDataLoader
    {
        private List<CartridgeType> _InputDate = new List<CartridgeType>();

        public override int Load(FileEntity entity)
        {
            int count = 0;

            // A single accessor is shared by every row and disposed after the loop.
            DataAccessor da = new DataAccessor();
            _FillInputData(entity.ContentData);

            foreach (var row in this._InputDate)
            {
                count += this._LoadRow(row, da);
            }

            da.Dispose();

            return count;
        }

        /// <summary>
        /// A type name with no match in the store is skipped and counts as no row loaded.
        /// </summary>
        private int _LoadRow(CartridgeType row, DataAccessor da)
        {
            CartridgeTypeDO typeDO = da.LoadQuery<CartridgeTypeDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                .Where(c => c.Name == row.Name).FirstOrDefault();

            if (typeDO == null)
            {
                return 0;
            }

            // Every setting is copied, including nulls and empty strings, so an empty cell clears
            // the stored value.
            typeDO.GracePeriodHours = row.GracePeriodHours;
            typeDO.QCDueWarning = row.QCDueWarning;
            typeDO.InitialQCTimeWindow = row.InitialQCTimeWindow;
            typeDO.TestingDueTime = row.TestingDueTime;
            typeDO.AfterInitialPassAction = row.AfterInitPassOption;
            typeDO.RCMInitialCriteriaSetupActive = row.RCMInitialCriteriaSetupActive;
            typeDO.RCMPeriodicCriteriaSetupActive = row.RCMPeriodicCriteriaSetupActive;
            typeDO.RCMSchedule = row.RCMSchedule;
            typeDO.SetState(DOState.Updated);
            da.SaveChanges(typeDO);

            return 1;
        }
        
        /// <summary>
        /// Columns 1 to 3 must be whole numbers, or int.Parse throws; an empty cell gives null.
        /// </summary>
        private void _FillInputData(List<List<string>> data)
        {
            CartridgeType row;
            foreach (List<string> dr in data)
            {
                row = new CartridgeType();
                row.Name = dr[0];
                row.InitialQCTimeWindow = string.IsNullOrEmpty(dr[1]) ? (int?)null : int.Parse(dr[1]);
                row.QCDueWarning = string.IsNullOrEmpty(dr[2]) ? (int?)null : int.Parse(dr[2]);
                row.GracePeriodHours = string.IsNullOrEmpty(dr[3]) ? (int?)null : int.Parse(dr[3]);
                row.AfterInitPassOption = dr[4];
                row.TestingDueTime = dr[5];
                // Only the exact text "1" sets the flag; "true", "0" and an empty cell all give
                // false.
                row.RCMInitialCriteriaSetupActive = dr[6] == "1" ? true : false;
                row.RCMPeriodicCriteriaSetupActive = dr[7] == "1" ? true : false;
                row.RCMSchedule = dr[8];

                _InputDate.Add(row);
            }
        }
    }
}
