/*
 * Holds one UI status value with no space, unlike OperatorConstant.InProgress.
 */
namespace Cytebex.POC.DM.TemplateService
{
    public class OperatorUIConstants
    {
        public const string InProgress = "InProgress";
    }
}
