/*
 * Counts data-log test records per cartridge type: the view comes from TestRecordViewRouter for
 * the DataLog function, the filters become the WHERE clause, and rows are grouped by
 * CartridgeTypePKID. For example, matching records of types 5, 5 and 7 give the rows (5, 2) and
 * (7, 1).
 */
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using System.Collections.Generic;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class ReagentUsage4DataLogCountSearch : ADOOtherRecordSearch
    {
        public override List<T> Search<T>(DataRequest<T> request)
        {
            string viewName = TestRecordViewRouter.Instance().GetViewName(request, "DataLog");

            string whereCondition = "";
            DBFilterParser dbFilterParser = new TestRecordDBFilter();
            // The filter uses GetFromClauseAlias() while the from clause hard-codes dev, so the
            // two must agree.
            whereCondition = dbFilterParser.Parse(request.FilterList, this.GetFromClauseAlias(), request.LoginName);

            string aSQLCommandTxt = "select CartridgeTypePKID, "
                + " count(ID) TotalCounts "
                + " from " + viewName + "  " + "dev "
                + " where "
                + whereCondition
                + " group by CartridgeTypePKID";

            return this.Search(request, aSQLCommandTxt);
        }

        protected override string GetOrderByClause(ADOCommonSearch.SQLSelectRecordType recordType)
        {
            return "";
        }

        protected override string GetSelectCountSelectedPart()
        {
            return null;
        }

        protected override SelectCmd[] GetSelectedColDef()
        {

            var cols = new SelectCmd[]
            {
                new SelectCmd{ColName = "CartridgeTypePKID", ColType = ColTypeDef.BIGINT, DataFiller = FillCartridgeTypeData}
                ,new SelectCmd{ColName = "TotalCounts", ColType = ColTypeDef.BIGINT}
            };

            return cols;
        }


        /// <summary>
        /// Fills a record from a cartridge type id: the id is stored, the cached entry's Key
        /// becomes the record's cartridge type name, and its LocalizeName becomes the localizable
        /// name.
        /// </summary>
        public static void FillCartridgeTypeData(CommonTestRecordDDO ddo, long id)
        {
            CachedCartridgeTypeDTO cachedTypeDTO = AppCacheMgr.GetInstance().GetCachedCartridgeType(id);
            ddo.CartridgeTypePKID = id;
            ddo.SuperSetTestRecord.CartridgeTypeName = cachedTypeDTO.Key;
            ddo.CartridgeTypeNameLocalizeable = cachedTypeDTO.LocalizeName;

        }


    }
}
