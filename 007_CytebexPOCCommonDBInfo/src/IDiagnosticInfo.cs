/*
 * Contract for host and database diagnostics: writing a disk-space log, listing drive space, and
 * reading one SQL Server database's size.
 */
using System.Collections.Generic;

namespace Cytebex.POC.Common.DBInfo
{
    public interface IDiagnosticInfo
    {
        void Diagnose();
        void Diagnose(string targetPath);

        List<string> CheckDiskspace();

        DbInfo GetSQLServerDiskSpaceInfo();

        IDictionary<string, string> DiagnoseDiskSpace();

        IDictionary<string, string> DiagnoseDB();
        List<DiskInfo> GetDiskSpaceInfo();
    }
}
