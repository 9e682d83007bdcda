using Cytebex.POC.DM.ReportPlugInMgr;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.ReportsServerUIService
{
    /// <summary>
    /// Turns a stored report view into the saved-view entry of its report template.
    /// </summary>
    public static class UserTranslator
    {
        public static TemplateSavedViewsDTO TranslateTemplateSavedViews(ReportViewDO reportView)
        {
            return new TemplateSavedViewsDTO
            {
                ID = reportView.ID,
                ReportName = reportView.Name
            };
        }
    }
}
