/*
 * Narrows the failed-record search to seven columns for a count report: ID, operator, location,
 * facility, department, device and QCCCode. It does not call the base column list, so no base
 * columns are included. Four of the columns carry fillers from InCacheValueSearch.
 */
using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class QCCReport4CountDDOSearch : ADOFailedRecordDDO2Search
    {
        protected override SelectCmd[] GetSelectedColDef()
        {
            // OperatorPKID, LocationPKID and DevicePKID use DataFiller. QCCCode uses
            // DataFillerByCode with FillQCCInfo, the same filler ADODFFailedRecord2Search attaches
            // to QCCCode. FacilityPKID and DeptPKID have none.
            var selectedCol = new List<SelectCmd>
            {               
                new SelectCmd()
                {
                    ColName = "ID",
                    ColType = ColTypeDef.BIGINT
                },                         
                new SelectCmd()
                {
                    ColName = "OperatorPKID",
                    ColType = ColTypeDef.BIGINT,
                    DataFiller = InCacheValueSearch.FillOperatorData
                },
                new SelectCmd()
                 {
                    ColName = "LocationPKID",
                    ColType = ColTypeDef.BIGINT,
                    DataFiller = InCacheValueSearch.FillLocationData
                },
                new SelectCmd()
               {
                    ColName = "FacilityPKID",
                    ColType = ColTypeDef.BIGINT
                },
                new SelectCmd()
                {
                    ColName = "DeptPKID",
                    ColType = ColTypeDef.BIGINT
                },
                new SelectCmd()
                {
                    ColName = "DevicePKID",
                    ColType = ColTypeDef.BIGINT,
                    DataFiller = InCacheValueSearch.FillDeviceData
                },                              
                new SelectCmd()
                {
                    ColName = "QCCCode",
                    ColType = ColTypeDef.ST,
                    DataFillerByCode = InCacheValueSearch.FillQCCInfo
                }
            };
            return selectedCol.ToArray();
        }
    }
}
