/*
 * Expands %NAME% environment-variable tokens in a path, replacing only the first token unless
 * multiple replacements are requested; any exception yields null instead of a path.
 */
using System;
using System.Linq;
using System.Security.Principal;
using System.Security.AccessControl;

namespace Cytebex.POC.Common.FileSystemManager
{
    public class FileSystemManager
    {
        public static string GetEnvironmentVariablePath(string path, bool allowMultipleReplacements = false)
        {
            try
            {
                // Runs only while at least two percent signs remain, so a single stray % is kept.
                while (path.Contains('%') && path.IndexOf('%') < path.LastIndexOf('%'))
                {
                    int startIndex = path.IndexOf('%');
                    int endIndex = path.IndexOf('%', startIndex + 1);
                    string envName = path.Substring(startIndex + 1, endIndex - startIndex - 1);
                    string envValue = Environment.GetEnvironmentVariable(envName);
                    envName = string.Format("%{0}%", envName);
                    // Replace swaps every copy of this token; an unset variable gives null, which
                    // removes the token.
                    path = path.Replace(envName, envValue);
                    if (allowMultipleReplacements == false)
                    {
                        break;
                    }
                }
                return path;
            }
            catch (Exception err)
            {
                err.ToString();
                return null;
            }
        }
    }
}
