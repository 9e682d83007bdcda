/*
 * Finds or creates the operator record for an incoming operator ID and returns it as a
 * cached-operator DTO. The application cache is checked first, then the database by operator code,
 * and only when both miss is a new operator added through OperatorMgr. When the database finds an
 * operator, the operator cache is refreshed. When an operator is created, the cache is refreshed
 * with the new DTO.
 */
using System;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.TestResultsManagement
{
	public class PiccoloOperatorPersister
	{
		/// <summary>
		/// One shared instance, created when the type is first used; the class keeps no per-call
		/// fields, so callers share nothing through it.
		/// </summary>
		private static readonly PiccoloOperatorPersister _instance = new PiccoloOperatorPersister();

		public static PiccoloOperatorPersister Instance()
		{
			return _instance;
		}

		/// <summary>
		/// The incoming OperatorID is matched against the cached OperatorID and against the
		/// database Code column, so both must hold the same identifier.
		/// </summary>
		public CachedOperatorDTO Save(OperatorInputDTO operatorDTO, DataAccessor da, long deviceModelPKID)
		{
			CachedOperatorDTO cachedOperatorDTO = AppCacheMgr.GetInstance().GetCachedOperatorDTOList().Where(c => c.OperatorID == operatorDTO.OperatorID).FirstOrDefault();

			if (cachedOperatorDTO == null)
			{                
				
				// OverwriteChanges makes any entity already tracked by this DataAccessor take the
				// current database values, so the lookup sees the stored row.
				OperatorDO tmpOperator = da.LoadQuery<OperatorDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.Code == operatorDTO.OperatorID).FirstOrDefault();

				if (tmpOperator != null)
				{
					// The DTO is built from the loaded row, not read back from the cache, so the
					// result does not depend on what the refresh loads.
					AppCacheMgr.GetInstance().RefreshOperatorCache();
					cachedOperatorDTO = new CachedOperatorDTO(tmpOperator.ID, tmpOperator.FirstName, tmpOperator.LastName, tmpOperator.Code, tmpOperator.HomelocationPKID);
				}			
			}
			

			// Still null here only when neither the cache nor the database knows this ID.
			if (cachedOperatorDTO == null)
			{

				OperatorMgr operatorMgr = new OperatorMgr();
				OperatorInformationDTO operatorInformationDTO = new OperatorInformationDTO();

				operatorInformationDTO.OperatorID = operatorDTO.OperatorID;
				operatorInformationDTO.FirstName = operatorDTO.FirstName;
				operatorInformationDTO.MiddleName = operatorDTO.MiddleInitial;
				operatorInformationDTO.LastName = operatorDTO.LastName;
				// New operators get the cached location named "Unassigned" as their home location.
				operatorInformationDTO.HomeLocationID = Convert.ToInt64(AppCacheMgr.GetInstance().GetCachedLocationDTOList().Where(c => c.Name == "Unassigned").FirstOrDefault().ID);
				// Role defaults to USER, to identify this operator from the roster as a piccolo system operator.
				CachedItemDTO currentIDR = AppCacheMgr.GetInstance().GetCachedRoleByName("USER");
				operatorInformationDTO.RoleID = Convert.ToInt64(currentIDR.ID);
				operatorInformationDTO.DeviceModelIDs = new System.Collections.Generic.List<string>();
				// The operator is linked to the single device model that reported the result,
				// stored as its PKID in string form.
				operatorInformationDTO.DeviceModelIDs.Add(deviceModelPKID.ToString());
				// With no expiry date supplied, today's date is written, so the new operator's
				// expiration is the day of creation.
				if (operatorDTO.ExpiryDate != null)
				    operatorInformationDTO.ExpirationDate = operatorDTO.ExpiryDate.ToString();
				else
				    operatorInformationDTO.ExpirationDate = DateTime.Today.ToString();
                
				OperatorDO newOperator = operatorMgr.Add(operatorInformationDTO, da, "System");
				cachedOperatorDTO = new CachedOperatorDTO(newOperator.ID, newOperator.FirstName, newOperator.LastName, newOperator.Code, newOperator.HomelocationPKID);
				// The new operator is pushed into the cache, so the next result for the same ID is
				// found at the first lookup.
				AppCacheMgr.GetInstance().RefreshOperatorCache(cachedOperatorDTO);
			}

			return cachedOperatorDTO;
		}

	}
}
