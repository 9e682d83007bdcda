/*
 * Loads the reference ranges of a meter's config profile and copies them onto a test record.
 * Process creates a DeviceRefRange and calls ProcessRange, which first calls _QueryRange.
 * _QueryRange picks a profile ID from the device's own profile, the organization default or the
 * factory default, fetches that profile's rows and sets ProfileName. ProcessRange then reads the
 * four range values out of those rows by name. Process copies the profile name to the record and
 * the ranges to its first test item.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.MeterCOM.Common;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System.Collections.Generic;
using System.Linq;

namespace DM.MeterCOMConnectivity
{
    public class DeviceRangeProcessor
    {
        /// <summary>
        ///  Configration Profile Name keys 
        /// </summary>
        public const string _KeyGCriticalLow = "CriticalRangeLow";
        public const string _KeyGCriticalHi = "CriticalRangeHigh";
        public const string _KeyGActionLow = "ActionRangeLow";
        public const string _KeyGActionHi = "ActionRangeHigh";
        /// <summary>
        /// The K keys repeat the G key strings exactly. ProcessRange reads only the G keys, because
        /// it returns early for "K".
        /// </summary>
        public const string _KeyKCriticalLow = "CriticalRangeLow";
        public const string _KeyKCriticalHi = "CriticalRangeHigh";
        public const string _KeyKActionLow = "ActionRangeLow";
        public const string _KeyKActionHi = "ActionRangeHigh";

        /// <summary>
        /// Only the first test item receives the ranges, and First() throws if the record has none.
        /// The action range goes to RefLow/RefHigh and the critical range to RefCLow/RefCHigh. For
        /// any assay type other than "G", the four ranges are null. ProfileName is still set in
        /// that case, because _QueryRange runs before the assay switch.
        /// </summary>
        public void Process(TestRecordDO record, ResultDTO dto)
        {
            DeviceRefRange configProfile = new DeviceRefRange();
            configProfile.ProcessRange(record.Device.Name, dto.AssayType,dto.SerialNumber, null);
            record.ConfigProfileName= configProfile.ProfileName;

            TestItemDO testItem = record.TestItems.First();
            testItem.RefLow = configProfile.ActionRangeLow;
            testItem.RefHigh = configProfile.ActionRangeHi;
            testItem.RefCLow = configProfile.CriticalRangeLow;
            testItem.RefCHigh = configProfile.CriticalRangeHi;
        }

        /// <summary>
        /// USED FOR STRIP FLAGTYPE ONLY. NAMED this way(DeviceRefRange bc same field name under a config profile)
        /// </summary>
        public class DeviceRefRange
        {
            public DeviceRefRange()
            {

            }

            /// <summary>
            /// Range values are the InstCode strings of the profile rows, kept as text without
            /// parsing.
            /// </summary>
            public string CriticalRangeLow { get; set; }
            public string CriticalRangeHi { get; set; }
            public string ActionRangeLow { get; set; }
            public string ActionRangeHi { get; set; }
            public string ProfileName { get; set; }

            /// <summary>
            /// Loads the reference ranges of the device's config profile
            /// </summary>
            /// <param name="deviceModelName"></param>
            /// <param name="assayType"></param>
            /// <param name="serialNum"></param>
            /// <param name="flagType"></param>
            public void ProcessRange(string deviceModelName ,string assayType, string serialNum, string flagType)
            {
                // The rows are fetched before the switch, so the database is queried and
                // ProfileName set even when the assay type then yields no ranges. The model name
                // used for the lookup is the literal "Pegasus".
                List<ConfigProfileDDO> rangeList = _QueryRange("Pegasus", serialNum,assayType);

                // Only "G" fills the ranges. "K" returns at once, and any other value matches no
                // case, so both leave the four properties null.
                switch (assayType)
                {
                    case "G":
                        // Each range is the InstCode of the first row whose Name equals the key.
                        // First throws InvalidOperationException if the selected profile lacks any
                        // one of the four names.
                        this.ActionRangeHi = rangeList.Where(c => c.Name == DeviceRangeProcessor._KeyGActionHi).First().InstCode;
                        this.ActionRangeLow = rangeList.Where(c => c.Name == DeviceRangeProcessor._KeyGActionLow).First().InstCode;
                        this.CriticalRangeLow = rangeList.Where(c => c.Name == DeviceRangeProcessor._KeyGCriticalLow).First().InstCode;
                        this.CriticalRangeHi = rangeList.Where(c => c.Name == DeviceRangeProcessor._KeyGCriticalHi).First().InstCode;
                        break;
                    case "K":
                        return;
                }
            }
            /// <summary>
            /// Get config profile based on Serial number
            /// </summary>
            /// <param name="serialNum"></param>
            /// <returns></returns>
            private List<ConfigProfileDDO> _QueryRange(string deviceModelName, string serialNum, string assayType)
            {
                // All queries in this method share one accessor, which the using block disposes on
                // return or on throw.
                using (DataAccessor dataAccessor = new DataAccessor())
                {
                    //GET __ORGANIZATION_DEFAULT CONFIG PROFILE
        
                    long defaultProfilePKid = dataAccessor.LoadQuery<ConfigProfileDO>().Where(c => c.DeviceModel.Name == deviceModelName
                            && c.IsFactoryDefault == true).FirstOrDefault().ID;//factory default
                    // The factory default lookup throws if no matching profile row exists, because .ID
                    // is read from FirstOrDefault().
                    long? orgProfilePKid = dataAccessor.LoadQuery<ConfigProfileDO>().Where(c => c.DeviceModel.Name == deviceModelName
                            && c.IsOrganizationDefault == true).Select(c => (long?)c.ID).FirstOrDefault();//organization default
                    
                    DeviceDO device = dataAccessor.LoadQuery<DeviceDO>().Where(c => c.SerialID == serialNum).FirstOrDefault();

                    // Precedence is the device's own profile, then the organization default, then
                    // the factory default. For example, a device row with ConfigProfilePKID null
                    // and an organization default of 7 selects 7; with no organization default it
                    // selects the factory ID. A serial with no device row goes straight to the
                    // defaults. The factory lookup above runs in every case, so a missing factory
                    // row throws even when a device profile exists.
                    long selectedProfilePKId=((device!=null && device.ConfigProfilePKID!=null)? device.ConfigProfilePKID.Value: orgProfilePKid!=null? orgProfilePKid.Value:defaultProfilePKid);///PICK THE PROFILE  BY SERIAL NUM
                    
                   
                    DataRequest<ConfigProfileDDO> req = new DataRequest<ConfigProfileDDO>();
                    ConfigProfile4ConnFilterDef def = new ConfigProfile4ConnFilterDef();
                    
                    // The filter carries the chosen profile ID as text and is the only filter on
                    // the search.
                    FilterDO filter = def.ConfigProfilePKID;

                    filter.ItemValues = selectedProfilePKId.ToString();


                    req.AddFilterValues(new List<BaseDO> { filter });


                    // The rows returned are the range items of the selected profile, which
                    // ProcessRange picks out by Name.
                    List<ConfigProfileDDO> profilelist = dataAccessor.Search<ConfigProfileDDO>(req);
                    // the selected profile's own name: each row's Name is that of a range item
                    this.ProfileName = dataAccessor.LoadQuery<ConfigProfileDO>().Where(c => c.ID == selectedProfilePKId).First().Name;

                    return profilelist;
                }
            }
        }
    }
}
