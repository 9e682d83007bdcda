/*
 * A search class adding no members beyond those of DataSearch.
 */
using System.Linq.Expressions;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.SQLDataEntity;
using System.Data.Objects;

namespace Cytebex.POC.Common.SQLDataAccess
{
    public class UserSeach:DataSearch
    {
    }
}
