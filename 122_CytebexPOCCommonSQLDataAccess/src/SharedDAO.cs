/*
 * A data access class adding nothing to what BaseDAO provides.
 */
namespace Cytebex.POC.Common.SQLDataAccess
{
    public class SharedDAO : BaseDAO
    {
    }
}
