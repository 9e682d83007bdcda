using System.IO;
namespace Cytebex.POC.DM.BackupAndRestore
{
    /// <summary>
    /// Static class containing File info related method
    /// </summary>
    public static class FileInfoExtension
    {
        /// <summary>
        /// Return true if File "A" is older than File "B" or false if otherwise
        /// </summary>
        /// <param name="fInfoA"></param>
        /// <param name="fInfoB"></param>
        /// <returns></returns>
        public static bool IsOlderThan(this FileInfo fInfoA, FileInfo fInfoB)
        {
            // Equal write times count as not older, so a file never counts as older than itself.
            if (fInfoA.LastWriteTime < fInfoB.LastWriteTime)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
