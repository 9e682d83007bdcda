/*
 * Searches the [DM_V_OCMCriteria] view: it names the view and alias dev, counts on dev.ID, passes
 * filters through unchanged, adds no ordering and lists twelve typed columns. Each row ties a
 * criteria record to its category and subcategory IDs and names, and to a device model (ID, name,
 * DMDescription), along with Updater and UpdateTime.
 */
using Cytebex.POC.DM.SQLDataEntity;
using Cytebex.POC.Framework;
using System.Collections.Generic;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class OCMCriteriaDDOSearch : ADOOtherRecordSearch
    {
        protected override string GetFromClauseAlias()
        {
            return "dev";
        }

        protected override string GetSelectedTarget()
        {
            return "[DM_V_OCMCriteria]";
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
        /// Yields "select count(dev.ID)", composed from the alias method so that both stay in step.
        /// </summary>
        protected override string GetSelectCountSelectedPart()
        {
            return "select count(" + GetFromClauseAlias() + ".ID)";
        }

        protected override SelectCmd[] GetSelectedColDef()
        {
            // A fresh array is built on each call. The BIGINT entries are the key columns, Version
            // stays a string, and UpdateTime carries an offset (DTOFFSET).
            SelectCmd[] arrSelectCmd =
            {
                new SelectCmd() { ColName = "ID", ColType = ColTypeDef.BIGINT},
                new SelectCmd() { ColName = "CriteriaCategoryPKID", ColType = ColTypeDef.BIGINT},
                new SelectCmd() { ColName = "CriteriaSubCategoryPKID", ColType = ColTypeDef.BIGINT},
                new SelectCmd() { ColName = "Name", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "Version", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "DeviceModelPKID", ColType = ColTypeDef.BIGINT},
                new SelectCmd() { ColName = "Updater", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "UpdateTime", ColType = ColTypeDef.DTOFFSET},
                new SelectCmd() { ColName = "DeviceModelName", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "DMDescription", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "CategoryName", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "SubcategoryName", ColType = ColTypeDef.ST}
            };
            return arrSelectCmd;
        }
    }
}
