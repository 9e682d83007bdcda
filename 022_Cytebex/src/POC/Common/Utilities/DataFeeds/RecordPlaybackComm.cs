/*
 * Reads and writes record/playback settings kept in the system configuration tables, and turns
 * them into RecordPlaybackConfig objects for the ADT and DE data feeds. Each read opens its own
 * DataAccessor and queries option rows by their parent config value name with
 * MergeOption.OverwriteChanges. It takes the option flagged IsDefault as the current selection, so
 * saving a choice means moving that flag. The DE checks combine an "iSTATDEEnabled" flag, fetched
 * through SystemConfigMgr, with the "DESimulation" selection. RecordPlaybackComm does not act on
 * the playback events it receives; it only logs them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.Utilities.OS;
using System.Data.Objects;
using Cytebex.POC.Common.ClientComm;
using Cytebex.POC.DM.SystemConfigManagement;

namespace Cytebex.POC.Common.Utilities.DataFeeds
{
  /// <summary>
  /// This class contains a static reference to the RecordPlaybackServiceCallback singleton class
  /// </summary>
  public class RecordPlaybackComm
  {
    /// <summary>
    /// Logs the event's selection, then loads PatientADTDO rows through an empty PatientADTDO
    /// template and logs each patient ID; nothing else is done with the loaded rows.
    /// </summary>
    public void ProcessADTRecordPlaybackEvent(ADTRecordPlaybackEvent playbackEvent)
    {
      TraceLog.LogInfo("", "ProcessDERecordPlaybackEvent config being set: " + playbackEvent.Config.Selection);

      using (var dataAccessor = new DataAccessor())
      {
        var patients = dataAccessor.Load<PatientADTDO>(new PatientADTDO());

        patients.ForEach(item => TraceLog.LogInfo("", "Playback Item Patient ID: " + item.PatientID));
      }
    }

    /// <summary>
    /// DE events are only logged; the config they carry is not applied here.
    /// </summary>
    public void ProcessDERecordPlaybackEvent(DERecordPlaybackEvent playbackEvent)
    {
      TraceLog.LogInfo("", "ProcessDERecordPlaybackEvent  config being set: " + playbackEvent.Config.Selection);

    }
  }

  public static class RecordPlaybackDatabase
  {
    /// <summary>
    /// DE handling has three modes Off, TruRecord(Record), TruePlay(Playback) 
    /// Get the following configuration digram.
    /// 
    /// Recording		
    /// +--------------------------------------------+---+-----------------+			
    /// | Hardwire											          |  Record D/E		|
    /// +--------------------------------------------+---+-----------------+	
    /// | iHawkSimulationEnableDisable 	             | 0 |			   Ignored  |
    /// +--------------------------------------------+---+-----------------+
    /// | iStatDESimulationEnableDisable   	         | 0 |			   Ignored  |
    /// +--------------------------------------------+---+-----------------+
    /// | iStatDESimulationConnectionDE_DEV 	         | 0 |			   Ignored  |
    /// +--------------------------------------------+---+-----------------+
    /// 
    /// 
    /// RECORD +--------------------------------------------------------------+
    /// |     DEConnectFileInit = "DEDevConnect,ConnectFile,Initialize,?"    |
    /// |           DEExpectedInbound = "DEInbound,ExpectedInboundData,?"    |
    /// |    DEExpectedInboundFile = "DEDevConnect,ExpectedInboundFile,Read" |
    /// +--------------------------------------------------------------------+
    /// |     Default saves to DERecDefault.POCT1                            |
    /// +--------------------------------------------+---+-----------------+	
    /// | iStatDERecorderPlaybackRecord              | 0 |			        |
    /// +--------------------------------------------+---+-----------------+
    /// | iStatDESimulationConnectionDE_DEV    	     | 1 |			Record   |
    /// +--------------------------------------------+---+-----------------+
    /// | iStatDESimulationEnableDisable   	         | 1 |		     Record  |
    /// +--------------------------------------------+---+-----------------+
    /// 
    /// 
    /// PLAYBACK +---------------------------------------------------------+
    /// |				Simulations("SendData, 20"),			                     |
    /// |				Simulations("GetData, 40"),						                 |
    /// |				Simulations("StatDataSent, 60"),				                 |
    /// |				Simulations("StatDataReceived, 80")				               |
    /// +---------------------------------------------------------+
    /// 
    /// DEConnectFileInit="DEDevConnectSimulation,Initialize,?"
    /// DEExpectedInboundFile = "DEDevConnectSimulation,ReadInFile,?"
    /// DEExpectedInbound="DEInboundSimulation,?"	
    /// </summary>
    public static bool IsDEDevModeAndEnabled()
    {
      // True when "iSTATDEEnabled" is exactly "1" and the DESimulation default option exists and
      // is not "Off".
      return _IsDEDevModeAndEnabled();
    }

    /// <summary>
    /// False when no DESimulation option is flagged default; otherwise true for any value except
    /// "Off".
    /// </summary>
    public static bool IsDEDevMode()
    {
      return _IsDEDevMode();
    }

    /// <summary>
    /// FacadeRecPlyBk interface to controling DE handling.
    /// methods add to control sim file connect and reading file sasve in complete more active testing.
    /// GetConfigParameter(SysConfigParm.SimulationDevFiles).Split(':')[(int)Int32.Parse(fileNumber) - 1];
    /// ConfigureCommunicator("DEDevConnect,ConnectFile," + dataConfig))
    /// </summary>
    ///
    public static string ReadPlaybackSettingsDE()
    {
      // Returns the DESimulation default option's value, or null when no option is flagged
      // default.
      return _ReadPlaybackSelectionSettingsDE();
    }

    /// <summary>
    /// True when DE is enabled and DESimulation is "Off" or has no default option.
    /// </summary>
    public static bool IsRealDEConfiguredAndEnabled()
    {
      return _IsRealDEConfiguredAndEnabled();
    }

    /// <summary>
    /// Used by FacadeConfigService
    /// Save a single configuration parameter value
    /// </summary>
    /// <param name="parm"></param>
    /// <param name="text"></param>
    /// <returns></returns>
    public static bool SaveConfigParmValue(string parm, string text)
    {
      // Stays false when the lookup or save throws; the exception is logged and not rethrown.
      bool retVal = false;
      try
      {
        using (var dataAccessor = new DataAccessor())
        {
          // First throws when no SysConfigValue has this name; the catch below turns that into a
          // false result.
          var record = dataAccessor.LoadQuery<SysConfigValueDO>(MergeOption.OverwriteChanges).Where(c => c.Name == parm).First();
          record.Value = text;

          // Flags each option whose Value equals text as default and clears every other one, so
          // the IsDefault readers below see the new choice. If text matches no option, none stays
          // default and those readers fall back to their no-selection results.
          foreach (var option in record.SysConfigValueOptions)
          {
            if (option.Value == text)
              option.IsDefault = true;
            else
              option.IsDefault = false;
          }

          record.SetState(DOState.Dirty, true);
          dataAccessor.SaveChanges(record);
          retVal = true;
          _LogInfo(String.Format("RecordPlayback SaveConfigParmValue: parm={0} text={1}", parm, text));
        }
      }
      catch (Exception ex)
      {
        _LogInfo(String.Format("SaveConfigParmValue failed: {0}", ex));
      }
      return retVal;
    }

    /// <summary>
    /// used by FacadeKCPPage this is a list of base file names.  Full path consists of 
    /// base path + platform +file name  in that order.
    /// </summary>
    public static List<string> GetOptionItems(string key)
    {
      // Gives an empty list when the key has no options, and keeps the order the query returns
      // because no ordering is applied.
      List<string> items = new List<string>();
      using (var dataAccessor = new DataAccessor())
      {
        var values = dataAccessor.LoadQuery<SysConfigValueOptionDO>(MergeOption.OverwriteChanges).Where(c => c.SysConfigValue.Name == key);
        if (values != null)
        {
          foreach (var value in values)
          {
            string itemName = value.Value;
            items.Add(itemName);
          }
        }
      }
      return items;
    }

    /// <summary>
    /// Reads the playback snapshot file to use. Recording, SimulateEndless or Playback
    /// DE Selection Settings
    /// </summary>
    /// <returns></returns>
    private static string _ReadPlaybackSelectionSettingsDE()
    {
      // Stays null when no DESimulation option is flagged default.
      string parmValue = null;
      using (var dataAccessor = new DataAccessor())
      {
        var current = dataAccessor.LoadQuery<SysConfigValueOptionDO>(MergeOption.OverwriteChanges)
          .Where(c => c.SysConfigValue.Name == "DESimulation" && c.IsDefault == true)
          .FirstOrDefault();
        if (current != null)
        {
          parmValue = current.Value;
          _LogInfo("DESimulation: " + parmValue);
        }
        return parmValue;
      }
    }

    /// <summary>
    /// For ADT config type
    /// </summary>
    public static RecordPlaybackConfig GetADTConfigFromDB()
    {
      // These defaults survive the switch except for Mode, which every branch sets. Selection
      // stays "ADT.HL7" and EndlessLoop stays false unless the endless case runs.
      RecordPlaybackConfig config = new RecordPlaybackConfig();
      config.Mode = RecordPlaybackMode.Off;

      config.Selection = RecordPlaybackConstants.ADTPlaybackFilename;
      config.EndlessLoop = false;

      using (var dataAccessor = new DataAccessor())
      {
        string value = string.Empty;
        var current = dataAccessor.LoadQuery<SysConfigValueOptionDO>(MergeOption.OverwriteChanges)
          .Where(c => c.SysConfigValue.Name == "HisADTRecordPlayback" && c.IsDefault == true)
          .FirstOrDefault();
        if (current != null)
        {
          value = current.Value;
        }
        // For example, "Playback ADT.HL7" gives Playback, and "Simulate Endless ADT" gives
        // Playback with EndlessLoop, interval 20000 and batch count 10. "Off" gives Off, and any
        // other value gives Record. That includes the empty string left when no option is default.
        switch (value)
        {
          case RecordPlaybackConstants.Off:
            config.Mode = RecordPlaybackMode.Off;
            break;
          case RecordPlaybackConstants.ADTPlayback:
            config.Mode = RecordPlaybackMode.Playback;
            break;
          case RecordPlaybackConstants.ADTSimulateEndless:
            config.EndlessLoop = true;
            config.Mode = RecordPlaybackMode.Playback;
            // render new messages at a different interval, defect fix 5849.
            config.EndlessLoopPlaybackInterval = RecordPlaybackConstants.NewAdtSendDataTimerInterval;
            config.EndlessLoopBatchCount = RecordPlaybackConstants.NewAdtPatientCount;
            break;
          default:
            config.Mode = RecordPlaybackMode.Record;
            break;
        }
      }
      return config;
    }

    public static RecordPlaybackConfig GetDEConfigFromDB()
    {
      return _GetDEConfigFromDB();
    }

    /// <summary>
    /// For DE config type
    /// </summary>
    /// <returns></returns>
    private static RecordPlaybackConfig _GetDEConfigFromDB()
    {
      //DEDevConnectSimulation here are the simualtion Option
      RecordPlaybackConfig config = new RecordPlaybackConfig();
      // InterfaceName "iSTATDE" matches a case in _SaveDevModeSelection, so this config can be
      // passed back to SaveDevModeSelection.
      config.Mode = RecordPlaybackMode.Off;
      config.EndlessLoop = false;
      config.InterfaceName = "iSTATDE";

      using (var dataAccessor = new DataAccessor())
      {
        string value = string.Empty;
        var current = dataAccessor.LoadQuery<SysConfigValueOptionDO>(MergeOption.OverwriteChanges)
          .Where(c => c.SysConfigValue.Name == "DESimulation" && c.IsDefault == true)
          .FirstOrDefault();
        if (current != null)
        {
          value = current.Value;
        }

        // "SimulateEndlessDeData" keeps the Off defaults, "Off" gives Off, and "RecordLiveDE"
        // gives Record. Any other value becomes Playback with that value as Selection. When no
        // option is default, this means Playback with an empty Selection.
        switch (value)
        {
          case "SimulateEndlessDeData":
            break;
          case "Off":
            config.Mode = RecordPlaybackMode.Off;
            break;
          case "RecordLiveDE":
            config.Mode = RecordPlaybackMode.Record;
            break;
          default:
            config.Mode = RecordPlaybackMode.Playback;
            config.Selection = value; // DEDevConnectSimulation + selection 1,2,3,4,5
            break;
        }
      }
      return config;
    }

    public static bool SaveDevModeSelection(RecordPlaybackConfig config)
    {
      return _SaveDevModeSelection(config);
    }

    private static bool _SaveDevModeSelection(RecordPlaybackConfig config)
    {
      // Becomes true even when InterfaceName matches no case and nothing is saved. A null record
      // from a missing default option throws on use, and the catch logs it and returns false.
      bool retVal = false;
      try
      {
        using (var dataAccessor = new DataAccessor())
        {
          SysConfigValueOptionDO record = null;
          var selection = config.Selection;
          switch (config.InterfaceName)
          {
            case "HIS":
              record = dataAccessor.LoadQuery<SysConfigValueOptionDO>(MergeOption.OverwriteChanges)
                                                       .Where(c => c.SysConfigValue.Name == "HisADTRecordPlayback" && c.IsDefault == true)
                                                       .FirstOrDefault();
              // The HIS branch re-saves the current default option without changing its Value, so
              // config.Selection has no effect here.
              record.SetState(DOState.Dirty, true);
              dataAccessor.SaveChanges(record);
              break;

            case "iSTATDE":
              record = dataAccessor.LoadQuery<SysConfigValueOptionDO>(MergeOption.OverwriteChanges)
                                                        .Where(c => c.SysConfigValue.Name == "DESimulation" && c.IsDefault == true)
                                                        .FirstOrDefault();
              record.SetState(DOState.Dirty, true);
              // The iSTATDE branch overwrites the Value of the row currently flagged default;
              // IsDefault does not move to another option. For example, a default row holding
              // "Off" saved with selection "X" then holds "X".
              record.Value = selection;
              dataAccessor.SaveChanges(record);
              break;

            default:
              break;
          }
        retVal = true;
        }
      }
      catch (Exception ex)
      {
        _LogInfo(ex.ToString());
      }
      return retVal;
    }

    public static void UpdateDevModeSelection(string selection, string key)
    {
      // GetFileNameWithoutExtension returns null only for a null path. For example,
      // "sims\Run2.POCT1" yields "Run2".
      var fileName = System.IO.Path.GetFileNameWithoutExtension(selection);
      if (fileName != null)
      {
        List<String> optionItems = RecordPlaybackDatabase.GetOptionItems(key);
        foreach (var item in optionItems)
        {
          // The comparison ignores case, so "run2" matches an option "Run2", and the option's own
          // spelling is what gets saved.
          if (item.ToUpper() == fileName.ToUpper())
          {
            // SaveConfigParmValue's result is ignored, so a failed save goes unreported. A name
            // that matches no option changes nothing.
            RecordPlaybackDatabase.SaveConfigParmValue(key, item);
          }
        }
      }
    }

    /// <summary>
    /// New functionality to support DesktopDllConfigHandler.
    /// DOES NOT work for activex iSTATDeviceManager
    /// </summary>
    private static bool _IsDEInterfaceEnabled()
    {
      // Stays false when there is no "iSTATDEEnabled" row or its value is anything but exactly
      // "1"; "true", for instance, counts as disabled.
      bool bDEInterfaceEnabled = false;
      SystemConfigMgr sysConfigMgr = new SystemConfigMgr();
      SysConfigValueDO sysConfigValDO = null;
      if ((sysConfigValDO = sysConfigMgr.GetSysConfig("iSTATDEEnabled")) != null)
      {
        bDEInterfaceEnabled = (sysConfigValDO.Value == "1") ? true : false;
      }
      return bDEInterfaceEnabled;
    }

    private static bool _IsRealDEConfiguredAndEnabled()
    {
      // Real DE means enabled and not in dev mode; together with _IsDEDevModeAndEnabled, this
      // covers every enabled case.
      return (_IsDEInterfaceEnabled() && !_IsDEDevMode());
    }

    private static bool _IsDEDevModeAndEnabled()
    {
      return (_IsDEInterfaceEnabled() && _IsDEDevMode());
    }

    /// <summary>
    /// Check if development and simulation mode is set in table [SYSCONFIGVALUE].
    /// </summary>
    /// <returns></returns>
    private static bool _IsDEDevMode()
    {
      // Any default value other than "Off" counts as dev mode, including "RecordLiveDE" and
      // "SimulateEndlessDeData".
      bool bInDevMode = false;
      using (var dataAccessor = new DataAccessor())
      {
        var current = dataAccessor.LoadQuery<SysConfigValueOptionDO>(MergeOption.OverwriteChanges)
          .Where(c => c.SysConfigValue.Name == "DESimulation" && c.IsDefault == true)
          .FirstOrDefault();
        if (current != null)
        {
          bInDevMode = (current.Value == "Off") ? false : true;
        }
      }
      return bInDevMode;
    }

    private static void _LogInfo(string text)
    {
      // Tags every message from this class with the "RecordPlaybackDatabase" category.
      TraceLog.LogInfo("RecordPlaybackDatabase", text);
    }
  }
}
