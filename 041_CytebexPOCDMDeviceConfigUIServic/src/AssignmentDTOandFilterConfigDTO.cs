/*
 * Defines a plain data carrier that pairs a profile-assignment filter configuration with a list of
 * assignment records, and has no logic of its own.
 */
using System.Collections.Generic;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.DeviceConfigUIService
{
    #region DTO
    /// <summary>
    /// Both members are public fields with no initial values, so each stays null until a caller
    /// assigns it.
    /// </summary>
    public class AssignmentDTOandFilterConfigDTO
    {
        public ProfileAssignmentFilterConfigDO filterConfigDO;
        public List<AssignmentMasterDTO> testRecordDTOList;
    }
    #endregion

}
