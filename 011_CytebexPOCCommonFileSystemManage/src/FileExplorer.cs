/*
 * Reports free space for a backup target: a local drive via DriveInfo, or a network path via
 * NativeMethods.GetDiskFreeSpaceEx.
 */
using System.IO;


namespace Cytebex.POC.Common.FileSystemManager
{
    public class FileExplorer
    {
		public static long GetBackupLocationSize(string drive)
		{
            long freebytes = 0;
            DriveInfo myDrive = new DriveInfo(drive);
			freebytes = myDrive.AvailableFreeSpace;
            return freebytes;
		}

		public static long GetBackupNetworkLocationSize(string networkDrive)
		{
            long FreeBytesAvailable, TotalNumberOfBytes, TotalNumberOfFreeBytes;
			FreeBytesAvailable = TotalNumberOfBytes = TotalNumberOfFreeBytes = 0;
            if (NativeMethods.GetDiskFreeSpaceEx(networkDrive, out FreeBytesAvailable, out TotalNumberOfBytes, out TotalNumberOfFreeBytes))
            {
				return FreeBytesAvailable;
            }
            // Both branches return the same value, so a failed native call is not reported
            // separately from a zero result.
            return FreeBytesAvailable;
		}
    }
}
