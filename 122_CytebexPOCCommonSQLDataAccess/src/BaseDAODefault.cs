/*
 * Abstract subclass of BaseDAO that adds nothing but a protected parameterless constructor.
 */
using Cytebex.POC.Common.SQLDataEntity;
using System.Data.Objects;

namespace Cytebex.POC.Common.SQLDataAccess
{
    public abstract class BaseDAODefault : BaseDAO
    {
        protected BaseDAODefault() : base()
        { }

   
        
    }
}
