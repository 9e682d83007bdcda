/*
 * A location search whose Search returns null for every request, performing no lookup.
 */
using System.Collections.Generic;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.SQLDataAccess
{
    public class LocationSearch: DataSearch
    {
        public override List<LocationDO> Search<LocationDO>(DataRequest<LocationDO> request)
        {
            return null;
        }
    }
}
