/*
 * Describes the search over the DM_V_ConfigCategoryValueDDO view for the inherited
 * ADOOtherRecordSearch logic: alias dev, no ordering, filters passed on unchanged and a count of
 * dev.ID. Most of the class is its column list, thirty-one entries that pair each view column with
 * the ColTypeDef used to read it. DeviceModelConfigItemDefaultDDOSearch derives from this class
 * and overrides only the view name, so every other choice here, the column list included, applies
 * to that search as well.
 */
using System.Collections.Generic;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.SQLDataEntity;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Common.SQLDataAccess;
namespace Cytebex.POC.DM.SQLDataAcess
{
   public class ConfigCategoryValueDDOSearch : ADOOtherRecordSearch
    {

        protected override string GetFromClauseAlias()
        {
            return "dev";
        }

        /// <summary>
        /// Overridden by DeviceModelConfigItemDefaultDDOSearch; every other hook in this class is
        /// shared with that subclass.
        /// </summary>
        protected override string GetSelectedTarget()
        {
            return "DM_V_ConfigCategoryValueDDO";
        }

        /// <summary>
        /// No ORDER BY text is produced for any record type.
        /// </summary>
        protected override string GetOrderByClause(ADOCommonSearch.SQLSelectRecordType recordType)
        {
            return "";
        }

        /// <summary>
        /// The filter list is handed back as the same instance, unchanged.
        /// </summary>
        protected override List<List<BaseDO>> GetLevel1Filters(List<List<BaseDO>> filters)
        {
            return filters;

        }


        protected override string GetSelectCountSelectedPart()
        {
            // Built from GetFromClauseAlias, so with alias dev it yields select count(dev.ID); a
            // subclass that changes the alias changes the count with it.
            return "select count(" + GetFromClauseAlias() + ".ID)";
        }

        /// <summary>
        /// A new array is created on each call. DisabledByAttrib is read as BIGINT while its
        /// companion DisabledByAttribValue is text, and Min, Max and ColSpan are read as INT.
        /// </summary>
        protected override SelectCmd[] GetSelectedColDef()
        {
            SelectCmd[] selectedCol = {
                new SelectCmd() {ColName="ID", ColType=ColTypeDef.BIGINT }, 
                new SelectCmd() {ColName="ConfigCategoryHeaderPKID", ColType=ColTypeDef.BIGINT }, 
                new SelectCmd() {ColName="DeviceModelConfigItemPKID", ColType=ColTypeDef.BIGINT }, 
                new SelectCmd() {ColName="DeviceTypeConfigItemPKID", ColType=ColTypeDef.BIGINT }, 
                new SelectCmd() {ColName="ConfigCategoryItemPKID", ColType=ColTypeDef.BIGINT }, 
                new SelectCmd() {ColName="DeviceModelPKID", ColType=ColTypeDef.BIGINT }, 
                new SelectCmd() {ColName="ConfigItemOptionPKID", ColType=ColTypeDef.BIGINT }, 
                new SelectCmd() {ColName="InstCode", ColType=ColTypeDef.ST }, 
                new SelectCmd() {ColName="DisplayValue", ColType=ColTypeDef.ST }, 
                new SelectCmd() {ColName="ItemName", ColType=ColTypeDef.ST }, 
                new SelectCmd() {ColName="ItemDescription", ColType=ColTypeDef.ST }, 
                new SelectCmd() {ColName="ConfigCode", ColType=ColTypeDef.ST }, 
                new SelectCmd() {ColName="KeyValueType", ColType=ColTypeDef.ST }, 
                new SelectCmd() {ColName="UIType", ColType=ColTypeDef.ST }, 
                new SelectCmd() {ColName="ItemMarkupStyle", ColType=ColTypeDef.ST }, 
                new SelectCmd() {ColName="Min", ColType=ColTypeDef.INT }, 
                new SelectCmd() {ColName="Max", ColType=ColTypeDef.INT }, 
                new SelectCmd() {ColName="ColSpan", ColType=ColTypeDef.INT }, 
                new SelectCmd() {ColName="IsRequired", ColType=ColTypeDef.BL }, 
                new SelectCmd() {ColName="SetName", ColType=ColTypeDef.ST }, 
                new SelectCmd() {ColName="StakeholderText", ColType=ColTypeDef.ST }, 
                new SelectCmd() {ColName="LayoutPosition", ColType=ColTypeDef.ST }, 
                new SelectCmd() {ColName="DisabledByAttrib", ColType=ColTypeDef.BIGINT }, 
                new SelectCmd() {ColName="DisabledByAttribValue", ColType=ColTypeDef.ST }, 
                new SelectCmd() {ColName="SpecialInstruction", ColType=ColTypeDef.ST }, 
                new SelectCmd() {ColName="GroupDisplayOrder", ColType=ColTypeDef.INT }, 
                new SelectCmd() {ColName="ItemDisplayOrder", ColType=ColTypeDef.INT }, 
                new SelectCmd() {ColName="GroupName", ColType=ColTypeDef.ST }, 
                new SelectCmd() {ColName="GroupMarkupStyle", ColType=ColTypeDef.ST }, 
                new SelectCmd() {ColName="AllowChangeState", ColType=ColTypeDef.BL }, 
                new SelectCmd() {ColName="GroupLayoutGrid", ColType=ColTypeDef.ST },


            };
            return selectedCol;
        }

       

    }
}
