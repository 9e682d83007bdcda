/*
 * Turns the reagent part of a test result into a TestRecordDO carrying cartridge data. The
 * cartridge type is looked up by name, and created and cached when missing. A source record with
 * type name, lot number, panel code and failure data is then filled, and ReagentPersister.Process
 * copies it onto a target record that holds the type's PKID.
 */
using System;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TestResultsManagement
{
	public class PiccoloReagentPersister : iSTATReagentProcessor
	{
		public static TestRecordDO Save(BaseTestRecordInputDTO baseInputDTO, DataAccessor da)
		{
			CachedCartridgeTypeDTO cachedCartridgeTypeDTO = null;

			cachedCartridgeTypeDTO = GetCartridgeType(baseInputDTO.ReagentDTO, da);
			// The cached ID is converted to long for the target record.
			long cartridgeTypePKID = Convert.ToInt64(cachedCartridgeTypeDTO.ID);

			// The source record is only a carrier for Process and is not saved here.
			TestRecordDO fromRecord = new TestRecordDO();
			fromRecord.CartridgeType = new CartridgeTypeDO();
			fromRecord.CartridgeLot = new CartridgeLotDO();

			fromRecord.CartridgeType.Name = baseInputDTO.ReagentDTO.TypeName;
			fromRecord.CartridgeLot.LotNum = baseInputDTO.ReagentDTO.LotNum;
			fromRecord.CartridgeType.Code = cachedCartridgeTypeDTO.PanelCode;

			if (baseInputDTO.ResultStatus == ResultStatus.F)
			{
				fromRecord.Failed = true;
				fromRecord.Comment = baseInputDTO.QCCCode; // Saving QCC CODE in the comment for Piccolo
			}
			else
			{
				fromRecord.Failed = false;
			}

			TestRecordDO toRecord = new TestRecordDO();
			toRecord.CartridgeTypePKID = cartridgeTypePKID;

			// Process runs on a new ReagentPersister instance rather than on this class.
			iSTATReagentProcessor iSTAT = new ReagentPersister();
			iSTAT.Process(toRecord, fromRecord);

			// Only the target record is returned; callers take the cartridge fields from it.
			return toRecord;
		}

		/// <summary>
		/// On a cache miss, a new active cartridge type is inserted with Name and Code both set to
		/// the incoming type name and an InitialQCTimeWindow of 0. The cache is refreshed and read
		/// again, so the result always comes from the cache.
		/// </summary>
		private static CachedCartridgeTypeDTO GetCartridgeType(ReagentInputDTO reagentDTO, DataAccessor da)
		{
			CachedCartridgeTypeDTO cachedCartridgeTypeDTO = AppCacheMgr.GetInstance().GetCachedCartridgeTypeByName(reagentDTO.TypeName);
			if (cachedCartridgeTypeDTO == null)
			{
				CartridgeTypeDO cartridgeTypeDO = new CartridgeTypeDO();
				cartridgeTypeDO.Name = reagentDTO.TypeName;
				cartridgeTypeDO.Code = reagentDTO.TypeName;
				cartridgeTypeDO.InitialQCTimeWindow = 0;
				cartridgeTypeDO.CreateTime = DateTime.Now;
				cartridgeTypeDO.Active = true;
				cartridgeTypeDO.SetState(DOState.New);

				da.SaveChanges(cartridgeTypeDO);

				AppCacheMgr.GetInstance().RefreshCartridgeTypeCache();

				cachedCartridgeTypeDTO = AppCacheMgr.GetInstance().GetCachedCartridgeTypeByName(reagentDTO.TypeName);
			}
			return cachedCartridgeTypeDTO;
		}

		/// <summary>
		/// Returns false for every pair of records.
		/// </summary>
		public override bool ExcludeCartridgeMapping(TestRecordDO toRec, TestRecordDO fromRec)
		{
			return false;
		}
	}
}
