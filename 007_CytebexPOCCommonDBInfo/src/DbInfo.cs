/*
 * Gathers diagnostic figures about the host and its database: free and total space of every ready
 * drive, size and usage of one SQL Server database read through SMO, and software update rows
 * loaded through DataAccessor. Diagnose picks an output folder, either from the DMServicePath
 * configuration row or from its argument. PrintDiskspace then writes the drive lines from
 * CheckDiskspace to DiagnosticLog.txt in that folder. DbInfo, DiskInfo and SoftwareInfo are plain
 * field holders that the query methods fill.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Common;
using System.Data.SqlClient;
using System.IO;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DBConnectionProfileMgr;

namespace Cytebex.POC.Common.DBInfo
{
    /// <summary>
    /// Sizes in gigabytes, filled by GetSQLServerDiskSpaceInfo.
    /// </summary>
    public class DbInfo
    {
        public String Name;
        public double DataSpaceUsageGB;
        public double IndexSpaceUsageGB;
        public double SpaceAvailableGB;
        public double DatabaseSizeGB;
    }

    public class DiagnosticInfo : IDiagnosticInfo
    {
        /// <summary>
        /// Output diagnostic info logs.
        /// </summary>
        public void Diagnose()
        {
            // Stays empty, and nothing is written, when no DMServicePath row exists or its value
            // is empty.
            string path = "";

            using (DataAccessor dataAccessor = new DataAccessor())
            {
                const string paramName = "DMServicePath";
                // Takes the first row with this name, so any later duplicate rows are ignored.
                SysConfigValueDO resultDO = dataAccessor.LoadQuery<SysConfigValueDO>()
                    .FirstOrDefault(c => c.Name == paramName);
                if (resultDO != null)
                {
                    path = resultDO.Value;
                }

                if (!string.IsNullOrEmpty(path))
                {
                    PrintDiskspace(path);
                }
            }
        }

        /// <summary>
        /// Writes the log straight into the given folder; a null or empty path does nothing.
        /// </summary>
        public void Diagnose(string targetFolderPath)
        {
            if (!string.IsNullOrEmpty(targetFolderPath))
                PrintDiskspace(targetFolderPath);
        }

        protected void PrintDiskspace(string outputPath)
        {
            List<string> lsDiskspaces = CheckDiskspace();
            try
            {
                // The file name is joined with a backslash, and StreamWriter replaces an existing
                // DiagnosticLog.txt rather than appending to it.
                TextWriter txtWrite = new StreamWriter(outputPath + @"\DiagnosticLog.txt");

                txtWrite.WriteLine("Disgnostic Section name: Disk Space");
                txtWrite.WriteLine("Output date time: {0}", DateTime.Now.ToString());

                foreach (string strDiskspace in lsDiskspaces)
                {
                    txtWrite.WriteLine(strDiskspace);
                }

                txtWrite.Flush();
                txtWrite.Close();
            }
            catch (IOException ioe)
            {
                // Only IO failures are caught and printed to the console; any other exception
                // reaches the caller.
                Console.WriteLine(ioe.ToString());
            }
        }

        public List<string> CheckDiskspace()
        {
            List<string> ls = new List<string>();

            // Drives that are not ready, such as an empty optical drive, are skipped.
            foreach (DriveInfo info in DriveInfo.GetDrives())
            {
                if (info.IsReady)
                {
                    // Integer division by 1024^3 truncates to whole GB, so 1,610,612,736 free
                    // bytes gives 1; the drive name is prefixed with no separator, as in
                    // "C:\Freespace / total space = 1 / 237 GB".
                    ls.Add(string.Format(info.Name +
                        "Freespace / total space = {0} / {1} GB",
                        info.AvailableFreeSpace / 1073741824,
                        info.TotalSize / 1073741824));
                }
            }

            return ls;
        }

        /// <summary>
        /// Copies each SoftwareUpdateDO into a SoftwareInfo field by field; this method is not
        /// declared on IDiagnosticInfo.
        /// </summary>
        public List<SoftwareInfo> GetSoftwareUpdates()
        {
            using (DataAccessor da = DataAccessor.GetInstance())
            {
                List<SoftwareUpdateDO> softwareUpdates = da.LoadQuery<SoftwareUpdateDO>().ToList();
                List<SoftwareInfo> Ids = new List<SoftwareInfo>();

                foreach (SoftwareUpdateDO sf in softwareUpdates)
                {
                    SoftwareInfo managerInfo = new SoftwareInfo();
                    managerInfo.Name = sf.Name;
                    managerInfo.Description = sf.Description;
                    managerInfo.DeliveredTime = sf.DeliveryDTT;
                    managerInfo.DueTime = sf.DueDTT;

                    managerInfo.Location = sf.SoftwareLocationPath;
                    managerInfo.Severity = sf.Severity;
                    managerInfo.Type = sf.SoftwareType;
                    managerInfo.Installed = sf.Installed;

                    Ids.Add(managerInfo);
                }

                return Ids;
            }       
        }

        public DbInfo GetSQLServerDiskSpaceInfo()
        {
            // The connection string comes from the ApplicationServices profile, while the database
            // name below is fixed.
            string connectionString =
                ConnProfileMgr.DBConnectionStringLookUp("ApplicationServices");

            using (SqlConnection sqlCon = new SqlConnection(connectionString))
            {
                ServerConnection servCon = new ServerConnection(sqlCon);

                Server server = new Server(servCon);

                string databaseName = "IVISDM";

                Database database = server.Databases[databaseName];

                // SMO reports Size in megabytes and the usage figures in kilobytes, hence one or
                // two divisions: a Size of 2048 gives 2.0 GB, and a DataSpaceUsage of 1048576
                // gives 1.0 GB.
                return new DbInfo
                {
                    Name = databaseName,
                    DatabaseSizeGB = database.Size / 1024.0,
                    DataSpaceUsageGB = database.DataSpaceUsage / 1024.0 / 1024,
                    IndexSpaceUsageGB = database.IndexSpaceUsage / 1024.0 / 1024,
                    SpaceAvailableGB = database.SpaceAvailable / 1024.0 / 1024
                };
            }
        }

        /// <summary>
        /// Same drive scan as CheckDiskspace, but it returns records instead of text, with the same
        /// truncation to whole GB.
        /// </summary>
        public List<DiskInfo> GetDiskSpaceInfo()
        {
            List<DiskInfo> disks = new List<DiskInfo>();

            foreach (DriveInfo info in DriveInfo.GetDrives())
            {
                if (info.IsReady)
                {
                    disks.Add(new DiskInfo
                    {
                        Name = info.Name,
                        FreeSpaceGB = info.AvailableFreeSpace / 1073741824,
                        TotalSpaceGB = info.TotalSize / 1073741824
                    });
                }
            }

            return disks;
        }

        public IDictionary<string, string> DiagnoseDiskSpace()
        {
            return null;
        }

        public IDictionary<string, string> DiagnoseDB()
        {
            return null;
        }

    }

    public class DiskInfo
    {
        public String Name;
        public Int64 FreeSpaceGB;
        public Int64 TotalSpaceGB;
    }

    /// <summary>
    /// Severity and DeliveredTime may be null, while DueTime is not nullable.
    /// </summary>
    public class SoftwareInfo
    {
        public string Name;
        public string Description;
        public string Type;
        public int? Severity;
        public string Location;
        public DateTime? DeliveredTime;
        public DateTime DueTime;
        public bool Installed;
    }
}
