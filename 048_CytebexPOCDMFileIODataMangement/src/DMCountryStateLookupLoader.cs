/*
 * Adds country and state lookup records from parsed rows, each with a name, a label, a type and an
 * optional parent name. Load skips a row when a record of that name already exists with the same
 * parent name, and sends every other row to _LoadRow. _LoadRow links a record to its parent. When
 * the store has no such parent yet, it first loads the parent row from the same input.
 */
namespace Cytebex.POC.DM.FileIODataMangement
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Cytebex.POC.Common.DataProvider;
    using Cytebex.POC.DM.Utilities;
    using Cytebex.POC.Framework;

    public class DMCountryStateLookupLoader : BaseDataLoader
    {
        private List<LookUpDataRow> _InputDate = new List<LookUpDataRow>();

        public override int Load(FileEntity entity)
        {
            int count = 0;
            DataAccessor da = new DataAccessor();
            _FillInputData(entity.ContentData);

            foreach (var row in this._InputDate)
            {
                DMCountryStateLookupDO doInDb =
                  da.LoadQuery<DMCountryStateLookupDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                  .Where(c => c.Name == row.Name).FirstOrDefault();

                if (doInDb != null)
                {
                    // A null parent and an empty parent name both count as "", so a top-level row
                    // matches a top-level record.
                    string parName = doInDb.Parent == null ? "" : doInDb.Parent.Name;
                    string parNameInExcel = string.IsNullOrEmpty(row.ParentName) ? "" : row.ParentName;
                    if (parName == parNameInExcel)
                    {
                        continue;
                    }
                }

                // A row whose name already exists under a different parent reaches this point and
                // is saved as an extra record, not as a change to the existing one.
                count += this._LoadRow(row, da);
            }

            return count;
        }

        private int _LoadRow(LookUpDataRow row, DataAccessor da)
        {
            DMCountryStateLookupDO typeDO = (DMCountryStateLookupDO)this._CreateDO(row, null);
            if (string.IsNullOrEmpty(row.ParentName))
            {
                da.SaveChanges(typeDO);
                return 1;
            }

            DMCountryStateLookupDO parentDO =
              da.LoadQuery<DMCountryStateLookupDO>(System.Data.Objects.MergeOption.OverwriteChanges)
              .Where(c => c.Name == row.ParentName).FirstOrDefault();

            if (parentDO == null)
            {
                // The parent row must be in the input, or First throws. Loading it here does not
                // add to the count, and when the loop reaches that row later, the check in Load
                // skips it.
                var pRow = this._InputDate.Where(c => c.Name == row.ParentName).First();
                this._LoadRow(pRow, da);

                parentDO =
                  da.LoadQuery<DMCountryStateLookupDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                  .Where(c => c.Name == row.ParentName).FirstOrDefault();
            }

            typeDO.Parent = parentDO;
            da.SaveChanges(typeDO);

            return 1;
        }

        private BaseDO _CreateDO(LookUpDataRow row, BaseDO parentDO)
        {
            DMCountryStateLookupDO DO = new DMCountryStateLookupDO();

            DO.Name = row.Name;
            DO.Label = row.Label;
            DO.Type = row.Type;

            if (parentDO != null)
            {
                DO.Parent = (DMCountryStateLookupDO)parentDO;
            }

            return DO;
        }

        /// <summary>
        /// Reads cells 0 to 3, so each row needs at least four cells.
        /// </summary>
        private void _FillInputData(List<List<string>> data)
        {
            LookUpDataRow row;
            foreach (List<string> dr in data)
            {
                row = new LookUpDataRow();
                row.Name = dr[0];
                row.Label = dr[1];
                row.Type = dr[2];
                row.ParentName = dr[3];

                _InputDate.Add(row);
            }
        }
    }
}
