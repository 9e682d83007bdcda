/*
 * Exposes a command name; the delete handler implements it to return "Delete".
 */
namespace Cytebex.POC.DM.ConnectivityServerUIService
{
  public interface IInfoSysCommand
  {
    string CmdName { get; }
  }
}
