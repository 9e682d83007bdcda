/*
 * Searches the [DM_V_OCMOprCmpCriteriaExport] view with the shared hook pattern: alias dev, a
 * count on dev.ID, filters passed through, no ordering, and ten typed columns. Apart from ID and
 * DeviceModelPKID, which are BIGINT, every column is a string (ST): operator names and ID, event
 * code, and subcategory and device model names and descriptions.
 */
using Cytebex.POC.DM.SQLDataEntity;
using Cytebex.POC.Framework;
using System.Collections.Generic;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class OCMOprCmpCriteriaExportDDOSearch : ADOOtherRecordSearch
    {
        protected override string GetFromClauseAlias()
        {
            return "dev";
        }

        protected override string GetSelectedTarget()
        {
            return "[DM_V_OCMOprCmpCriteriaExport]";
        }


        protected override string GetOrderByClause(SQLSelectRecordType recordType)
        {
            return "";
        }

        protected override List<List<BaseDO>> GetLevel1Filters(List<List<BaseDO>> filters)
        {
            return filters;
        }

        /// <summary>
        /// Expands to "select count(dev.ID)" by way of the alias method.
        /// </summary>
        protected override string GetSelectCountSelectedPart()
        {
            return "select count(" + GetFromClauseAlias() + ".ID)";
        }

        protected override SelectCmd[] GetSelectedColDef()
        {
            // DeviceModelPKID is the only key besides ID. The remaining entries are all ST.
            SelectCmd[] arrSelectCmd =
            {
                new SelectCmd() { ColName = "ID", ColType = ColTypeDef.BIGINT},
                new SelectCmd() { ColName = "LastName", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "FirstName", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "OperatorID", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "EventCode", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "SubCategoryName", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "SubCategoryDescription", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "DeviceModelName", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "DeviceModelDescription", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "DeviceModelPKID", ColType = ColTypeDef.BIGINT}
            };
            return arrSelectCmd;
        }
    }
}
