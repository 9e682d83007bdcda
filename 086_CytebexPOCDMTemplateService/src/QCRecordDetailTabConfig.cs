/*
 * Maps a device model type string to the ordered list of tabs shown on a QC record's detail view.
 * Each tab is a static TestRecordDetailTabDTO, and the named lists group them per device family. A
 * static dictionary keyed by exact model strings such as "i-STAT500/EQC" picks a list, and
 * LookupTestDetailsTabByDeviceModelType returns that list or null. Static fields initialize in
 * textual order, and the dictionary is declared after the tab fields, so its list getters see tabs
 * that are already built; placed above them, the lists would hold null entries. The dictionary
 * calls each list getter once at type load, so every lookup for a key returns the same list
 * instance.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    // defines test details tab configuration for every deice model type
    public class QCRecordDetailTabConfig
    {
        #region Tab Definitions

        /// <summary>
        /// Each get builds a new list, and the dictionary calls this getter once per key. As a
        /// result "i-STAT300", "i-STAT300/EQC" and "i-STATDL" each hold a separate list of the same
        /// five tabs, none of them a notes tab.
        /// </summary>
        private static List<TestRecordDetailTabDTO> iSTATDetailTabs
        {
            get 
            {
                return new List<TestRecordDetailTabDTO>
                {
                    _QCResults,
                    _Details,
                    _ExtraData,
                    _AuditTrail,
                    _Comments
                };
            }
        }

        // standard tabs for Pegasus
        private static List<TestRecordDetailTabDTO> EVVETIADetailTabs
        {
            // Shared by Pegasus, ACCU-CHEK2 and Gemini; it uses _Notes, whose TabID is
            // "StatNotes".
            get 
            {
                return new List<TestRecordDetailTabDTO>
                {
                    _QCResults,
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
            // Used for "i-STAT500". It differs from the other lists by using _ResultNotes and
            // adding _InternalSim.
            get
            {
                return new List<TestRecordDetailTabDTO>
                {
                    _QCResults,
                    _Details,
                    _ResultNotes,
                    _ExtraData,
                    _InternalSim,
                    _AuditTrail,
                    _Comments
                };
            }
        }

        /// <summary>
        /// Used only for "i-STAT500/EQC". It opens with _ThermalProbeCheckResults instead of
        /// _QCResults and has no _InternalSim tab.
        /// </summary>
        private static List<TestRecordDetailTabDTO> DragonflyEQCDetailTabs
        {
            get
            {
                return new List<TestRecordDetailTabDTO>
                {
                    _ThermalProbeCheckResults,                                       
                    _Details,
                    _ResultNotes,
                    _ExtraData,
                    _AuditTrail,
                    _Comments
                };
            }
        }     

        // EQC tabs configuration
        private static List<TestRecordDetailTabDTO> PiccoloDetailTabs
        {
            // Used only for the "piccolo xpress/EQC" key; it holds the same tabs as
            // EVVETIADetailTabs in the same order.
            get
            {
                return new List<TestRecordDetailTabDTO>
                {
                    _QCResults,       
                    _Details,
                    _Notes,
                    _ExtraData,
                    _AuditTrail,
                    _Comments
                };
            }
        }


        #endregion


        // tab configuration
        private static TestRecordDetailTabDTO _QCResults = new TestRecordDetailTabDTO
        {
            TabID = "QCResults",   // tab div div ID within testdetailsview
            Label = TestRecordConstants.QCResultsTab_Label,
            IsDefault = true,
            Order = 1
        };

        /// <summary>
        /// Shares TabID "QCResults" with _QCResults, so it fills the same tab element but shows the
        /// thermal probe check label. Both are default tabs at Order 1, and no list holds both.
        /// </summary>
        private static TestRecordDetailTabDTO _ThermalProbeCheckResults = new TestRecordDetailTabDTO
        {
            TabID = "QCResults",   // tab div div ID within testdetailsview
            Label = TestRecordConstants.ThermalProbeCheckTab_Label,
            IsDefault = true,
            Order = 1
        };

        /// <summary>
        /// Each tab DTO is a single static instance placed into several lists, so changing one of
        /// its properties changes it for every device type that uses it.
        /// </summary>
        private static TestRecordDetailTabDTO _Details = new TestRecordDetailTabDTO
        {
            TabID = "Details",
            Label = TestRecordConstants.DetailsTab_Label,
            IsDefault = false,
            Order = 2
        };

        private static TestRecordDetailTabDTO _ExtraData = new TestRecordDetailTabDTO
        {
            TabID = "ExtraData",
            Label = TestRecordConstants.ExtraDataTab_Label,
            IsDefault = false,
            Order = 4
        };

        /// <summary>
        /// _ResultNotes and _Notes share the notes label and Order 3 but point at different TabIDs,
        /// "ResultNotes" and "StatNotes". Only the Dragonfly lists use this one.
        /// </summary>
        private static TestRecordDetailTabDTO _ResultNotes = new TestRecordDetailTabDTO
        {
            TabID = "ResultNotes",
            Label = TestRecordConstants.NotesTab_Label,
            IsDefault = false,
            Order = 3
        };

        private static TestRecordDetailTabDTO _Notes = new TestRecordDetailTabDTO
        {
            TabID = "StatNotes",
            Label = TestRecordConstants.NotesTab_Label,
            IsDefault = false,
            Order = 3
        };

        /// <summary>
        /// Order values skip 5 here, since ExtraData is 4 and InternalSim is 6.
        /// </summary>
        private static TestRecordDetailTabDTO _InternalSim = new TestRecordDetailTabDTO
        {
            TabID = "InternalSim",
            Label = TestRecordConstants.InternalSimTab_Label,
            IsDefault = false,
            Order = 6
        };

        private static TestRecordDetailTabDTO _AuditTrail = new TestRecordDetailTabDTO
        {
            TabID = "AuditTrail",
            Label = TestRecordConstants.AuditTrailTab_Label,
            IsDefault = false,
            Order = 7
        };

        /// <summary>
        /// Comments carries the highest Order in this file, 8.
        /// </summary>
        private static TestRecordDetailTabDTO _Comments = new TestRecordDetailTabDTO
        {
            TabID = "Comments",
            Label = TestRecordConstants.CommentsTab_Label,
            IsDefault = false,
            Order = 8
        };

        // dictionary to look up tabs by device model type
        private static IDictionary<string, List<TestRecordDetailTabDTO>> _DeviceModelType2TestDetailsTab = new Dictionary<string, List<TestRecordDetailTabDTO>>
        {                                 
            {"i-STAT500", DragonflyDetailTabs},
            {"i-STAT500/EQC", DragonflyEQCDetailTabs},
            {"i-STAT300", iSTATDetailTabs},
            {"i-STAT300/EQC", iSTATDetailTabs},
            {"i-STATDL", iSTATDetailTabs},
            {"Pegasus", EVVETIADetailTabs},            
            {"ACCU-CHEK2", EVVETIADetailTabs},
            {"Gemini", EVVETIADetailTabs},            
            {"piccolo xpress/EQC", PiccoloDetailTabs},            
        };


        #region public static methods             

        /// <summary>
        /// based on the device mode type, look up the tabs
        /// </summary>
        public static List<TestRecordDetailTabDTO> LookupTestDetailsTabByDeviceModelType(string Type)
        {
            // Matching is exact and case-sensitive under the dictionary's default comparer. For
            // example, "i-STAT300" matches, but "i-stat300" does not, and neither does "piccolo
            // xpress" without "/EQC". A null Type makes the key check throw ArgumentNullException
            // rather than return null.
            if (_DeviceModelType2TestDetailsTab.Keys.Contains(Type))
            {
                // Returns the stored list itself, not a copy, so a caller that adds or removes
                // tabs changes what later lookups for the same key return.
                return _DeviceModelType2TestDetailsTab[Type];
            }

            // An unknown model type yields null rather than an empty list, so callers have to
            // check before iterating.
            return null;
        }


        #endregion
    }
}
