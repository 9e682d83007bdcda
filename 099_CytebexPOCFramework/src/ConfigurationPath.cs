/*
 * Finds a Configuration folder beside the build output. It cuts the running assembly's directory
 * at its first "bin" or "Bin" and appends "Configuration". The result is cached in a static field,
 * which the setter can also overwrite.
 */
using System;
using System.IO;
using System.Reflection;

namespace Cytebex.POC.Framework
{
    public class ConfigurationPath
    {
        private static string g_ConfigurationPath;
        public static string Path
        {
            get
            {
                if (g_ConfigurationPath != null)
                    return g_ConfigurationPath;
                
                // CodeBase is a file URI; UriBuilder plus unescaping turns it into a plain path,
                // for example turning %20 back into spaces.
                string _configurationPath = Assembly.GetExecutingAssembly().CodeBase;

                UriBuilder uri = new UriBuilder(_configurationPath);
                string path = Uri.UnescapeDataString(uri.Path); //Windows: drive:\path\filename, Linux: disk-allocation-symbol:path

                String upperFolder = System.IO.Path.GetDirectoryName(path);
                upperFolder = upperFolder.Trim();

                // IndexOf is case-sensitive here, so lowercase is tried first, then capitalized,
                // and finding neither throws.
                int pos = upperFolder.IndexOf("bin");
                if (pos < 0)
                {
                    pos = upperFolder.IndexOf("Bin");
                    if (pos < 0)
                    {
                        throw new Exception("Can't find bin folder: " + path + " other:" + System.AppDomain.CurrentDomain.BaseDirectory);
                    }
                }
                // Example: C:\App\bin\Debug gives pos 7 and C:\App\Configuration; the cut is made
                // at the first match, wherever it lies.
                g_ConfigurationPath = upperFolder.Substring(0, pos) + "Configuration";
                return g_ConfigurationPath;
            }
            set
            {
                g_ConfigurationPath = value;
            }
        }        
    }
}
