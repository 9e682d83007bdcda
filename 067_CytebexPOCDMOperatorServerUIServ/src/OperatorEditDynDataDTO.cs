/*
 * Groups the roles, operator manager and location lists for operator editing as plain lists of
 * BaseDTO.
 */
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    public class OperatorEditDynDataDTO
    {
        public List<BaseDTO> roles { get; set; }
        public List<BaseDTO> operatorMgrs { get; set; }
        public List<BaseDTO> locations { get; set; }
    }
}
