using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.Framework;
using System;
using Cytebex.POC.DM.GlobalServerManagement;

namespace Cytebex.POC.DM.SQLDataAcess
{
    /// <summary>
    /// LOWEST LEVEL of utility/helper class.
    /// Other classes that haven't their own especific way should use this to
    /// search in Cashe; Multiple return filter will be handled in Filter Parser.
    /// For UI it is impossible to know if this utility shoud be used or not, so logically
    /// the last basic block may need to know the UI specific Filter name and value to handle:
    /// for example, Status is OperatorStatus with operator, cartridge and device cache!
    /// </summary>
    public static class InCacheValueSearch
    {
        /// <summary>
        /// Fillers take a record and a key and copy cached values onto the record. The QCC variant
        /// is keyed by code or description instead of PK.
        /// </summary>
        public delegate void FillCachedValue(CommonTestRecordDDO ddo, long id);
        public delegate void FillCachedValueByQCCInfo(CommonTestRecordDDO ddo, string codeOrDesc); //Unique but not PK

        public static void FillID(CommonTestRecordDDO ddo, long id)
        {
            ddo.ID = id;
        }
         
        public static void FillOperatorData(CommonTestRecordDDO ddo, long id)
        {
            // Every filler in this class assumes the cache returns an entry and dereferences it
            // directly. FillTestTypeData is the only one that tolerates null.
            CachedOperatorDTO coDTO = AppCacheMgr.GetInstance().GetCachedOperator(id);

            ddo.SuperSetTestRecord.OperatorID = coDTO.OperatorID;
            ddo.SuperSetTestRecord.OperatorName = coDTO.FullName;
            ddo.SuperSetTestRecord.OperatorPKID = Convert.ToInt64(coDTO.ID);
            ddo.SuperSetTestRecord.OperatorHomeLocationPKID = coDTO.HomeLocationPKID;
        }
        
        public static void FillDeviceData(CommonTestRecordDDO ddo, long id)
        {
            CachedDeviceDTO cdDTO = AppCacheMgr.GetInstance().GetCachedDevice(id);
            
            ddo.SuperSetTestRecord.DeviceModelName = cdDTO.DeviceModelName;
            ddo.SuperSetTestRecord.DeviceModelDescription = cdDTO.DeviceModelDescription;
            ddo.SuperSetTestRecord.DeviceName = cdDTO.DeviceName;
            ddo.SuperSetTestRecord.DeviceModelPKID = cdDTO.DeviceModelPKID;
            ddo.SuperSetTestRecord.SerialID = cdDTO.SerialNumber;
            ddo.SuperSetTestRecord.DeviceLocationPKID = cdDTO.DeviceLocationPKID;
            ddo.SuperSetTestRecord.DeviceComputerName = cdDTO.DeviceComputerName;
        }

        public static void FillQCFileData(CommonTestRecordDDO ddo, long id)
        {
            // The cast throws InvalidCastException unless ddo is a QCTestRecordDDO.
            QCTestRecordDDO qcDDO = (QCTestRecordDDO)ddo;
            CachedQCFileDefDTO cqcFileDTO = AppCacheMgr.GetInstance().GetCachedQCFile(id);

            qcDDO.LevelDescription = cqcFileDTO.LevelDesc;
            qcDDO.ControlLotNum = cqcFileDTO.ControlLotNum;
            qcDDO.ControlExpiredDate = cqcFileDTO.ControlExpiredDate;
            qcDDO.QCFileDefPKID = id;
        }

        public static void FillCartridgeLotData(CommonTestRecordDDO ddo, long id)
        {
            CachedCartridgeLotDTO cclDTO = AppCacheMgr.GetInstance().GetCachedCartridgeLot(id);

            ddo.SuperSetTestRecord.CartridgeTypeName = cclDTO.CartridgeTypeName;
            ddo.SuperSetTestRecord.CartridgeLotNum = cclDTO.LotNum;
            ddo.SuperSetTestRecord.CartridgeExpiredDate = cclDTO.CartridgeExpiredDate;
            ddo.SuperSetTestRecord.RMTempExpiredDate = cclDTO.RmTempExpiredDate;
            
            // The PK is set from the argument, not from the cached DTO.
            ddo.CartridgeLotPKID = id;
        }

