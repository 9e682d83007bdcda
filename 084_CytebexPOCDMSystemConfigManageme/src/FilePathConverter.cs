using System;
using System.IO;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.DM.SystemConfigManagement
{
    public class FilePathConverter
    {
        /// <summary>
        /// Convert file path to double backslashes, check that a network path exists and create a local one if missing.
        /// </summary>
        public static void ProcessPath(DataAccessor da, SysConfigValueDO config, string ConfigPath)
        {
            // An empty ConfigPath throws here, before any path handling.
            string root = ConfigPath.Substring(0, 1);
            string token = "\\";
            string[] split = ConfigPath.Split(new[] {token}, StringSplitOptions.RemoveEmptyEntries);

            if(root == "\\")
            {
                // A leading backslash marks a network path, so four literal backslashes go in
                // front. For example "\\srv\share" becomes "\\\\srv\\share", each separator
                // doubled.
                ConfigPath = "\\\\\\\\" + string.Join("\\\\", split);
                if (!Directory.Exists(ConfigPath))
                {
                    DirectoryNotFoundException ex = new DirectoryNotFoundException();
                    throw ex;
                }
            }
            else
            {
                ConfigPath = string.Join("\\\\", split);
                if (!Directory.Exists(ConfigPath))
                {
                    // A missing local folder is created, while a missing network folder is an
                    // error.
                    Directory.CreateDirectory(ConfigPath);
                }
            }

            // The path is saved only after the folder check succeeds, so a thrown exception saves
            // nothing.
            config.SetState(DOState.MODIFIED);
            config.Value = ConfigPath;
            da.SaveChanges(config);
        }

        /// <summary>
        /// Convert file path to one single backslash
        /// </summary>
        public static string ConvertDouble2SingleBackslash(string Path)
        {
            string token = "\\";
            string[] split = Path.Split(new[] {token}, StringSplitOptions.RemoveEmptyEntries);
            // Leading separators mark a network path and become two backslashes, so "\\\\srv" becomes "\\srv".
            Path = (Path.StartsWith(token) ? "\\\\" : "") + string.Join("\\", split);

            return Path;
        }
    }
}
