/*
 * Shared helpers for report rows, each working only on its arguments and the data it reads.
 * GetOrganizationContactInfoList reads organization contact lines from the cached system
 * configuration. BuildLocationHierarchy builds a location name by walking the location's parent
 * chain, and FillLocBlankInfo fills ward, department and facility values in place. SetDetails
 * turns audit detail text into readable "name:old ==> new" pairs. Both location methods load one
 * location by ID through the DataAccessor singleton and branch on its location type name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Utilities;
using System.Runtime.Serialization.Json;
using System.Xml.Schema;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using System.Data.Common;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.WebReports
{
    /// <summary>
    /// This class has the logic for displaying the content of audit trail detail field,
    /// and this class is used from multiple domains.
    /// </summary>
    public class CommonLogicMgr
    {
        /// <summary>
        /// Always returns exactly five strings: organization name, combined address, phone, fax and
        /// web address. A missing name, phone, fax or web value becomes a single space, so callers
        /// can index 0 to 4. Each key is read from the AppCacheMgr singleton twice, once for the
        /// null check and once for the value.
        /// </summary>
        public static List<String> GetOrganizationContactInfoList()
        {
            List<String> OrganizationContactInfoList = new List<String>();
            string Street = string.Empty;
            string City = string.Empty;
            string Province = string.Empty;
            string Zip = string.Empty;

            if (AppCacheMgr.GetInstance().GetSysConfigItemValue("UpdateOrganizationName") != null)
            {
                // The stored value "Home" is replaced by the CommonLabelConstants.Home label; any
                // other value is used as is.
                if (AppCacheMgr.GetInstance().GetSysConfigItemValue("UpdateOrganizationName").ToString() == "Home")
                {
                    OrganizationContactInfoList.Add(CommonLabelConstants.Home);
                }
                else
                {
                    OrganizationContactInfoList.Add(AppCacheMgr.GetInstance().GetSysConfigItemValue("UpdateOrganizationName").ToString());
                }
            }
            else
            {
                OrganizationContactInfoList.Add(" ");
            }
                      
            // Missing address parts stay empty strings, so they drop out of the joined address but
            // their separators remain.
            if (AppCacheMgr.GetInstance().GetSysConfigItemValue("UpdateOrganizationStreet") != null)
            {
                Street = AppCacheMgr.GetInstance().GetSysConfigItemValue("UpdateOrganizationStreet").ToString();
            }

            if (AppCacheMgr.GetInstance().GetSysConfigItemValue("UpdateOrganizationCity") != null)
            {
                City = AppCacheMgr.GetInstance().GetSysConfigItemValue("UpdateOrganizationCity").ToString();
            }

            if (AppCacheMgr.GetInstance().GetSysConfigItemValue("UpdateOrganizationState") != null)
            {
                Province = AppCacheMgr.GetInstance().GetSysConfigItemValue("UpdateOrganizationState").ToString();
            }

            if (AppCacheMgr.GetInstance().GetSysConfigItemValue("UpdateOrganizationZip") != null)
            {
                Zip = AppCacheMgr.GetInstance().GetSysConfigItemValue("UpdateOrganizationZip").ToString();
            }

            // Address parts are joined as "Street, City, Province Zip". For example, S, C, P and Z
            // give "S, C, P Z", and with all four missing the line is ", ,  ".
            OrganizationContactInfoList.Add(Street + ", " + City + ", " + Province + " " + Zip);

            if (AppCacheMgr.GetInstance().GetSysConfigItemValue("UpdateOrganizationPhone") != null)
            {
                OrganizationContactInfoList.Add(AppCacheMgr.GetInstance().GetSysConfigItemValue("UpdateOrganizationPhone").ToString());
            }
            else
            {
                OrganizationContactInfoList.Add(" ");
            }

            if (AppCacheMgr.GetInstance().GetSysConfigItemValue("UpdateOrganizationFax") != null)
            {
                OrganizationContactInfoList.Add(AppCacheMgr.GetInstance().GetSysConfigItemValue("UpdateOrganizationFax").ToString());
            }
            else
            {
                OrganizationContactInfoList.Add(" ");
            }

            if (AppCacheMgr.GetInstance().GetSysConfigItemValue("UpdateOrganizationWebURL") != null)
            {
                OrganizationContactInfoList.Add(AppCacheMgr.GetInstance().GetSysConfigItemValue("UpdateOrganizationWebURL").ToString());
            }
            else
            {
                OrganizationContactInfoList.Add(" ");
            }
            
            return OrganizationContactInfoList;
        }

        public static string BuildLocationHierarchy(long? LocationID)
        {
            string LocationValue = string.Empty;
            DataAccessor dataAccessor = DataAccessor.GetInstance();
            // MergeOption.OverwriteChanges makes the query replace any tracked copies with the
            // values read from the store, so the names and parents used here are current.
            var location = dataAccessor.LoadQuery<LocationDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.ID == LocationID).FirstOrDefault();
            if (location != null)
            {
                // Organizations and facilities show their display name alone. Departments are
                // prefixed by their parent name, and wards by their grandparent and parent names;
                // for example, ward W1 under department D1 under facility F1 gives "F1/D1/W1". A
                // location that is not found gives an empty string.
                if (location.LocationType.Name == LocationTypeConstants.ORGANIZATION || location.LocationType.Name == LocationTypeConstants.FACILITY)
                {
                    LocationValue = CommonLabelConstants.OutputLocationDisplay(location.Name);
                }
                else if (location.LocationType.Name == LocationTypeConstants.DEPARTMENT)
                {
                    LocationValue = location.Name;
                    if (location.LocationParent != null)
                    {
                        LocationValue = location.LocationParent.Name + "/" + LocationValue;
                    }
                }
                else if (location.LocationType.Name == LocationTypeConstants.WARD)
                {
                    LocationValue = location.Name;
                    if (location.LocationParent != null)
                    {
                        LocationValue = location.LocationParent.Name + "/" + LocationValue;
                    }
                    // A missing parent or grandparent simply shortens the path, such as "D1/W1"
                    // when the department has no parent.
                    if (location.LocationParent != null && location.LocationParent.LocationParent != null)
                    {
                        LocationValue = location.LocationParent.LocationParent.Name + "/" + LocationValue;
                    }
                }
                else
                {
                    // Any other location type uses its plain name with no parents.
                    LocationValue = location.Name;
                }
            }
            return LocationValue;
        }

        public static void FillLocBlankInfo(long? LocationID, ref string Ward, ref string Department, ref string Facility)
        {
            DataAccessor dataAccessor = DataAccessor.GetInstance();
            // Outputs are written only when a location is found, and a missing parent leaves that
            // output unchanged, so callers should preset their defaults.
            var location = dataAccessor.LoadQuery<LocationDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.ID == LocationID).FirstOrDefault();
            if (location != null)
            {
                // A ward fills all three levels from itself, its parent and its grandparent, each
                // shown as a dash when the name is empty.
                if (location.LocationType.Name == LocationTypeConstants.WARD)    //ward type
                {
                    Ward = StringUtilities.FormatEmptyStringWithDash(location.Name);
                    if (location.LocationParent != null)
                    {
                        Department = StringUtilities.FormatEmptyStringWithDash(location.LocationParent.Name);
                    }
                    if (location.LocationParent != null && location.LocationParent.LocationParent != null)
                    {
                        Facility = StringUtilities.FormatEmptyStringWithDash(location.LocationParent.LocationParent.Name);
                    }
                }
                else if (location.LocationType.Name == LocationTypeConstants.DEPARTMENT)    //dept type
                {
                    // Levels below the location's own type are set to the HIDE label; for example,
                    // a department fills Department and Facility and hides Ward.
                    Ward = CommonLabelConstants.HIDE;
                    Department = StringUtilities.FormatEmptyStringWithDash(location.Name);
                    if (location.LocationParent != null)
                    {
                        Facility = StringUtilities.FormatEmptyStringWithDash(location.LocationParent.Name);
                    }
                }
                else if (location.LocationType.Name == LocationTypeConstants.FACILITY)  //facility type
                {
                    Ward = CommonLabelConstants.HIDE;
                    Department = CommonLabelConstants.HIDE;
                    Facility = StringUtilities.FormatEmptyStringWithDash(CommonLabelConstants.OutputLocationDisplay(location.Name));
                }
                else
                {
                    // Any other location type hides all three levels.
                    Ward = CommonLabelConstants.HIDE;
                    Department = CommonLabelConstants.HIDE;
                    Facility = CommonLabelConstants.HIDE;
                }
            }
        }

        /**
         * This method is to display user friendly audit trail content format.
         **/
        public static string SetDetails(string details)
        {
            string resultDetail = string.Empty;
            char[] charNameValueSeperator = "&~".ToCharArray();
            // Text with neither '&' nor '~' is returned as is, or as a dash when empty.
            int index = details.IndexOfAny(charNameValueSeperator);
            if (index == -1)
            {
                resultDetail = StringUtilities.FormatEmptyStringWithDash(details);
            }
            else
            {
                // Entries are split on '~' and each entry on '&'. An entry of exactly three parts
                // is written as name:old ==> new, using the text after the first '=' in parts two
                // and three. For example, "Name&old=A&new=B~Note" gives "Name:A ==> B, Note".
                string[] auditDetails = details.Split('~');
                int cnt = 0;
                foreach (String detail in auditDetails)
                {
                    // cnt counts entries already handled, so ", " is placed between entries and
                    // never before the first one.
                    if (cnt > 0)
                    {
                        resultDetail += ", ";
                    }

                    var values = detail.Split('&');
                    if (values.Length == 3)
                    {
                        // A part with no '=' yields an empty value, and in "x=a=b" only "a" is
                        // kept, because only the second piece of the split is used.
                        resultDetail = resultDetail + values[0] + ":" +
                                       (TestCommonUtils.ReplaceEscapeChar(
                                           (values[1].Split('=')).ElementAtOrDefault(1) ?? string.Empty)) + " ==> " +
                                       (TestCommonUtils.ReplaceEscapeChar(
                                           (values[2].Split('=')).ElementAtOrDefault(1) ?? string.Empty));
                    }
                    else
                    {
                        // Entries with four or more parts are skipped without advancing cnt, so no
                        // separator is added for them. Entries with one or two parts print only
                        // their first part.
                        if(values.Length >= 3) continue;
                        resultDetail += values[0];
                    }

                    cnt++;
                }
            }

            return resultDetail;
        }
    }
}
