/*
 * Rewrites location filters for test record searches. A FacilityPKID, DeptPKID or LocationPKID
 * filter whose value is "1" yields null. Any other value is a ~-separated id list, which is
 * rebuilt into a new filter whose name follows the location type of the last id's record. Filters
 * with other names are returned unchanged. The abstract adaptor class has only a protected
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;
 
 

namespace Cytebex.POC.DM.SQLDataAcess
{
    public abstract class ADOTestRecordDDOSearchAdaptor
    {
        protected ADOTestRecordDDOSearchAdaptor()
        {
             
        }
    }
    public class TestRecordDBFilter : DBFilterParser 
    {
        private static List<string> _ValidLocIDS = new List<string>() { "FacilityPKID", "DeptPKID", "LocationPKID" };
        protected override FilterDO _ParseLocationFilter(FilterDO locFilter)
        {
            if (!_ValidLocIDS.Contains(locFilter.Name))
            {
                // Filters with other names pass through as the same object.
                return locFilter;
            }

            if (locFilter.ItemValues.Equals("1")) //ALL
            {
                return null;
            }
            FilterDO newFilter = new Framework.FilterDO();
            newFilter.Name = locFilter.Name;
            newFilter.FromTarget = locFilter.FromTarget;

            List<Int64> locpkIDs = new List<long>();
            String[] locpkIDtext = locFilter.ItemValues.Split(new char[1] { '~' });
            foreach (string item in locpkIDtext)
            {
                // Each part must parse as an Int64, or Int64.Parse throws and the whole filter
                // fails.
                locpkIDs.Add(Int64.Parse(item));
            }
            List<LocationDO> locations = new List<LocationDO>();
            Cytebex.POC.Common.DataProvider.DataAccessor dataAccessor = new Common.DataProvider.DataAccessor();

            LocationDO location = null;
            string newLocPKIDString = "";
            int seq = -1;


            foreach (Int64 pkid in locpkIDs)
            {
                seq++;
                // Each id runs its own query with OverwriteChanges and takes the first location
                // with that ID.
                location = dataAccessor.LoadQuery<LocationDO>(System.Data.Objects.MergeOption.OverwriteChanges).FirstOrDefault(c => c.ID == pkid);
                if (location != null)
                {
                    locations.Add(location);
                }
                // The id list is rebuilt from the parsed values, so "012~7" becomes "12~7". Ids
                // with no matching location are still kept.
                if (seq > 0)
                {
                    newLocPKIDString += "~";
                }
                newLocPKIDString += pkid;
            }

            string fieldName = locFilter.Name;
            // location holds only the last id's result. For "5~9" with 9 a department, the name
            // becomes DeptPKID; if 9 is not found or has another type, the original name is kept.
            if (location != null)
            switch (location.LocationType.Name)
            {
                case LocationConstants.LocationType_FacilityName:
                    fieldName = "FacilityPKID";
                    break;
                case LocationConstants.LocationType_DeptName:
                    fieldName = "DeptPKID";
                    break;
                case LocationConstants.LocationType_WardName:
                    fieldName = "LocationPKID";
                    break;
                default:
                    break;
            }


            newFilter.Name = fieldName;
            newFilter.ItemValues = newLocPKIDString;
            return newFilter;
        }
    }


 

}