        public static void FillCartridgeTypeData(CommonTestRecordDDO ddo, long id)
        {
            CachedCartridgeTypeDTO cctDTO = AppCacheMgr.GetInstance().GetCachedCartridgeType(id);

            ddo.CartridgeTypeName = cctDTO.Key;
            ddo.CartridgeTypePKID = id;
            ddo.CartridgeTypeNameLocalizeable = cctDTO.LocalizeName;
        }

        public static void FillLocationData(CommonTestRecordDDO ddo, long id)
        {
            CachedLocationDTO clDTO = AppCacheMgr.GetInstance().GetCachedLocation(id);

            ddo.Location = clDTO.Name;
            ddo.LocationPKID = Convert.ToInt64(clDTO.ID);
        }

        public static void FillTestTypeData(CommonTestRecordDDO ddo, long id)
        {
            CachedItemDTO cidDTO = AppCacheMgr.GetInstance().GetCachedTestType(id);
            string testTypeText = "";
            // A missing test type gives an empty label but a null TestTypeName.
            testTypeText = cidDTO == null ? "" : cidDTO.Value.ToString();

            ddo.SuperSetTestRecord.TestTypeLabel = testTypeText;
            ddo.SuperSetTestRecord.TestTypeName = cidDTO == null ? null : cidDTO.Key;
        }
        
        /// <summary> I don't know how this data is generated but appears hard coded, probably should be
        /// in the web service logic layer instead!
        /// </summary> 
        public static void FillQCCInfo(CommonTestRecordDDO ddo, string qccCode)
        {
            // if it's not a  valid QCC code then do not set the test type label or QCCDescription
            if (string.IsNullOrEmpty(qccCode)) return;

            ddo.SuperSetTestRecord.QCCCode = qccCode;

            // The lookup key is always built from the i-STAT300 model PKID, whatever device
            // produced the record.
            string qccLookupKey = CachedQCCLookupDTO.GenerateDTOKey(DirectDBQuery.GetiSTAT1DeviceModelPKID(), qccCode);
            CachedQCCLookupDTO ccqccDTO = AppCacheMgr.GetInstance().GetCachedQCCLookupByKey(qccLookupKey);
            // With no lookup entry, the QCCCode stays set but the type and description are left
            // untouched.
            if (ccqccDTO == null)
                return;

            ddo.SuperSetTestRecord.QCCCodeTypeKey = ccqccDTO.Type; //For filtering and icon mapping Case Insensitive, may be needed by web color for cartridge HTML
            ddo.SuperSetTestRecord.QCCCodeTypeLabel = GlobalMgr.Localize(ccqccDTO.Type);

            // For i-STAT500 the description is left for FillQCCShortDesc to set. The two methods
            // split that field by model name.
            if (ddo.DeviceModelName != "i-STAT500")
            {
                string cachedDesc = GlobalMgr.Localize(ccqccDTO.Cause);
                ddo.SuperSetTestRecord.QCCDescription = cachedDesc;
            }
        }

        /// <summary> workaround to support Specific device 500
        ///</summary>
        public static void FillQCCShortDesc(CommonTestRecordDDO ddo, string QCCShortDesc)
        {
            // Only i-STAT500 records take the short description; every other model is ignored
            // here.
            if (ddo.DeviceModelName == "i-STAT500")
            {
                ddo.SuperSetTestRecord.QCCDescription = QCCShortDesc;
            }
        }

        /// <summary> 1.2 version filter. prabably obsolete
        ///</summary>
        private static void _FillDFQCCInfo(CommonTestRecordDDO ddo, string qccCode)
        {
        }

        public static void FillLabelUIData(CommonTestRecordDDO ddo, long id)
        {
            CachedLabelDTO labDTO = AppCacheMgr.GetInstance().GetCachedLabelUI(id);
            // The cast throws unless ddo is a TestRecordDDO.
            TestRecordDDO ddoSpecific = (TestRecordDDO)ddo;
            ddoSpecific.LabelUICode = labDTO.SvgTag;
        }

    }

}
