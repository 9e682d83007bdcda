/*
 * Command-line entry point that picks a data-loading routine by a numeric code. Up to three
 * arguments set the code, a data folder or can name, and a script path. A script path moves the
 * loader onto a configuration folder derived from it. A switch then calls one TextLoaderMgr load
 * method, a progress check, or a playback event send. Unknown codes do nothing.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using Cytebex.POC.Common.ClientComm;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.FileIODataMangement;




namespace Cytebex.POC.DM.DataConfig
{
    public class Program
    {

        private static string _ConfPath = "";
        private static string defaultDynCanName = "templateCan";
        private static string scriptPath = "";

        private static bool _HasValidInputScriptPath = false;

        /// <summary>
        /// With no arguments the code stays 10 and the name stays "DFData", so the default run
        /// loads all data with the "DFData" can. args[0] goes through int.Parse, so a non-numeric
        /// first argument throws a FormatException.
        /// </summary>
        static void Main(string[] args)
        {


            int ProcType = 10;

            string DynCanName = "DFData";

            //do not change default can names.

            if (args != null && args.Length == 1) //can type only
            {
                ProcType = int.Parse(args[0]);
            }

            if (args != null && args.Length == 2)   //can type + scriptpath  or loading type + datafolder
            {
                ProcType = int.Parse(args[0]);

                string inputSecondary = args[1];

                // A second argument naming an existing directory is taken as the script path. Any
                // other value becomes the data folder or can name.
                if (IsValidFolder(inputSecondary))
                {

                    scriptPath = inputSecondary;
                    _HasValidInputScriptPath = true;
                    Console.WriteLine("passed parg count=2; 2nd arg is scriptpath {0}", scriptPath);
                }
                else //secondary input as data folder name
                {
                    DynCanName = inputSecondary;
                }
            }

            // With three arguments the script path is taken without a directory check.
            // SetConfigPath then throws IOException if it does not exist.
            if (args != null && args.Length == 3) // case 13 or case 14
            {
                ProcType = int.Parse(args[0]);
                DynCanName = args[1];
                scriptPath = args[2];
                _HasValidInputScriptPath = true;
                Console.WriteLine("passed parg count=3; 2nd arg is scriptpath {0}", scriptPath);

            }

            // An empty script path returns at once and leaves _ConfPath as "". That only happens
            // when _HasValidInputScriptPath is false, so the parameterless loader is used then.
            SetConfigPath(scriptPath);

            TextLoaderMgr filemgr = null;

            if (_HasValidInputScriptPath)
            {
                filemgr = new TextLoaderMgr(_ConfPath);
            }
            else
            {
                filemgr = new TextLoaderMgr();
            }

            switch (ProcType)
            {

                case 2:
                    TestObjectProperties();
                    break;
                case 3:
                    filemgr.LoadAll();
                    break;
                case 4:
                    filemgr.LoadInitAndCustSetupData();
                    break;
                case 5:
                    filemgr.LoadCustProdOnly();
                    break;
                case 6:
                    filemgr.LoadLiveDemoSetup();
                    break;
                case 7:
                    filemgr.LoadInitAndAutoSimData();
                    break;
                case 8:
                    filemgr.LoadSetupAndProddata4Connectivity();
                    break;
                case 9:
                    filemgr.LoadAllWithCanA();
                    break;
                case 10:

                    // DynCanName starts as "DFData", so this branch runs only when an empty name
                    // is given on the command line.
                    if (string.IsNullOrEmpty(DynCanName))
                    {
                        filemgr.LoadAllWithCanA();
                    }
                    else
                    {
                        filemgr.LoadAllWithDynCanData(DynCanName);
                    }
                    break;
                case 11:
                    filemgr.LoadInitDBOnly();
                    break;
                // Codes 1 and 12 deliberately do nothing, the same as the default case.
                case 1: break;
                case 12: break;
                case 13:
                    filemgr.LoadOnlyDynCanData(DynCanName);
                    break;
                case 14:
                    Console.WriteLine("config case 14 with data folder: {0}", DynCanName);
                    filemgr.LoadMyConfig(DynCanName);
                    break;

                case 100:
                    filemgr.TestLoad();
                    break;


                case 101:
                    TestDynCanWithScriptPath();
                    break;



                case 102:
                    // Waits until 99 more TestRecordDO rows exist than at the start, polling every
                    // five seconds.
                    LoadingProgressChecker<TestRecordDO> checker = new LoadingProgressChecker<TestRecordDO>();
                    checker.Start(new TestRecordDO(), 99, 20);
                    break;
                case 103:
                    filemgr.LoadDFData(DynCanName);
                    break;
                case 1000:
                    _SendADTRecordPlaybackEvent();
                    break;

                case 1001:
                    _SendDERecordPlaybackEvent();
                    break;
                default:
                    break;

            }

        }

        private static bool IsValidFolder(string folderName)
        {
            DirectoryInfo folder = new DirectoryInfo(folderName);
            if (folder.Exists)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Recomputes the configuration path from the script path set in Main. If no script path
        /// was given, _ConfPath stays "" and the loader is built with an empty path.
        /// </summary>
        private static void TestDynCanWithScriptPath()
        {
            SetConfigPath(scriptPath);
            TextLoaderMgr filemgr = new TextLoaderMgr(_ConfPath);
            filemgr.LoadAllWithDynCanData(defaultDynCanName);
        }

        private static void TestObjectProperties()
        {

        }

        private void DynLoadData(string obName)
        {
         
        }

        /// <summary>
        /// Sets _ConfPath only for an existing folder with at least four ancestors. Any other
        /// non-empty input throws IOException before a loader is created.
        /// </summary>
        private static void SetConfigPath(string scriptPath)
        {
            if (string.IsNullOrEmpty(scriptPath))
            {
                return;
            }

            Console.WriteLine("Enered setConfigPath with input script path: {0}", scriptPath);

            DirectoryInfo folder = new DirectoryInfo(scriptPath);

            if (folder.Exists)
            {
                // The configuration folder sits four levels above the script path, e.g.
                // C:\a\b\c\d\e gives C:\a\configuration; a shallower path throws IOException.
                DirectoryInfo root = folder;
                for (int i = 0; i < 4 && root != null; i++)
                {
                    root = root.Parent;
                }
                if (root == null)
                {
                    throw new IOException(string.Format("the script file: {0} is not a valid path. ", scriptPath));
                }
                // The folder name is appended with a backslash separator, so the result is a
                // Windows-style path.
                _ConfPath = root.FullName + "\\configuration";
                Console.WriteLine("current configuration path = " + _ConfPath);
            }

            else
            {
                throw new IOException(string.Format("the script file: {0} is not a valid path. ", scriptPath));
            }

        }
        private static ConnectivitySender _connectivitySender = new ConnectivitySender();

        /// <summary>
        /// Builds a DE playback event with selection "VHS2" and sends it through the static
        /// ConnectivitySender method, not the _connectivitySender instance.
        /// </summary>
        private static void _SendDERecordPlaybackEvent()
        {
            var evt = new DERecordPlaybackEvent();
            evt.Config.Selection = "VHS2";
            ConnectivitySender.SendDERecordPlaybackEvent(evt);
        }
        /// <summary>
        /// Same as the DE case, but sends an ADT playback event with selection "VHS1".
        /// </summary>
        private static void _SendADTRecordPlaybackEvent()
        {
            var evt = new ADTRecordPlaybackEvent();
            evt.Config.Selection = "VHS1";
            ConnectivitySender.SendADTRecordPlaybackEvent(evt);
        }
    }

}
