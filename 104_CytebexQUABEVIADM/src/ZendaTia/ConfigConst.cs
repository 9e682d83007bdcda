namespace Cytebex.QUABEVIA.DM.ZendaTia
{
  /// <summary>
  /// These values match the log config file and the log source name used in ZendaTia.
  /// </summary>
  public static class ConfigConst
  {
    public const string EVVETIAServiceHostLogConfig = "DMZendaTiaWS.Log.config";

    public const string EVVETIAServiceHostName = "DMZendaTiaWS";
  }
}
