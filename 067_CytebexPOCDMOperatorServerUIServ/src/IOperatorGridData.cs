/*
 * Declares a single contract that builds grid data of operator rows from a request.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using system = System;
using Framework = Cytebex.POC.Framework;
using DMException = Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.Utilities;

using SystemDataObjects = System.Data.Objects;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.CommonLogicMgmt;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    interface IOperatorGridData
    {
        /// <summary>
        /// Takes the whole request so an implementation can read its own parameters, and returns
        /// the rows wrapped in GridData.
        /// </summary>
        GridData<OperatorDTO> GetGridData(RequestDO request);
    }
}
