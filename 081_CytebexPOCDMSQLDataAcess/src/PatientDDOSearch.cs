/*
 * Supplies CommonSearch with the entity set DMEntities.PatientDDOs, ID as the default ordering
 * column and the database view dm_v_PatientDDO.
 */
namespace Cytebex.POC.DM.SQLDataAcess
{
    public class PatientDDOSearch : CommonSearch
    {
        public override string GetFromClause()
        {
            return "DMEntities.PatientDDOs";
        }

        public override string GetDefaultOrderByColumn()
        {
            return "ID";
        }

        public override string GetDBTableName()
        {
            return "dm_v_PatientDDO";
        }
    }
}
