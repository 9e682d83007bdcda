/*
 * Shared static helpers for the device configuration UI. One turns every stored config item option
 * into a labelled DataElement, one pulls paging, location, user, date and filter values out of a
 * request's parameters, and one localizes a string only when asked.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using System.Data.Objects;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.DeviceConfigUIService
{
    /// <summary>
    /// Common data Source for DMS Device Configuration UI
    /// </summary>
    public class CommonDS
    {

        #region Public Methods
        /// <summary>
        /// Internal function to load all Config Item Options for Device Configuration List Page
        /// </summary>
        /// <returns></returns>
        public static List<DataElement> LoadAllConfigItemOptions()
        {
            List<DataElement> configItemOptions = new List<DataElement>();
            DataAccessor da = new DataAccessor();
            // OverwriteChanges makes the loaded options take their values from the database rather
            // than from any changes already held in memory for them.
            IEnumerable<ConfigItemOptionDO> allConfigItemOptions = da.LoadQuery<ConfigItemOptionDO>(MergeOption.OverwriteChanges);

            foreach (ConfigItemOptionDO item in allConfigItemOptions)
            {
                // Key holds the owning device type config item's ID and Value the InstCode; Label
                // is the runtime label looked up from DisplayName.
                configItemOptions.Add(new DataElement()
                                      { ID = item.ID.ToString(), Key = item.DeviceTypeConfigItem.ID.ToString(), Value = item.InstCode, Label = LabelMgr.GetRuntimeLabel(item.DisplayName)});
            }
            return configItemOptions;
        }

        /// <summary>
        /// Reads the paging, location, user, date range and filter parameters of a UI request
        /// </summary>
        public static void PersistUIRequest(RequestDO request, out string location, out int currentPage, out int numberPerPage, out string userId, out string StartDate, out string EndDate, out string filterDO )
        {
            // A missing parameter yields null, and when a name appears more than once the first
            // match wins; names are compared case-sensitively.
            location = request.Parameters.Where(c => c.Name == Constants.request_LocationID).FirstOrDefault()?.Value;
            currentPage = 1;
            string pageString = request.Parameters.Where(c => c.Name == Constants.request_currentPage).FirstOrDefault()?.Value;
            Int32.TryParse(pageString, out currentPage);
            numberPerPage = 500;
            string rowString = request.Parameters.Where(c => c.Name == Constants.request_numPerPage).FirstOrDefault()?.Value;
            // A missing or non-numeric row count falls back to 500, so "abc" gives 500 while "50"
            // gives 50; any parsed value is kept, zero or negative included.
            if (!Int32.TryParse(rowString, out numberPerPage))
                numberPerPage = 500;
            userId = request.Parameters.Where(c => c.Name == Constants.request_UserID).FirstOrDefault()?.Value;
            StartDate = request.Parameters.Where(c => c.Name == Constants.request_StartDate).FirstOrDefault()?.Value;
            EndDate = request.Parameters.Where(c => c.Name == Constants.request_EndDate).FirstOrDefault()?.Value;
            filterDO = request.Parameters.Where(c => c.Name == Constants.request_FilterDO).FirstOrDefault()?.Value;
        }

        /// <summary>
        /// Returns the runtime label only when localize is true and the string has non-whitespace
        /// content; a null or false flag, or a null or blank string, comes back unchanged.
        /// </summary>
        public static string ConvertString(string internalstring, bool? localize)
        {
            if ( localize == true && !string.IsNullOrWhiteSpace(internalstring) )
            {
                return LabelMgr.GetRuntimeLabel(internalstring);
            }
            else
            {
                return internalstring;
            }
        }
        #endregion
    }
}
