/*
 * Supplies CommonSearch with the entity set DMEntities.LJQCRecordDDOs, ID as the default ordering
 * column and the database view name dm_v_LJQCRecordDDO.
 */
namespace Cytebex.POC.DM.SQLDataAcess
{
    public class LJQCRecordDDOSearch : CommonSearch
    {
        public override string GetFromClause()
        {
            return "DMEntities.LJQCRecordDDOs";
        }

        public override string GetDefaultOrderByColumn()
        {
            return "ID";
        }

        public override string GetDBTableName()
        {
            return "dm_v_LJQCRecordDDO";
        }
    }

}
