/*
 * Static helpers for processes and logging: start a program by path, test whether a process with a
 * given name is running, and write an informational entry to the event log under the entry
 * executable's name.
 */
namespace Cytebex.POC.Common.Utilities.OS	{
using Diagnostics=System.Diagnostics;
using Reflection=System.Reflection;

public static class App {
	public static bool Launch(string appPathName) {
		bool retVal = true;
		try {			
			Diagnostics.Process p = new Diagnostics.Process();
			p.StartInfo.FileName = appPathName;
			// Returns Start's own result, so false can come from Start itself as well as from an
			// exception caught below.
			return p.Start();
			}
		catch(System.Exception) {
			retVal = false;
			}
		return retVal;
		}
	public static bool IsRunning(string appName) {
		Diagnostics.Process[] processes =  Diagnostics.Process.GetProcesses();
		bool found = false;
		foreach (Diagnostics.Process proc in Diagnostics.Process.GetProcesses())
			try {
				// Under Mono a program's process bears the runtime's name; its command line names its exe.
				if (string.Compare(proc.ProcessName,appName,true)==0 || System.Array.Exists(System.IO.File.ReadAllText("/proc/" + proc.Id + "/cmdline").Split('\0'),
					arg => string.Compare(System.IO.Path.GetFileName(arg),appName + ".exe",true)==0)) {
					found = true;
					break;
					}
				}
			// a process that has exited meanwhile is passed over
			catch(System.InvalidOperationException) {}
			catch(System.IO.IOException) {}
		return found;
		}

	public static void LogInfoEventLog(string text) {
		Diagnostics.EventLog eventLogger = new Diagnostics.EventLog();
		// The event source is the entry executable's file name without its extension: for example,
		// C:\apps\Tool.exe gives Tool.
		eventLogger.Source = System.IO.Path.GetFileNameWithoutExtension(Reflection.Assembly.GetEntryAssembly().Location);
		eventLogger.WriteEntry(text);
		}
	}	
}
