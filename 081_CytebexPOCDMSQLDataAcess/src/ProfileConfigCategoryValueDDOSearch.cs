/*
 * Gives the inherited ADOOtherRecordSearch logic what it needs to search the
 * DM_V_ProfileConfigCategoryValueDDO view: alias dev, no ordering, filters passed through and a
 * count of dev.ID. Its twenty columns link a profile and device model to category headers, config
 * items and chosen options. They also carry parameter names and descriptions, the UI type, and the
 * group and item display orders.
 */
using System.Collections.Generic;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.SQLDataEntity;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Common.SQLDataAccess;
namespace Cytebex.POC.DM.SQLDataAcess
{
    public class ProfileConfigCategoryValueDDOSearch : ADOOtherRecordSearch
    {

        protected override string GetFromClauseAlias()
        {
            return "dev";
        }

        protected override string GetSelectedTarget()
        {
            return "DM_V_ProfileConfigCategoryValueDDO";
        }

        /// <summary>
        /// Empty for every record type, so this class adds no ordering.
        /// </summary>
        protected override string GetOrderByClause(ADOCommonSearch.SQLSelectRecordType recordType)
        {
            return "";
        }

        /// <summary>
        /// Returns the caller's list as it is; no filter is held back, unlike in DeviceDDOSearch.
        /// </summary>
        protected override List<List<BaseDO>> GetLevel1Filters(List<List<BaseDO>> filters)
        {
            return filters;

        }


        protected override string GetSelectCountSelectedPart()
        {
            // Built from the alias: select count(dev.ID).
            return "select count(" + GetFromClauseAlias() + ".ID)";
        }

        protected override SelectCmd[] GetSelectedColDef()
        {
            // A fresh array is returned on each call; the eight key columns are BIGINT,
            // ItemDisplayOrder and GroupDisplayOrder are INT, and the rest are text.
            SelectCmd[] selectedCol = {
                new SelectCmd() {ColName="ID", ColType=ColTypeDef.BIGINT }, 
                new SelectCmd() {ColName="ConfigCategoryHeaderPKID", ColType=ColTypeDef.BIGINT }, 
                new SelectCmd() {ColName="DeviceTypeConfigItemPKID", ColType=ColTypeDef.BIGINT }, 
                new SelectCmd() {ColName="DeviceModelConfigItemPKID", ColType=ColTypeDef.BIGINT }, 
                new SelectCmd() {ColName="ConfigCategoryTypePKID", ColType=ColTypeDef.BIGINT }, 
                new SelectCmd() {ColName="CategoryTypeDescription", ColType=ColTypeDef.ST }, 
                new SelectCmd() {ColName="ProfilePKID", ColType=ColTypeDef.BIGINT }, 
                new SelectCmd() {ColName="DeviceModelPKID", ColType=ColTypeDef.BIGINT }, 
                new SelectCmd() {ColName="DeviceModelDescription", ColType=ColTypeDef.ST }, 
                new SelectCmd() {ColName="CustomCategoryName", ColType=ColTypeDef.ST }, 
                new SelectCmd() {ColName="ConfigItemOptionPKID", ColType=ColTypeDef.BIGINT }, 
                new SelectCmd() {ColName="InstCode", ColType=ColTypeDef.ST }, 
                new SelectCmd() {ColName="DisplayValue", ColType=ColTypeDef.ST }, 
                new SelectCmd() {ColName="ParameterName", ColType=ColTypeDef.ST }, 
                new SelectCmd() {ColName="ParameterDescription", ColType=ColTypeDef.ST }, 
                new SelectCmd() {ColName="KeyValueType", ColType=ColTypeDef.ST }, 
                new SelectCmd() {ColName="UIType", ColType=ColTypeDef.ST }, 
                new SelectCmd() {ColName="ItemDisplayOrder", ColType=ColTypeDef.INT }, 
                new SelectCmd() {ColName="GroupDisplayOrder", ColType=ColTypeDef.INT }, 
                new SelectCmd() { ColName="GroupDescription", ColType=ColTypeDef.ST }
            };
            return selectedCol;
        }

       

    }
}
