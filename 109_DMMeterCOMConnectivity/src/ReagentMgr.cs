/*
 * Builds the reagent list for a meter connection, with one group per facility tied to that
 * connection. Each group holds a DTO for each cartridge lot whose device type name is
 * "CytebexGlu". Each DTO carries the lot number, the expiry date, the first analyte name and fixed
 * range strings.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.MeterCOM.Common;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Common.DataProvider;

namespace DM.MeterCOMConnectivity
{
	public class ReagentMgr : CommonServerDataMgr
	{
		public ReagentWSDTO GetDTO(int meterCOMID)
		{
			return new ReagentWSDTO()
			{
				ReagentGroups = _LoadReagentGroups(meterCOMID)
			};

		}
		#region private method
		private List<ReagentGroupDTO> _LoadReagentGroups(int meterCOMID)
		{
			DataAccessor da = new DataAccessor();
			List<Int64> listFacilityIDs = GetFacilityIDList(meterCOMID);

			List<ReagentGroupDTO> listGroupDTO = new List<ReagentGroupDTO>(listFacilityIDs.Count);
			foreach (Int64 facilityId in listFacilityIDs)
			{
				ReagentGroupDTO groupDTO = new ReagentGroupDTO();
				groupDTO.ReagentRefID = facilityId;

				// The query does not use facilityId, so every group receives the same lots.
				var cartridgeLots = da.LoadQuery<CartridgeLotDO>().Where(c =>
					c.CartridgeType.DeviceModel.DeviceType.Name =="CytebexGlu" );

				List<ReagentDTO> listDTO = new List<ReagentDTO>();
				foreach (CartridgeLotDO reagentDDO in cartridgeLots)
				{

					ReagentDTO dto = new ReagentDTO();
					dto.ReagentLotID = reagentDDO.LotNum;
					// A missing expiry date falls back to the current date and time.
					dto.ExpiryDate = reagentDDO.ExpirationDate != null ? reagentDDO.ExpirationDate.Value.Date : DateTime.Now;

					if(reagentDDO.CartridgeType.AnalyteByCartridgeTypes != null)
					{
						// First() throws when the collection is non-null but empty.
						dto.AnalyteName = reagentDDO.CartridgeType.AnalyteByCartridgeTypes.First().Analyte.Name;
					}
					dto.LowRangeLow = "100";
					dto.LowRangeHigh = "200";
					dto.MidRangeLow = "300";
					dto.MidRangeHigh = "400";
					dto.HighRangeLow = "500";
					dto.HighRangeHigh = "600";
					dto.UpdateType = (int)UpdateType.UpdateAll;
					listDTO.Add(dto);
					// Reagents is assigned only inside the loop, so a facility with no matching
					// lots keeps whatever default Reagents has.
					groupDTO.Reagents = listDTO;
				}
				listGroupDTO.Add(groupDTO);
			}
			da.Dispose();
			return listGroupDTO;
		}
		#endregion
	}
}
