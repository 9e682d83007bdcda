/*
 * Finds or creates the QC file definition for a control lot, level and product, checking the
 * application cache first and writing through the DataAccessor only when the cache has no match.
 * Save builds and saves a new definition, calling GetQCLevel to find or create its level and
 * LookupProductCode to choose the control's display name. It then adds the result to the cache so
 * later calls with the same key return it. GetQCLevel works the same way: save a new level,
 * refresh the level cache, then read the level back from it.
 */
using System;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.TestResultsManagement
{
    public class QCFileDefPersister
    {
        /// <summary>
        /// Persist cachedQCFileDef data object.
        /// </summary>
        /// <param name="controlDTO">table qcfiledef</param>
        /// <param name="da">Data access object</param>
        /// <param name="deviceModelPKID">Device model PKID</param>
        /// <param name="testTypeName">ref testtype name</param>
        public static CachedQCFileDefDTO Save(ControlInputDTO controlDTO, DataAccessor da, long deviceModelPKID, long? cartridgeLotPKID, TestResultType testTypeName)
        {
            // See if we already have this QCFileDef
            CachedQCFileDefDTO currentQCFileDef = null;
            // Qc lot number + Qc level + product id
            currentQCFileDef = AppCacheMgr.GetInstance().GetCachedQCFileDefByLotNum_Level_ProductID(controlDTO.LotNum, controlDTO.LevelCode, controlDTO.ProductID);
            // Only a cache miss leads to a write; a hit is returned as is, without comparing its
            // name or expiration date.
            if (null == currentQCFileDef)
            {
                QCFileDefDO defDO = new QCFileDefDO();
                defDO.LotNum = controlDTO.LotNum;
                defDO.ExpirationDate = controlDTO.ExpirationDate;
                defDO.Active = true;
                string currentTestType = null;
                // If testTypeName is neither CONTROL nor CALVER_CONTROL, currentTestType stays
                // null and Name is left unset, and Convert.ToInt64 of a null string gives 0 for
                // TestTypePKID.
                if (testTypeName == TestResultType.CONTROL)
                {
                    currentTestType = AppCacheMgr.GetInstance().GetCachedTestTypeByName("CONTROL").ID;
                    // The product code label is used as the control name when one is mapped
                    if (!String.IsNullOrEmpty(controlDTO.ProductID))
                    {
                        string productLabelKey = LookupProductCode(controlDTO.ProductID, da);
                        {
                            // Falls back to controlDTO.Name when no control type is cached under
                            // the product id or its resource key is empty; otherwise the runtime
                            // label for that key becomes the name.
                            defDO.Name = String.IsNullOrEmpty(productLabelKey) ? controlDTO.Name : LabelMgr.GetRuntimeLabel(productLabelKey);
                        }
                    }
                    else
                    {
                        defDO.Name = controlDTO.Name;
                    }
                }
                else if (testTypeName == TestResultType.CALVER_CONTROL)
                {
                    currentTestType = AppCacheMgr.GetInstance().GetCachedTestTypeByName("CALVER_CONTROL").ID;
                    defDO.Name = controlDTO.Name;
                }
                defDO.TestTypePKID = Convert.ToInt64(currentTestType);
                defDO.DeviceModelPKID = deviceModelPKID;
                defDO.CartridgeLotPKID = cartridgeLotPKID;
                // The level is matched by code alone; deviceModelPKID and currentTestType only
                // matter if a new level has to be created, and the returned level is dereferenced,
                // so it must not be null.
                CachedQCLevelDTO currentControlLevel = QCFileDefPersister.GetQCLevel(controlDTO.LevelCode, deviceModelPKID, currentTestType, da);
                defDO.QCLevelPKID = Convert.ToInt64(currentControlLevel.ID);
                defDO.ControlSource = controlDTO.ProductID;
                // The NEW state makes SaveChanges insert the row, and defDO.ID is read after the
                // save to build the cache entry.
                defDO.SetState(DOState.NEW);
                da.SaveChanges(defDO);

                DateTime? tempExpirationDateTime = null;
                // The cached DTO takes a nullable DateTime, so the stored expiration's DateTime
                // part is copied only when present and null is kept otherwise.
                if (defDO.ExpirationDate != null)
                    tempExpirationDateTime = defDO.ExpirationDate.Value.DateTime;

                currentQCFileDef = new CachedQCFileDefDTO(defDO.ID, defDO.Name, defDO.LotNum, tempExpirationDateTime, currentControlLevel.LevelDesc, currentControlLevel.LevelCode, defDO.ControlSource);                
                // Adding the entry to the cache means the next Save with the same lot, level and
                // product finds it in the first lookup and writes nothing.
                AppCacheMgr.GetInstance().RefreshQCFileDefCache(currentQCFileDef);
            }

            return currentQCFileDef;
        }

        /// <summary>
        /// Get CachedQCLevelDTO.
        /// </summary>
        public static CachedQCLevelDTO GetQCLevel(string LevelCode, long deviceModelPKID, string testTypeID, DataAccessor da)
        {
            CachedQCLevelDTO currentControlLevel = (CachedQCLevelDTO)AppCacheMgr.GetInstance().GetCachedQCLevelByLevelCode(LevelCode);
            if (currentControlLevel == null)
            {
                QCLevelDO dO = new QCLevelDO();
                dO.Name = LevelCode;
                dO.Description = LevelCode;
                dO.Code = LevelCode;
                dO.DeviceModelPKID = deviceModelPKID;
                dO.TestTypePKID = Convert.ToInt64(testTypeID);
                dO.Active = true;
                dO.SequenceNum = default(Guid);
                dO.CreateTime = DateTime.Now;
                dO.SetState(DOState.NEW);
                da.SaveChanges(dO);
                AppCacheMgr.GetInstance().RefreshQCLevelCache();
                // The result comes from the refreshed cache rather than from dO, so it carries the
                // cache's LevelDesc and LevelCode as used by Save.
                currentControlLevel = (CachedQCLevelDTO)AppCacheMgr.GetInstance().GetCachedQCLevelByLevelCode(LevelCode);
            }
            return currentControlLevel;
        }

        /// <summary>
        /// Maps a product id to the resource key of the cached control type with that name,
        /// returning null when none is cached.
        /// </summary>
        public static string LookupProductCode(String productCode, DataAccessor da)
        {
            var controlProduct = AppCacheMgr.GetInstance().GetCachedControlTypeByName(productCode);
            if(controlProduct != null)
            {
                return controlProduct.RSKey;
            }
            return null;
        }

    }//End of QCFileDefPersister class
}
