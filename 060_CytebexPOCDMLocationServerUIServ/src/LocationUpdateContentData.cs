/*
 * Pairs the result of a location update with the refreshed location bar and tree; the constructor
 * gives both properties empty instances so that neither starts as null.
 */
using System.Data.Objects;
using System.Web;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.LocationServerUIService
{
    public class LocationUpdateContentData
    {
        public LocationUpdateResultDDO LocationUpdate { get; set; }

        public LocationDataSource.LocationBarTreeDTO LocationBarTree { get; set; }

        public LocationUpdateContentData()
        {
            LocationUpdate = new LocationUpdateResultDDO();
            LocationBarTree = new LocationDataSource.LocationBarTreeDTO();
        }
    }

}//end of namespace
