/*
 * Converts control lots and their range rows between Cytebex.POC.Framework domain objects and the
 * DTOs sent to the UI. Conversions toward the domain use the DataAccessor to look up referenced
 * records (test type, QC level, device model, analyte) by name, so the names in a DTO must match
 * stored records. Conversions toward the UI replace a missing reference with "" or "-". The list
 * helpers apply the single-item converters in order and return an empty list for a null input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.InventoryManagement;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.InventoryUIService
{
    internal class ControlLotConverters
    {
        /// <summary>
        /// Returns a ControlLotDetailDTO typed as ControlLotDTO; null input gives null. A missing
        /// reference maps to an empty ID and a "-" label, and a missing expiration date maps to
        /// "-".
        /// </summary>
        public static ControlLotDTO DOtoDTO(Cytebex.POC.Framework.QCFileDefDO controlLotDO)
        {
            if (controlLotDO == null)
                return null;

            ControlLotDetailDTO controlLotDTO = new ControlLotDetailDTO()
            {
                ID = controlLotDO.ID,
                LotNumber = controlLotDO.LotNum,
                LotType = new DataElement { ID = controlLotDO.TestType == null ? "" : controlLotDO.TestType.Name, Label = controlLotDO.TestType == null ? "-" : controlLotDO.TestType.Description },
                Level = controlLotDO.QCLevelRef == null ? "" : controlLotDO.QCLevelRef.Name,
                ExpirationDate = controlLotDO.ExpirationDate == null ? "-" : controlLotDO.ExpirationDate.Value.DateTime.ToString(),
                Manufacturer = controlLotDO.Manufacturer,
                DeviceModel = new DataElement { ID = controlLotDO.DeviceModel == null ? "" : controlLotDO.DeviceModel.Name, Label = controlLotDO.DeviceModel == null ? "-" : controlLotDO.DeviceModel.Description }
            };


            return controlLotDTO;
        }

        /// <summary>
        /// Builds a new QCFileDefDO from UI input; null input gives null. The test type and device
        /// model are looked up with First(), which throws InvalidOperationException when no stored
        /// record has that name, and the lot is marked active.
        /// </summary>
        public static Cytebex.POC.Framework.QCFileDefDO DTOtoDO(ControlLotDetailDTO controlLotDTO, DataAccessor da)
        {
            if (controlLotDTO == null)
                return null;

            Cytebex.POC.Framework.QCFileDefDO controlLotDO = new Cytebex.POC.Framework.QCFileDefDO()
            {
                LotNum = controlLotDTO.LotNumber,
                Name = controlLotDTO.LotNumber + controlLotDTO.Level,    
                TestType = da.LoadQuery<Cytebex.POC.Framework.TestTypeDO>().Where(c => c.Name == controlLotDTO.LotType.ID).First(),
            };

            // FirstOrDefault yields null when no level matches, and the next lines read Code and
            // ID from the result, so Level must name an existing QC level.
            var controlLevelDO = da.LoadQuery<Cytebex.POC.Framework.QCLevelDO>().Where(c => c.Name == controlLotDTO.Level).FirstOrDefault();
            controlLotDO.QCLevelRef = controlLevelDO;
            controlLotDO.QCLevel = controlLevelDO.Code;
            controlLotDO.QCLevelPKID = controlLevelDO.ID;
            controlLotDO.ExpirationDate = (DateTimeOffset)DateUtilities.ConvertToDateTime(controlLotDTO.ExpirationDate, "00:00");
            controlLotDO.Manufacturer = controlLotDTO.Manufacturer;
            controlLotDO.DeviceModel = da.LoadQuery<Cytebex.POC.Framework.DeviceModelDO>().Where(c => c.Name == controlLotDTO.DeviceModel.ID).First();
            controlLotDO.Active = true;
            return controlLotDO;
        }

        /// <summary>
        /// Converts each item in order; a null list yields an empty list.
        /// </summary>
        public static List<ControlLotDTO> DOsToDTOs(List<Cytebex.POC.Framework.QCFileDefDO> controlLotDOList)
        {
            List<ControlLotDTO> controlLotDTOList = new List<ControlLotDTO>();

            if (controlLotDOList != null)
            {
                ControlLotDTO controlLotDTO;
                foreach (Cytebex.POC.Framework.QCFileDefDO controlLotDO in controlLotDOList)
                {
                    controlLotDTO = DOtoDTO(controlLotDO);
                    controlLotDTOList.Add(controlLotDTO);
                }
            }

            return controlLotDTOList;
        }

        /// <summary>
        /// Copies the DTO into a RevisedControlLotDO as plain strings with no lookups, unlike
        /// DTOtoDO. LotType and DeviceModel take the ID of their DataElement, and Active is set to
        /// true.
        /// </summary>
        public static RevisedControlLotDO RevisedDTOtoDO(ControlLotDetailDTO controlLotDTO, DataAccessor da)
        {
            if (controlLotDTO == null)
                return null;

            RevisedControlLotDO reDO = new RevisedControlLotDO()
            {
                LotNum = controlLotDTO.LotNumber,
                LotType = controlLotDTO.LotType.ID,
                ControlLevel = controlLotDTO.Level,
                ExpirationDate = controlLotDTO.ExpirationDate,
                Manufacturer = controlLotDTO.Manufacturer,
                DeviceModel = controlLotDTO.DeviceModel.ID,
                Active = true
            };

            return reDO;
        }

        #region Units Page
        /// <summary>
        /// Maps a stored range row to its UI form; null input gives null. The unit is the first
        /// UnitDO whose analyte name matches the row's analyte, with "-" as name and description
        /// when none matches.
        /// </summary>
        public static RangeInformationDTO RangeDOtoDTO(Cytebex.POC.Framework.QCAnalyteDefDO rangeDO, DataAccessor da)
        {

            if (rangeDO == null)
                return null;
            RangeInformationDTO rangeDTO = new RangeInformationDTO();
            Cytebex.POC.Framework.UnitDO unitDO = da.LoadQuery<Cytebex.POC.Framework.UnitDO>().
                FirstOrDefault(c => c.Analyte.Name == rangeDO.Analyte.Name);
            rangeDTO.Unit = unitDO != null ? unitDO.Name : "-";
            rangeDTO.UnitDescription = unitDO != null ? unitDO.Description : "-";
            rangeDTO.ID = rangeDO.ID.ToString();
            rangeDTO.Parameters = rangeDO.Analyte.Name;
            rangeDTO.ParametersDescription = rangeDO.Analyte.Name;
            rangeDTO.AssayValue = rangeDO.ExpectedMean.ToString();
            // MeanRange is recovered as mean minus low limit, the reverse of RangeDTOtoDO: mean 10
            // with low limit 8 gives "2".
            rangeDTO.MeanRange = (rangeDO.ExpectedMean - rangeDO.ExpectedLimitLow).ToString();

            return rangeDTO;
        }

        public static List<RangeInformationDTO> RangeDOsToDTOs(List<Cytebex.POC.Framework.QCAnalyteDefDO> rangeDOList, DataAccessor da)
        {
            List<RangeInformationDTO> rangeDTOList = new List<RangeInformationDTO>();

            if (rangeDOList != null)
            {
                RangeInformationDTO rangeDTO;
                foreach (Cytebex.POC.Framework.QCAnalyteDefDO rangeDO in rangeDOList)
                {
                    rangeDTO = RangeDOtoDTO(rangeDO, da);
                    rangeDTOList.Add(rangeDTO);
                }
            }

            return rangeDTOList;
        }

        /// <summary>
        /// Returns null for a null DTO or a blank Parameters value, which lets RangeDTOsToDOs skip
        /// empty rows. The analyte is found by exact name with First(), and Convert.ToDecimal
        /// throws FormatException for non-numeric text.
        /// </summary>
        public static Cytebex.POC.Framework.QCAnalyteDefDO RangeDTOtoDO(RangeInformationDTO rangeDTO, DataAccessor da)
        {
            if (rangeDTO == null || rangeDTO.Parameters.Trim() == "")
                return null;

            Cytebex.POC.Framework.QCAnalyteDefDO rangeDO = new Cytebex.POC.Framework.QCAnalyteDefDO()
            {
                Analyte = da.LoadQuery<Cytebex.POC.Framework.AnalyteDO>().Where(c => c.Name == rangeDTO.Parameters).First(),
                ExpectedMean = Convert.ToDecimal(rangeDTO.AssayValue),
                ExpectedLimitLow = Convert.ToDecimal(rangeDTO.AssayValue) - Convert.ToDecimal(rangeDTO.MeanRange),
                ExpectedLimitHigh = Convert.ToDecimal(rangeDTO.AssayValue) + Convert.ToDecimal(rangeDTO.MeanRange),

            };
      
            return rangeDO;
        }

        /// <summary>
        /// Unlike the other list helpers, this one leaves out rows that convert to null, so the
        /// result may be shorter than the input.
        /// </summary>
        public static List<Cytebex.POC.Framework.QCAnalyteDefDO> RangeDTOsToDOs(List<RangeInformationDTO> rangeDTOList, DataAccessor da)
        {

            List<Cytebex.POC.Framework.QCAnalyteDefDO> rangeDOList = new List<Cytebex.POC.Framework.QCAnalyteDefDO>();

            if (rangeDTOList != null)
            {
                Cytebex.POC.Framework.QCAnalyteDefDO rangeDO;
                foreach (RangeInformationDTO rangeDTO in rangeDTOList)
                {
                    rangeDO = RangeDTOtoDO(rangeDTO, da);
                    if (rangeDO != null)
                        rangeDOList.Add(rangeDO);
                }
            }

            return rangeDOList;
        }

        #endregion
    }
}
