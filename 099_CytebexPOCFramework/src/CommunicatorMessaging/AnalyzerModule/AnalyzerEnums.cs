/*
 * Integer codes, each counting from 0, for tray position, CLM door position and pass-or-fail
 * status.
 */
namespace Cytebex.POC.Framework.CommunicatorMessaging.AnalyzerModule
{
    public enum TrayPosition       { In = 0, Intermediate, Out, Unknown }

    public enum CLMDoorPosition    { OpenExternal = 0, ClosedExternal, ClosedInternal, Unknown }

    public enum Status             { Passed = 0, Failed }
}
