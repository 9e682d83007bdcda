/*
 * Picks the ordered list of detail tabs shown for a test record based on its device model type
 * string. Static TestRecordDetailTabDTO fields define each tab's element ID, label, default flag
 * and Order, and property getters assemble them into per-family lists. A static dictionary maps
 * exact model strings such as "IVIS-Hem" or "POCT1" to those lists, and
 * LookupTestDetailsTabByDeviceModelType returns the matching list or null. The dictionary is
 * declared after every tab field it reaches through the getters, and static initializers run top
 * to bottom, so that order keeps null entries out of the lists. Each list is built once per
 * dictionary key at type load and then handed out as the same instance on every lookup.
 */
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    // defines test details tab configuration for every deice model type
    public class TestRecordDetailTabConfig
    {
        #region Tab Definitions

        // standard tabs for Bulldog
        private static List<TestRecordDetailTabDTO> BulldogDetailTabs
        {
            // Used for "IVIS-Hem". It is the shortest list, with no notes, extra data or simulator
            // tab.
            get 
            {
                return new List<TestRecordDetailTabDTO>
                {
                    _TestResults,
                    _Details,                    
                    _AuditTrail,
                    _Comments
                };
            }
        }

        // standard tabs for iSTAT300
        private static List<TestRecordDetailTabDTO> iSTATDetailTabs
        {
            // Used for "i-STAT300" and "i-STATDL". It is the only list that uses _StatNotes, so
            // these devices see the stat notes label where the others see the plain notes label.
            get 
            {
                return new List<TestRecordDetailTabDTO>
                {
                    _TestResults,
                    _Details,
                    _StatNotes,
                    _ExtraData,                    
                    _AuditTrail,
                    _Comments
                };
            }
        }

        // standard tabs for Pegasus
        private static List<TestRecordDetailTabDTO> EVVETIADetailTabs
        {
            // Shared by Pegasus, Gemini and ACCU-CHEK2.
            get 
            {
                return new List<TestRecordDetailTabDTO>
                {
                    _TestResults,
                    _Details,
                    _Notes,
                    _ExtraData,
                    _AuditTrail,
                    _Comments
                };
            }
        }

        // standard tabs for POCT1
        private static List<TestRecordDetailTabDTO> POCT1DetailTabs
        {
            // POCT1 currently has the same tabs as the EVVETIA list but is kept as its own list so it
            // can differ.
            get 
            {
                // Used for "POCT1".
                return new List<TestRecordDetailTabDTO>
                {
                    _TestResults,
                    _Details,
                    _Notes,
                    _ExtraData,                    
                    _AuditTrail,
                    _Comments
                };
            }
        }


        // standard tabs for Dragonfly
        private static List<TestRecordDetailTabDTO> DragonflyDetailTabs
        {
            // Used for "i-STAT500"; its tabs match PiccoloDetailTabs in the same order.
            get
            {
                return new List<TestRecordDetailTabDTO>
                {
                    _TestResults,
                    _Details,
                    _Notes,
                    _ExtraData,
                    _InternalSim,
                    _AuditTrail,
                    _Comments
                };
            }
        }

        private static List<TestRecordDetailTabDTO> PiccoloDetailTabs
        {
            get
            {
                // Used for "piccolo xpress". Here list position and Order differ: _InternalSim is
                // listed before _AuditTrail yet carries Order 10 against 5.
                return new List<TestRecordDetailTabDTO>
                {
                    _TestResults,       
                    _Details,
                    _Notes,
                    _ExtraData,
                    _InternalSim,
                    _AuditTrail,
                    _Comments
                };
            }
        }


        #endregion

        // tab configuration
        // tab list = Test Results | 
        private static TestRecordDetailTabDTO _TestResults = new TestRecordDetailTabDTO
        {
            TabID = "TestResults",   // tab div div ID within testdetailsview
            Label = TestRecordConstants.TestResultsTab_Label,
            IsDefault = true,
            Order = 1
        };

        // tab list = Details
        private static TestRecordDetailTabDTO _Details = new TestRecordDetailTabDTO
        {
            TabID = "Details",
            Label = TestRecordConstants.DetailsTab_Label,
            IsDefault = false,
            Order = 2
        };

        /// <summary>
        /// _Notes and _StatNotes both use TabID "StatNotes" and Order 3 and differ only in label,
        /// so they fill the same tab element; no list holds both.
        /// </summary>
        private static TestRecordDetailTabDTO _Notes = new TestRecordDetailTabDTO
        {
            TabID = "StatNotes",
            Label = TestRecordConstants.NotesTab_Label,
            IsDefault = false,
            Order = 3
        };

        // tab list = Stat Notes | 
        private static TestRecordDetailTabDTO _StatNotes = new TestRecordDetailTabDTO
        {
            TabID = "StatNotes",
            Label = TestRecordConstants.StatNotesTab_Label,
            IsDefault = false,
            Order = 3
        };

        /// <summary>
        /// Tab DTOs are shared static instances across lists and keys, so changing a property on
        /// one changes it everywhere it appears.
        /// </summary>
        private static TestRecordDetailTabDTO _ExtraData = new TestRecordDetailTabDTO
        {
            TabID = "ExtraData",
            Label = TestRecordConstants.ExtraDataTab_Label,
            IsDefault = false,
            Order = 4
        };

        /// <summary>
        /// AuditTrail is 5 and Comments is 6 here, lower than in the QC record config, where they
        /// are 7 and 8.
        /// </summary>
        private static TestRecordDetailTabDTO _AuditTrail = new TestRecordDetailTabDTO
        {
            TabID = "AuditTrail",
            Label = TestRecordConstants.AuditTrailTab_Label,
            IsDefault = false,
            Order = 5
        };

        private static TestRecordDetailTabDTO _Comments = new TestRecordDetailTabDTO
        {
            TabID = "Comments",
            Label = TestRecordConstants.CommentsTab_Label,
            IsDefault = false,
            Order = 6
        };

        private static TestRecordDetailTabDTO _ResultNotes = new TestRecordDetailTabDTO
        {
            TabID = "ResultNotes",
            Label = TestRecordConstants.ResultNotesTab_Label,
            IsDefault = false,
            Order = 8
        };

        private static TestRecordDetailTabDTO _CriticalCallback = new TestRecordDetailTabDTO
        {
            TabID = "CriticalCallback",
            Label = TestRecordConstants.CriticalCallbackTab_Label,
            IsDefault = false,
            Order = 7
        };

        private static TestRecordDetailTabDTO _Env = new TestRecordDetailTabDTO
        {
            TabID = "Env",
            Label = TestRecordConstants.EnvTab_Label,
            IsDefault = false,
            Order = 9
        };

        private static TestRecordDetailTabDTO _InternalSim = new TestRecordDetailTabDTO
        {
            TabID = "InternalSim",
            Label = TestRecordConstants.InternalSimTab_Label,
            IsDefault = false,
            Order = 10
        };

        // dictionary to look up tabs by device model type
        private static IDictionary<string, List<TestRecordDetailTabDTO>> _DeviceModelType2TestDetailsTab = new Dictionary<string, List<TestRecordDetailTabDTO>>
        {
            {"IVIS-Hem", BulldogDetailTabs},
            {"i-STAT500", DragonflyDetailTabs},
            {"i-STAT300", iSTATDetailTabs},
            {"i-STATDL", iSTATDetailTabs},
            {"Pegasus", EVVETIADetailTabs},
            {"Gemini", EVVETIADetailTabs},
            {"POCT1", POCT1DetailTabs},
            {"ACCU-CHEK2", EVVETIADetailTabs},
            {"piccolo xpress", PiccoloDetailTabs},            
        };


        #region public static methods             

        /// <summary>
        /// based on the device mode type, look up the tabs
        /// </summary>
        public static List<TestRecordDetailTabDTO> LookupTestDetailsTabByDeviceModelType(string Type)
        {
            // Matching is exact and case-sensitive under the default comparer, and a null Type
            // throws ArgumentNullException from the key check.
            if (_DeviceModelType2TestDetailsTab.Keys.Contains(Type))
            {
                // Returns the stored list, not a copy, so edits by a caller carry over to later
                // lookups for that key.
                return _DeviceModelType2TestDetailsTab[Type];
            }

            // Unknown types get null. For example, "i-STAT500/EQC" is mapped only in the QC record
            // config, so it returns null here.
            return null;
        }


        #endregion
    }
}
