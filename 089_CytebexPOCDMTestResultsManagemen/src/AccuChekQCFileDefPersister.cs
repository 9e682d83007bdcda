/*
 * Finds or creates the QC file definition for a control lot, together with the QC level it points
 * to, and keeps the application cache in step with the database. Save looks in the cache by lot
 * number, level code and product ID. On a miss it resolves the test type key and calls GetQCLevel,
 * which likewise creates a missing level row and reloads the level cache. It then writes the new
 * definition through the caller's DataAccessor and adds a cache entry built from the saved row.
 * LookupProductCode only reads the cache.
 */
using System;

using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.Framework;

using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using System.Data.Objects;


namespace Cytebex.POC.DM.TestResultsManagement
{
    public class AccuChekQCFileDefPersister
    {
        /// <summary>
        /// Save the content of this static class to the underlined database
        /// </summary>
        public static CachedQCFileDefDTO Save(ControlInputDTO controlDTO, DataAccessor da, long deviceModelPKID, long? cartridgeLotPKID, TestResultType testTypeName)
        {
            CachedQCFileDefDTO cachedQCFileDefDTO = null;
            // A cache hit is returned as it is, with no database write.
            cachedQCFileDefDTO = AppCacheMgr.GetInstance().GetCachedQCFileDefByLotNum_Level_ProductID(controlDTO.LotNum, controlDTO.LevelCode, controlDTO.ProductID);
            if (cachedQCFileDefDTO == null)
            {
                QCFileDefDO qcFileDefDO = new QCFileDefDO();
                qcFileDefDO.LotNum = controlDTO.LotNum;
                qcFileDefDO.ExpirationDate = controlDTO.ExpirationDate;
                qcFileDefDO.Active = true;
                string testTypePKID = null;

                // For QC or CALVER results the matching cached test type supplies the key. For any
                // other type testTypePKID stays null, and Convert.ToInt64 of a null string gives
                // 0.
                if (testTypeName == TestResultType.QC)
                {
                    testTypePKID = AppCacheMgr.GetInstance().GetCachedTestTypeByName("CONTROL").ID;
                }
                else if (testTypeName == TestResultType.CALVER)
                {
                    testTypePKID = AppCacheMgr.GetInstance().GetCachedTestTypeByName("CALVER_CONTROL").ID;
                }
                qcFileDefDO.Name = controlDTO.Name;
                qcFileDefDO.TestTypePKID = Convert.ToInt64(testTypePKID);
                qcFileDefDO.DeviceModelPKID = deviceModelPKID;
                qcFileDefDO.CartridgeLotPKID = cartridgeLotPKID;
                // The level has to be resolved before the definition is built, because its ID
                // fills QCLevelPKID and its description and code go into the cache entry.
                CachedQCLevelDTO cachedQCLevelDTO = GetQCLevel(controlDTO.LevelCode, deviceModelPKID, testTypePKID, da);
                qcFileDefDO.QCLevelPKID = Convert.ToInt64(cachedQCLevelDTO.ID);
                qcFileDefDO.ControlSource = controlDTO.ProductID;
                qcFileDefDO.SetState(DOState.NEW);
                // qcFileDefDO.ID is read only after this SaveChanges, when the new cache entry is
                // built.
                da.SaveChanges(qcFileDefDO);

                //now add the supplied QCFileDef to the cachedQCFileDefList
                DateTime? expDate = null;
                if (qcFileDefDO.ExpirationDate != null)
                {
                    // .DateTime drops the offset and keeps the clock time, so 10:00 at +02:00
                    // becomes an unzoned 10:00.
                    expDate = qcFileDefDO.ExpirationDate.Value.DateTime;
                }

                cachedQCFileDefDTO = new CachedQCFileDefDTO(qcFileDefDO.ID, qcFileDefDO.Name, qcFileDefDO.LotNum, expDate, cachedQCLevelDTO.LevelDesc, cachedQCLevelDTO.LevelCode, qcFileDefDO.ControlSource);

                // Once the new entry is added, a later Save with the same lot, level and product
                // finds it in the cache.
                AppCacheMgr.GetInstance().RefreshQCFileDefCache(cachedQCFileDefDTO);
            }

            return cachedQCFileDefDTO;
        }

        /// <summary>
        /// Get the cachedQCLevelDTO, if not exist save it to db.
        /// </summary>
        public static CachedQCLevelDTO GetQCLevel(string LevelCode, long deviceModelPKID, string testTypeID, DataAccessor da)
        {
            // The lookup uses the level code alone. The device model and test type key are used
            // only when a new row is created.
            CachedQCLevelDTO cachedQCLevelDTO = AppCacheMgr.GetInstance().GetCachedQCLevelByLevelCode(LevelCode);
            if (cachedQCLevelDTO == null)
            {
                //Need to save it to dB.
                QCLevelDO qCLevelDO = new QCLevelDO();
                qCLevelDO.Name = LevelCode;
                qCLevelDO.Description = LevelCode;
                qCLevelDO.Code = LevelCode;
                qCLevelDO.DeviceModelPKID = deviceModelPKID;
                qCLevelDO.TestTypePKID = Convert.ToInt64(testTypeID);
                qCLevelDO.Active = true;
                qCLevelDO.SequenceNum = new Guid();
                qCLevelDO.CreateTime = DateTime.Now;
                qCLevelDO.SetState(DOState.NEW);
                da.SaveChanges(qCLevelDO);

                // The whole level cache is reloaded and then read again, so the returned DTO
                // carries the ID of the row just saved.
                AppCacheMgr.GetInstance().RefreshQCLevelCache();
                cachedQCLevelDTO = AppCacheMgr.GetInstance().GetCachedQCLevelByLevelCode(LevelCode);
            }
            return cachedQCLevelDTO;
        }

        /// <summary>
        /// The method returns the RSKey of the accu-chek product code (it is not the same as product name)
        /// </summary>
        /// <param name="productCode"></param>
        /// <param name="da"></param>
        /// <returns></returns>
        public static string LookupProductCode(string productCode, DataAccessor da)
        {
            //do a lookup in the cache
            CachedControlTypeDTO cachedCtlType = AppCacheMgr.GetInstance().GetCachedControlTypeByName(productCode);
            if (cachedCtlType != null)
            {
                // Returns null when the cache has no control type with this name; the database is
                // not queried.
                return cachedCtlType.RSKey;
            }

            return null;
        }
    }
}
