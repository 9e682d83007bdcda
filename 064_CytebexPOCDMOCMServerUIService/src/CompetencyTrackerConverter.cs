/*
 * Declares a competency tracker converter class that has no members.
 */
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.OCMServerUIService
{
    public class CompetencyTrackerConverter
    {
    }
}
