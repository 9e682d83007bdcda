/*
 * Converts result flags between FlagDO and TestResultFlagDTO, one at a time or as lists. A null or
 * empty list gives an empty list, and a null single input gives an empty object rather than null.
 */
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.TestSetupServerUIService
{
    public class TestResultFlagConverter
    {
        public List<TestResultFlagDTO> DOs2DTOs(List<FlagDO> flagList)
        {
            var dtoList = new List<TestResultFlagDTO>();

            if (flagList != null && flagList.Count > 0)
            {
                dtoList.AddRange(flagList.Select(DO2DTO));
            }

            return dtoList;
        }

        public List<FlagDO> DTOs2DOs(List<TestResultFlagDTO> dtoList)
        {
            var flagList = new List<FlagDO>();

            if (dtoList != null && dtoList.Count > 0)
            {
                flagList.AddRange(dtoList.Select(DTO2DO));
            }

            return flagList;
        }

        public TestResultFlagDTO DO2DTO(FlagDO flag)
        {
            var dto = new TestResultFlagDTO();

            if (flag != null)
            {
                // A missing flag number leaves FlagCode at 0.
                if (flag.FlagNumber != null)
                {
                    dto.FlagCode = (int) flag.FlagNumber.Value;
                }
                dto.Flag = flag.DisplayText;
                // The domain Name becomes the DTO's Description, and MethodName is not filled.
                dto.Description = flag.Name;
                if (flag.FlagType != null)
                {
                    dto.Type = flag.FlagType.Name;
                }
            }

            return dto;
        }

        public FlagDO DTO2DO(TestResultFlagDTO dto)
        {
            var flag = new FlagDO();

            if (dto != null)
            {
                // The DTO's Description fills both Name and Description. A round trip from a
                // FlagDO therefore replaces its Description with its Name. MethodName is not
                // carried over.
                flag.FlagNumber = dto.FlagCode;
                flag.DisplayText = dto.Flag;
                flag.Name = dto.Description;
                flag.Description = dto.Description;
                // Each call creates a new FlagTypeDO that carries only the type name.
                flag.FlagType = new FlagTypeDO();
                flag.FlagType.Name = dto.Type;
            }

            return flag;
        }
    }
}
