/*
 * Searches the [DM_V_RCMQCRecord] view through the shared overrides of ADOOtherRecordSearch: alias
 * dev, filters passed through, no ordering, and a typed column list. Unlike most searches here it
 * has no ID column, so RCMQCRecordPKID heads the list and is the count target. The twenty-four
 * columns cover a cartridge lot, QC pass and due dates, QC result, operator and device, RCM phase
 * and schedule settings, and history frequency, grace period and credit window.
 */
using Cytebex.POC.DM.SQLDataEntity;
using Cytebex.POC.Framework;
using System.Collections.Generic;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class RCMQCRecordDDOSearch : ADOOtherRecordSearch
    {
        protected override string GetFromClauseAlias()
        {
            return "dev";
        }

        protected override string GetSelectedTarget()
        {
            return "[DM_V_RCMQCRecord]";
        }


        /// <summary>
        /// Returns no ordering for any record type.
        /// </summary>
        protected override string GetOrderByClause(SQLSelectRecordType recordType)
        {
            return "";
        }

        protected override List<List<BaseDO>> GetLevel1Filters(List<List<BaseDO>> filters)
        {
            // Returns the filter groups unchanged.
            return filters;
        }

        protected override string GetSelectCountSelectedPart()
        {
            // Yields "select count(dev.RCMQCRecordPKID)", counting on the same key that heads the
            // column list.
            return "select count(" + GetFromClauseAlias() + ".RCMQCRecordPKID)";
        }

        protected override SelectCmd[] GetSelectedColDef()
        {
            // LastQCPassDate is DTOFFSET, while CreditWindowStartDTT, QCDueDTT, CompleteDate and
            // QCTestTime are DT. Credited and QCResultStatus are BL, and the window, warning and
            // grace-period values are INT.
            SelectCmd[] arrSelectCmd =
            {
                new SelectCmd() { ColName = "RCMQCRecordPKID", ColType = ColTypeDef.BIGINT},
                new SelectCmd() { ColName = "CartridgeLotPKID", ColType = ColTypeDef.BIGINT},
                new SelectCmd() { ColName = "LotNum", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "CartridgeTypeName", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "LastQCPassDate", ColType = ColTypeDef.DTOFFSET},
                new SelectCmd() { ColName = "CreditWindowStartDTT", ColType = ColTypeDef.DT},
                new SelectCmd() { ColName = "QCDueDTT", ColType = ColTypeDef.DT},
                new SelectCmd() { ColName = "Credited", ColType = ColTypeDef.BL},
                new SelectCmd() { ColName = "CompleteDate", ColType = ColTypeDef.DT},
                new SelectCmd() { ColName = "QCTestTime", ColType = ColTypeDef.DT},
                new SelectCmd() { ColName = "OperatorName", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "DeviceSerialNum", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "QCResultStatus", ColType = ColTypeDef.BL},
                new SelectCmd() { ColName = "ControlTypeName", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "DeviceModel", ColType = ColTypeDef.ST},                
                new SelectCmd() { ColName = "RCMPhase", ColType = ColTypeDef.ST},                
                new SelectCmd() { ColName = "InitialQCTimeWindow", ColType = ColTypeDef.INT},                
                new SelectCmd() { ColName = "QCDueWarning", ColType = ColTypeDef.INT},                
                new SelectCmd() { ColName = "GracePeriodHours", ColType = ColTypeDef.INT},                
                new SelectCmd() { ColName = "RCMSchedule", ColType = ColTypeDef.ST},                
                new SelectCmd() { ColName = "RCMHistoryPKID", ColType = ColTypeDef.BIGINT},                
                new SelectCmd() { ColName = "HistoryFrequency", ColType = ColTypeDef.ST},                
                new SelectCmd() { ColName = "HistoryGracePeriod", ColType = ColTypeDef.INT},                
                new SelectCmd() { ColName = "HistoryCreditWindow", ColType = ColTypeDef.INT}                                        
            };
            return arrSelectCmd;
        }
    }
}
