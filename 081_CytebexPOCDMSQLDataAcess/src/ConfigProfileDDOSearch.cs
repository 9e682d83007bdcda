/*
 * Points the inherited ADOOtherRecordSearch logic at the DM_V_ConfigProfileDDO view with the alias
 * dev, no ordering, unchanged filters and a count of dev.ID. The seven columns mix identifiers,
 * text and two default flags read as booleans.
 */
using System.Collections.Generic;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.SQLDataEntity;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Common.SQLDataAccess;
namespace Cytebex.POC.DM.SQLDataAcess
{
   public class ConfigProfileDDOSearch : ADOOtherRecordSearch
    {

        protected override string GetFromClauseAlias()
        {
            return "dev";
        }

        protected override string GetSelectedTarget()
        {
            return "DM_V_ConfigProfileDDO";
        }

        /// <summary>
        /// Empty for every record type, so no ordering is added here.
        /// </summary>
        protected override string GetOrderByClause(ADOCommonSearch.SQLSelectRecordType recordType)
        {
            return "";
        }

        /// <summary>
        /// Returns the caller's list itself; nothing is filtered out or rewritten.
        /// </summary>
        protected override List<List<BaseDO>> GetLevel1Filters(List<List<BaseDO>> filters)
        {
            return filters;

        }


        protected override string GetSelectCountSelectedPart()
        {
            // Composed from the alias, giving select count(dev.ID).
            return "select count(" + GetFromClauseAlias() + ".ID)";
        }

        protected override SelectCmd[] GetSelectedColDef()
        {
            // IsOrganizationDefault and IsFactoryDefault use ColTypeDef.BL; ID and
            // ConfigProfilePKID use BIGINT.
            SelectCmd[] selectedCol = {
                new SelectCmd() {ColName="ID", ColType=ColTypeDef.BIGINT }, 
                new SelectCmd() {ColName="InstCode", ColType=ColTypeDef.ST }, 
                new SelectCmd() {ColName="ConfigProfilePKID", ColType=ColTypeDef.BIGINT }, 
                new SelectCmd() {ColName="DeviceModelName", ColType=ColTypeDef.ST }, 
                new SelectCmd() {ColName="IsOrganizationDefault", ColType=ColTypeDef.BL }, 
                new SelectCmd() {ColName="IsFactoryDefault", ColType=ColTypeDef.BL }, 
                new SelectCmd() { ColName="Name", ColType=ColTypeDef.ST }


            };
            return selectedCol;
        }

       

    }
}
