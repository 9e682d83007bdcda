/*
 * Declares an empty manager class whose only member is a parameterless constructor that does
 * nothing, so instances carry no state and have no behavior of their own.
 */
using System.Data.Objects;
using System.Diagnostics.CodeAnalysis;

using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.Utilities.Content;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.UserProfileManagement;
using Cytebex.POC.DM.UnitManagement;
using Cytebex.POC.DM.WorkListManagement;
using Cytebex.POC.DM.GlobalServerManagement;

using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.DevRefDataManagement;
using Cytebex.POC.Core.ConfigurationManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.UserServerUIService;
using Cytebex.POC.DM.TrackingService;

using CN401Baseline = Cytebex.POC.DM.Framework.IStatBaselineDTO;
using MitaVo.POC.DM.DeviceSADSManagement;

namespace Cytebex.POC.DM.OCMManagement
{
    public class CompetencyProfileMgr
    {
        /// <summary>
        /// Because the class holds no fields, constructing any number of instances has no side
        /// effects.
        /// </summary>
        public CompetencyProfileMgr()
        {
        }
    }
}
