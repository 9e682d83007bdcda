/*
 * Declares an empty internal class whose only member is a constructor that does nothing.
 */
namespace Cytebex.POC.DM.TemplateService.LabelConstants
{
    class ToolTipConst
    {

        public ToolTipConst()
        {

        }
    }
}
