/*
 * Configures the inherited ADOOtherRecordSearch logic for the DM_V_DeviceOperator view with alias
 * dev, no ordering and unchanged filters. Unlike the ID-keyed searches, its column list has no ID
 * entry, and the count runs over OperatorPKID instead. Its nineteen columns return operator
 * identity and validity dates, permission and password text, and update-time and CUD code pairs
 * for operator, location and certification records.
 */
using System.Collections.Generic;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.SQLDataEntity;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Common.SQLDataAccess;
namespace Cytebex.POC.DM.SQLDataAcess
{
    public class DeviceOperatorDDOSearch : ADOOtherRecordSearch
    {

        protected override string GetFromClauseAlias()
        {
            return "dev";
        }

        protected override string GetSelectedTarget()
        {
            // Shared with DeviceOperatorIDDDOSearch, which reads the same bracketed view with a
            // single column.
            return "[DM_V_DeviceOperator]";
        }

        protected override string GetOrderByClause(ADOCommonSearch.SQLSelectRecordType recordType)
        {
            return "";
        }

        protected override List<List<BaseDO>> GetLevel1Filters(List<List<BaseDO>> filters)
        {
            return filters;

        }


        protected override string GetSelectCountSelectedPart()
        {
            // Counts dev.OperatorPKID because the column list holds no ID; SQL count over a column
            // skips NULL values.
            return "select count(" + GetFromClauseAlias() + ".OperatorPKID)";
        }

        protected override SelectCmd[] GetSelectedColDef()
        {
            // The three CUD code columns are read as SMALLINT and the six date and time columns as
            // DTOFFSET; Active is text, not a boolean.
            SelectCmd[] selectedCol = {
                new SelectCmd() {ColName="OperatorID", ColType=ColTypeDef.ST }, 
                new SelectCmd() {ColName="FirstName", ColType=ColTypeDef.ST }, 
                new SelectCmd() {ColName="MiddleName", ColType=ColTypeDef.ST }, 
                new SelectCmd() {ColName="LastName", ColType=ColTypeDef.ST }, 
                new SelectCmd() {ColName="ActiveDate", ColType=ColTypeDef.DTOFFSET }, 
                new SelectCmd() {ColName="ExpirationDate", ColType=ColTypeDef.DTOFFSET }, 
                new SelectCmd() {ColName="Permission", ColType=ColTypeDef.ST }, 
                new SelectCmd() {ColName="Password", ColType=ColTypeDef.ST }, 
                new SelectCmd() {ColName="OprLocationUpdateTime", ColType=ColTypeDef.DTOFFSET }, 
                new SelectCmd() {ColName="OprLocationCUDCode", ColType=ColTypeDef.SMALLINT }, 
                new SelectCmd() {ColName="OprUpdtateTime", ColType=ColTypeDef.DTOFFSET }, 
                new SelectCmd() {ColName="OprCUDCode", ColType=ColTypeDef.SMALLINT }, 
                new SelectCmd() {ColName="CertUpdateTime", ColType=ColTypeDef.DTOFFSET }, 
                new SelectCmd() {ColName="CertCUDCode", ColType=ColTypeDef.SMALLINT }, 
                new SelectCmd() {ColName="IncrIndicatorTime", ColType=ColTypeDef.DTOFFSET }, 
                new SelectCmd() {ColName="DeviceModelPKID", ColType=ColTypeDef.BIGINT }, 
                new SelectCmd() {ColName="OperatorPKID", ColType=ColTypeDef.BIGINT }, 
                new SelectCmd() {ColName="FacilityLocPKID", ColType=ColTypeDef.BIGINT }, 
                new SelectCmd() { ColName="Active", ColType=ColTypeDef.ST }

            };
            return selectedCol;
        }

       

    }
}
