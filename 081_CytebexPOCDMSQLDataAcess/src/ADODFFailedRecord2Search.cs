/*
 * Extends the base failed-record search's column list with four more columns. The base columns
 * come first and the new ones are appended after them.
 */
using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.DM.SQLDataAcess
{   
    public class ADODFFailedRecord2Search : ADOFailedRecordDDO2Search
    {
        protected override SelectCmd[] GetSelectedColDef()
        {
            // The base definitions are copied into a new list so extra columns can be appended
            // without changing the array the base returns.
            var selectedCol = (from c in base.GetSelectedColDef() select c).ToList();
            var tmpList = new List<SelectCmd>()
            {
                new SelectCmd()
                {
                    // QCCCode and QCCDescription set DataFillerByCode rather than DataFiller, each
                    // with its own InCacheValueSearch filler.
                    ColName = "QCCCode",
                    ColType = ColTypeDef.ST,
                    DataFillerByCode = InCacheValueSearch.FillQCCInfo
                },
                new SelectCmd()
                {
                    ColName = "QCCDescription",
                    ColType = ColTypeDef.ST,
                    DataFillerByCode = InCacheValueSearch.FillQCCShortDesc
                },
                new SelectCmd()
                 {
                    ColName = "PatientID",
                    ColType = ColTypeDef.ST
                },
                 new SelectCmd()
                 {
                    ColName = "RecordKey",
                    ColType = ColTypeDef.ST
                }
            };

            selectedCol.AddRange(tmpList);
            return selectedCol.ToArray();
        }
    }
}
