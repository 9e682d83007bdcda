/*
 * Gives the inherited ADOOtherRecordSearch logic what it needs to query the DM_V_DeviceEvents
 * view: alias dev, no ordering, unchanged filters and a count of dev.ID. Its seventeen columns
 * describe each event together with the device, location, facility, department and operator keys
 * it relates to, and its acknowledgement state.
 */
using System.Collections.Generic;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.SQLDataEntity;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Common.SQLDataAccess;
namespace Cytebex.POC.DM.SQLDataAcess
{
   public class DeviceEventsDDOSearch : ADOOtherRecordSearch
    {

        protected override string GetFromClauseAlias()
        {
            return "dev";
        }

        protected override string GetSelectedTarget()
        {
            // The view name is in square brackets, the SQL Server form of a delimited identifier,
            // unlike the unbracketed names in most sibling searches.
            return "[DM_V_DeviceEvents]";
        }

        protected override string GetOrderByClause(ADOCommonSearch.SQLSelectRecordType recordType)
        {
            // No ordering text for any record type.
            return "";
        }

        protected override List<List<BaseDO>> GetLevel1Filters(List<List<BaseDO>> filters)
        {
            // The same list instance is returned unchanged.
            return filters;

        }


        protected override string GetSelectCountSelectedPart()
        {
            // Gives select count(dev.ID) via GetFromClauseAlias.
            return "select count(" + GetFromClauseAlias() + ".ID)";
        }

        protected override SelectCmd[] GetSelectedColDef()
        {
            // EventDateTime and AcknowledgedDateTime are read as DTOFFSET, Acknowledged as BL, and
            // every key column as BIGINT.
            SelectCmd[] selectedCol = {
                new SelectCmd() {ColName="ID", ColType=ColTypeDef.BIGINT }, 
                new SelectCmd() {ColName="EventName", ColType=ColTypeDef.ST }, 
                new SelectCmd() {ColName="EventType", ColType=ColTypeDef.ST }, 
                new SelectCmd() {ColName="Severity", ColType=ColTypeDef.ST }, 
                new SelectCmd() {ColName="EventDateTime", ColType=ColTypeDef.DTOFFSET }, 
                new SelectCmd() {ColName="DeviceModelName", ColType=ColTypeDef.ST }, 
                new SelectCmd() {ColName="DeviceModelDescription", ColType=ColTypeDef.ST }, 
                new SelectCmd() {ColName="DeviceModelPKID", ColType=ColTypeDef.BIGINT }, 
                new SelectCmd() {ColName="SerialID", ColType=ColTypeDef.ST }, 
                new SelectCmd() {ColName="DevicePKID", ColType=ColTypeDef.BIGINT }, 
                new SelectCmd() {ColName="LocationPKID", ColType=ColTypeDef.BIGINT }, 
                new SelectCmd() {ColName="FacilityPKID", ColType=ColTypeDef.BIGINT }, 
                new SelectCmd() {ColName="DeptPKID", ColType=ColTypeDef.BIGINT }, 
                new SelectCmd() {ColName="OperatorPKID", ColType=ColTypeDef.BIGINT }, 
                new SelectCmd() {ColName="Acknowledged", ColType=ColTypeDef.BL }, 
                new SelectCmd() {ColName="AcknowledgedBy", ColType=ColTypeDef.ST }, 
                new SelectCmd() {ColName="AcknowledgedDateTime", ColType=ColTypeDef.DTOFFSET }
            };
            return selectedCol;
        }

       

    }
}
