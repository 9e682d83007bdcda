/*
 * Hosts the MeterCOMService WCF service inside a Windows service, or from a console through
 * ConsoleStart. Starting sets up the trace log first and then opens the shared static ServiceHost;
 * stopping closes that host.
 */
using System;
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceProcess;
using Cytebex.POC.DM.ZendaTia;
using Cytebex.POC.Framework;

namespace Cytebex.QUABEVIA.DM.ZendaTia
{
  public class ZendaTia : ServiceBase
  {
    private const string _EVVETIAConnectivityLogConfigFile = "DMZendaTiaWS.Log.config";
    private const string _EVVETIALogFileNameFormat = "DMZendaTiaWS_{0}";
    /// <summary>
    /// Static, so every ZendaTia instance shares this one host, and a ServiceHost cannot be
    /// reopened once it is closed.
    /// </summary>
    private static readonly ServiceHost _host = new ServiceHost(typeof (MeterCOMService));

    /// <summary>
    /// Always true here, so the log is set to AllDetails verbosity rather than Errors only.
    /// </summary>
    private bool _debugOn = true;

    public ZendaTia()
    {
      InitializeComponent();
    }

    public void ConsoleStart(String[] args)
    {
      OnStart(args);
    }

    protected override void OnStart(String[] args)
    {            
      _SetupTraceLog();

      _host.Open();
      Console.WriteLine("Host started @" + DateTime.Now);
      // Blocks until a console line is read, which keeps OnStart from returning in console mode.
      Console.ReadLine();
    }

    protected override void OnStop()
    {
      _host.Close();
    }

    private void _SetupTraceLog()
    {
      var log = (ITraceLog) CommonObjectFactory.CreateObject(TraceLog.Name);
      VerbosityLevel verbosityLevel = _debugOn ? VerbosityLevel.AllDetails : VerbosityLevel.Errors;

      log.Initialize(_EVVETIAConnectivityLogConfigFile, verbosityLevel, false);

      // Registers the initialized log so that the static TraceLog.LogInfo call below writes
      // through it.
      TraceLog.SetLog(log);

      TraceLog.LogInfo("DMZendaTiaWS", "Log Initialized ...");
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private IContainer components = null;

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      components = new Container();
      ServiceName = "Cytebex EVVETIA Services";
    }

    #endregion
  }
}
