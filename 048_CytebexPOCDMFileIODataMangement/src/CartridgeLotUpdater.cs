/*
 * Updates stored cartridge lots from parsed file rows. Load turns every row into a CartridgeLot
 * through _FillInputData, then hands each one to _LoadRow. _LoadRow finds the stored lot by lot
 * number and overwrites its status, tracking status and dates. Date cells may be relative day
 * offsets from now, which _ParseRelativeDate resolves. The returned count includes rows whose lot
 * number matched nothing.
 */
namespace Cytebex.POC.DM.FileIODataMangement
{
    using System;
    using System.Collections.Generic;
	using System.Linq;
    using Cytebex.POC.Common.DataProvider;
    using Cytebex.POC.DM.Utilities;
    using Cytebex.POC.Framework;

    public class CartridgeLotUpdater : BaseDataLoader
    {
        private List<CartridgeLot> _InputDate = new List<CartridgeLot>();

        public override int Load(FileEntity entity)
        {
            int count = 0;

            DataAccessor da = new DataAccessor();
            _FillInputData(entity.ContentData);

            foreach (var row in this._InputDate)
            {
                this._LoadRow(row, da);
                count++;
            }

            da.Dispose();

            return count;
        }

        private int _LoadRow(CartridgeLot row, DataAccessor da)
        {
            CartridgeLotDO lotDO = da.LoadQuery<CartridgeLotDO>(System.Data.Objects.MergeOption.OverwriteChanges)
              .Where(c => c.LotNum == row.LotNo).FirstOrDefault();

            if (lotDO != null)
            {
                lotDO.RCMStatus = row.RCMStatus;
                // An empty tracking status cell keeps the stored value; a name with no match sets
                // the reference to null.
                if (!string.IsNullOrEmpty(row.RCMTrackingStatus))
                {
                    lotDO.RCMTrackingStatus = da.LoadQuery<RCMTrackingStatusDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                        .Where(x => x.Name == row.RCMTrackingStatus).FirstOrDefault();
                }

                // These are written even when null, so an empty date cell clears the stored date.
                lotDO.LastQCPassDate = row.LastQCPassDate;
                lotDO.NextQCDueDate = row.NextQCDueDate;
                lotDO.RCMCreditWindowStartDTT = row.RCMCreditWindowStartDTT;

                lotDO.SetState(DOState.Updated);
                da.SaveChanges(lotDO);
            }

            return 1;
        }
        
        /// <summary>
        /// Reads cells 0, 12, 13, 14, 22 and 23, so each row needs at least 24 cells or indexing
        /// throws.
        /// </summary>
        private void _FillInputData(List<List<string>> data)
        {
            CartridgeLot row;
            foreach (List<string> dr in data)
            {
                row = new CartridgeLot();
                row.LotNo = dr[0];
                row.RCMStatus = dr[22];
                row.RCMTrackingStatus = dr[23];

                if (!string.IsNullOrEmpty(dr[12]))
                {
                    row.LastQCPassDate = this._ParseRelativeDate(dr[12]);
                }

                if (!string.IsNullOrEmpty(dr[13]))
                {
                    row.NextQCDueDate = this._ParseRelativeDate(dr[13]);
                }

                if (!string.IsNullOrEmpty(dr[14]))
                {
                    row.RCMCreditWindowStartDTT = this._ParseRelativeDate(dr[14]);
                }

                _InputDate.Add(row);
            }
        }

        /// <summary>
        /// Resolves "0" to now, "-N" to N days before now and "+N" to N days after, keeping the
        /// current time of day; for example, "+3" at 10:15 on the 1st gives 10:15 on the 4th. Any
        /// other non-empty text is parsed by DateUtilities as a date at 00:00. An offset must be a
        /// whole number, or int.Parse throws.
        /// </summary>
        private DateTime? _ParseRelativeDate(string dtt)
        {
            if (dtt == "0")
            {
                return DateTime.Now;
            }
            else if (dtt.StartsWith("-"))
            {
                DateTime now = DateTime.Now;
                string numStr = dtt.Substring(1);
                int days = int.Parse(numStr);
                days = -days;

                DateTime newDtt = now.AddDays(days);

                return newDtt;
            }
            else if (dtt.StartsWith("+"))
            {
                DateTime now = DateTime.Now;
                string numStr = dtt.Substring(1);
                int days = int.Parse(numStr);

                DateTime newDtt = now.AddDays(days);
                return newDtt;
            }
            else if (!string.IsNullOrEmpty(dtt))
            {
                return DateUtilities.ConvertToDateTime(dtt, "00:00");
            }

            return null;
        }
    }
}
