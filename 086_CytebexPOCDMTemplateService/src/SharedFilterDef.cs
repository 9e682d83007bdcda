/*
 * Builds two filters shared across record views: an Int location filter and the TestTime
 * date-range filter. Both descriptions pass through GlobalMgr.Localize when the instance is
 * constructed.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.GlobalServerManagement;

namespace Cytebex.POC.DM.TemplateService
{
    public class SharedFilterDef
    {
        /// <summary>
        /// Static and not readonly, so changing it affects only instances built afterward.
        /// </summary>
        public static string LocationPKIDString = "LocationPKID";

        public FilterDO LocationPKID;

        public DateRangeFilterDO TestDateRange;

        public SharedFilterDef()
        {
            FilterDO tempFilter = new FilterDO();
            tempFilter.Name = LocationPKIDString;
            // Localized once here, and the resulting string is stored on the filter.
            tempFilter.Description = GlobalMgr.Localize(FilterLabelConstant.Location_Label);
            tempFilter.DataType = FilterDataType.Int;
            this.LocationPKID = tempFilter;

            DateRangeFilterDO dateFilter = new DateRangeFilterDO();
            dateFilter.Name = "TestTime";
            dateFilter.Description = GlobalMgr.Localize(FilterLabelConstant.TestTime_Label);
            dateFilter.DataType = FilterDataType.DateRange;
            dateFilter.UIControlType = FilterUIControlType.DatePickerDateRange;
            dateFilter.OrderNumber = 1;
            dateFilter.Display = true;

            this.TestDateRange = dateFilter;
        }
    }
}
