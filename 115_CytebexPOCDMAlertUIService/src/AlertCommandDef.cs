/*
 * Names six alert commands: one that loads alert statistics and five that save actions.
 */
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.AlertUIService
{
    public enum AlertCommandDef
    {
        LoadAllAlertStatData,
        SaveRepeatedTestAction,
        SaveInvalidPatientAction,
        SaveInvalidCertAction,
        SaveLISFailedAction,
        SaveRecertificationAction
    }
}
