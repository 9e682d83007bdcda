/*
 * Chooses the ordered detail tabs for a quality check record from its device model type. It has
 * the same shape as the QC and test record configs: static tab DTOs, per-family lists built by
 * property getters, a dictionary from exact model strings to lists, and one lookup that returns
 * the stored list or null. Every list here opens with the default _QualityCode tab and ends with
 * _Comments, and none includes an audit trail tab. The dictionary comes after the tab fields in
 * the file, as static initialization order requires, so the lists capture built tabs rather than
 * nulls.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    // defines test details tab configuration for every deice model type
    public class QualityCheckRecordDetailTabConfig
    {
        #region Tab Definitions

        /// <summary>
        /// The i-STAT and EVVETIA lists have the same tabs here but are kept separate so each can
        /// change on its own.
        /// </summary>
        private static List<TestRecordDetailTabDTO> iSTATDetailTabs
        {
            // Used for "i-STAT300" and "i-STATDL". Each key gets its own list instance because the
            // getter runs once per dictionary entry.
            get 
            {
                return new List<TestRecordDetailTabDTO>
                {
                    _QualityCode,                    
                    _Details,
                    _ExtraData,                    
                    _Comments
                };
            }
        }

        // standard tabs for Pegasus
        private static List<TestRecordDetailTabDTO> EVVETIADetailTabs
        {
            // Used for "Pegasus" and "Gemini".
            get 
            {
                return new List<TestRecordDetailTabDTO>
                {
                    _QualityCode,                    
                    _Details,
                    _ExtraData,                    
                    _Comments
                };
            }
        }

        // standard tabs for Dragonfly
        private static List<TestRecordDetailTabDTO> DragonflyDetailTabs
        {
            // Used for "i-STAT500"; it is the only list here with _InternalSim.
            get
            {
                return new List<TestRecordDetailTabDTO>
                {
                    _QualityCode,                    
                    _Details,
                    _ExtraData,
                    _InternalSim,
                    _Comments
                };
            }
        }


        /// <summary>
        /// Used for "piccolo xpress"; it is the only list here with a notes tab.
        /// </summary>
        private static List<TestRecordDetailTabDTO> PiccoloDetailTabs
        {
            get
            {
                return new List<TestRecordDetailTabDTO>
                {
                    _QualityCode,
                    _Details,
                    _Notes,              
                    _ExtraData,
                    _Comments
                };
            }
        }


        #endregion


        
        // tab configuration
        private static TestRecordDetailTabDTO _QualityCode = new TestRecordDetailTabDTO
        {
            TabID = "QualityCode",   // tab div div ID within testdetailsview
            Label = TestRecordConstants.QualityCodeTab_Label,
            IsDefault = true,
            Order = 1
        };

        /// <summary>
        /// Tab DTOs are shared static instances, so editing one changes it in every list that holds
        /// it.
        /// </summary>
        private static TestRecordDetailTabDTO _Details = new TestRecordDetailTabDTO
        {
            TabID = "Details",
            Label = TestRecordConstants.DetailsTab_Label,
            IsDefault = false,
            Order = 2
        };

        /// <summary>
        /// The TabID here is "Notes", unlike the "StatNotes" ID that the test and QC record configs
        /// use for their notes tab.
        /// </summary>
        private static TestRecordDetailTabDTO _Notes = new TestRecordDetailTabDTO
        {
            TabID = "Notes",
            Label = TestRecordConstants.NotesTab_Label,
            IsDefault = false,
            Order = 3
        };

        private static TestRecordDetailTabDTO _ExtraData = new TestRecordDetailTabDTO
        {
            TabID = "ExtraData",
            Label = TestRecordConstants.ExtraDataTab_Label,
            IsDefault = false,
            Order = 4
        };

        private static TestRecordDetailTabDTO _Env = new TestRecordDetailTabDTO
        {
            TabID = "Env",
            Label = TestRecordConstants.EnvTab_Label,
            IsDefault = false,
            Order = 5
        };

        /// <summary>
        /// The Dragonfly list runs Order 1, 2, 4, 6, 7, so Order values within a list need not be
        /// consecutive.
        /// </summary>
        private static TestRecordDetailTabDTO _InternalSim = new TestRecordDetailTabDTO
        {
            TabID = "InternalSim",
            Label = TestRecordConstants.InternalSimTab_Label,
            IsDefault = false,
            Order = 6
        };

        private static TestRecordDetailTabDTO _Comments = new TestRecordDetailTabDTO
        {
            TabID = "Comments",
            Label = TestRecordConstants.CommentsTab_Label,
            IsDefault = false,
            Order = 7
        };

        // dictionary to look up tabs by device model type
        private static IDictionary<string, List<TestRecordDetailTabDTO>> _DeviceModelType2TestDetailsTab = new Dictionary<string, List<TestRecordDetailTabDTO>>
        {                                 
            {"i-STAT500", DragonflyDetailTabs},
            {"i-STAT300", iSTATDetailTabs},
            {"i-STATDL", iSTATDetailTabs},
            {"Pegasus", EVVETIADetailTabs},
            {"Gemini", EVVETIADetailTabs},
            {"piccolo xpress", PiccoloDetailTabs},            
        };

        #region public static methods             

        /// <summary>
        /// based on the device mode type, look up the tabs
        /// </summary>
        public static List<TestRecordDetailTabDTO> LookupTestDetailsTabByDeviceModelType(string Type)
        {
            // Matching is exact and case-sensitive, and a null Type throws ArgumentNullException
            // from the key check instead of returning null.
            if (_DeviceModelType2TestDetailsTab.Keys.Contains(Type))
            {
                // Returns the stored list instance, so changes made by a caller persist for later
                // lookups of the same key.
                return _DeviceModelType2TestDetailsTab[Type];
            }

            // Unknown types get null. For example, "piccolo xpress/EQC" is mapped only in the QC
            // record config, so it returns null here.
            return null;
        }


        #endregion
    }
}
