/*
 * Configures a record search over the DM_V_ConfigCategoryDDO view by overriding the hooks of
 * ADOOtherRecordSearch, which builds the query from the pieces returned here. Every hook returns a
 * fixed value: the alias dev, no ORDER BY text, the incoming filters untouched, a count over the
 * ID column and twelve typed columns.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.SQLDataEntity;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Common.SQLDataAccess;
namespace Cytebex.POC.DM.SQLDataAcess
{
    public class ConfigCategoryDDOSearch : ADOOtherRecordSearch
    {

        protected override string GetFromClauseAlias()
        {
            return "dev";
        }

        protected override string GetSelectedTarget()
        {
            return "DM_V_ConfigCategoryDDO";
        }

        /// <summary>
        /// An empty string for every record type means this search adds no ordering of its own.
        /// </summary>
        protected override string GetOrderByClause(ADOCommonSearch.SQLSelectRecordType recordType)
        {
            return "";
        }

        /// <summary>
        /// Returns the same list instance, so no filter is held back here from the inherited filter
        /// handling.
        /// </summary>
        protected override List<List<BaseDO>> GetLevel1Filters(List<List<BaseDO>> filters)
        {
            return filters;

        }


        /// <summary>
        /// Reuses GetFromClauseAlias so the count uses the same alias as the rest of the query,
        /// giving select count(dev.ID).
        /// </summary>
        protected override string GetSelectCountSelectedPart()
        {
            return "select count(" + GetFromClauseAlias() + ".ID)";
        }

        protected override SelectCmd[] GetSelectedColDef()
        {
            SelectCmd[] selectedCol = {
                new SelectCmd() {ColName="ID", ColType=ColTypeDef.BIGINT }, 
                new SelectCmd() {ColName="ConfigCategoryItemPKID", ColType=ColTypeDef.BIGINT }, 
                new SelectCmd() {ColName="CategoryHeaderName", ColType=ColTypeDef.ST }, 
                new SelectCmd() {ColName="CategoryTypeName", ColType=ColTypeDef.ST }, 
                new SelectCmd() {ColName="DeviceModelPKID", ColType=ColTypeDef.BIGINT }, 
                new SelectCmd() {ColName="DeviceModelName", ColType=ColTypeDef.ST }, 
                new SelectCmd() {ColName="Assigned", ColType=ColTypeDef.ST }, 
                new SelectCmd() {ColName="Version", ColType=ColTypeDef.INT }, 
                new SelectCmd() {ColName="IsFactoryDefault", ColType=ColTypeDef.BL }, 
                new SelectCmd() {ColName="UpdateTime", ColType=ColTypeDef.DTOFFSET }, 
                new SelectCmd() {ColName="Localize", ColType=ColTypeDef.BL }, 
                new SelectCmd() {ColName="Updater", ColType=ColTypeDef.ST }

            };
            return selectedCol;
        }

       

    }
}
