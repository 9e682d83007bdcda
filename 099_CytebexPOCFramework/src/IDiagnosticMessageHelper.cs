/*
 * Builds get-info, start and abort commands for a named diagnostic routine and returns each as an
 * untyped object.
 */
namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Diagnostic messaging helper
    /// </summary>
    public interface IDiagnosticMessageHelper
    {
        object GetGetInfoCommand(string routineName);

        object GetStartRoutineCommand(string routineName);

        object GetAbortRoutineCommand(string routineName);
    }
}
