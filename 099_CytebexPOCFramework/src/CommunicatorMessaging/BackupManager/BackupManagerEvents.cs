/*
 * Defines the message payloads for backup, snapshot and restore operations. Start commands carry a
 * set name, a description, a software version and a destination directory, and each has a matching
 * response that reports Success plus an Error text. Commands and responses pair by name, such as
 * StartBDBackupCommand with StartBDBackupCommandResponse. Completion events and resume commands
 * carry no fields and signal by their type alone. SnapProgressEvent gives code its remaining time
 * as a TimeSpan and gives XML the same value as a tick count.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Cytebex.POC.Framework.CommunicatorMessaging.BackupManager
{
    [DataContract]
    public class RestoreCompleteEvent
    {
        public RestoreCompleteEvent()
        {
        }
    }

    [DataContract]
    public class RestoreProgressEvent
    {
        /// <summary>
        /// Progress is a plain int and nothing here limits its range.
        /// </summary>
        public int Progress { get; set; }

        public RestoreProgressEvent()
        {
        }
    }

    [DataContract]
    public class ResumeBackupCommand
    {
        public ResumeBackupCommand()
        {
        }
    }

    [DataContract]
    public class ResumeBackupCommandResponse
    {
        public bool Success { get; set; }
        public string Error { get; set; }

        public ResumeBackupCommandResponse()
        {
        }
    }

    [DataContract]
    public class ResumeRestoreCommand
    {
        public ResumeRestoreCommand()
        {
        }
    }

    [DataContract]
    public class ResumeRestoreCommandResponse
    {
        public bool Success { get; set; }
        public string Error { get; set; }

        public ResumeRestoreCommandResponse()
        {
        }
    }

    [DataContract]
    public class SnapCompleteEvent
    {
        public SnapCompleteEvent()
        {
        }
    }

    [DataContract]
    public class SnapProgressEvent
    {
        /// <summary>
        /// CopiedBytes is a long, so byte counts above int.MaxValue still fit; the types match the
        /// totals in SnapTotalFileInfoEvent.
        /// </summary>
        public int CopiedFiles { get; set; }
        public long CopiedBytes { get; set; }
        /// <summary>
        /// XmlSerializer cannot write a TimeSpan's value, so this property is hidden from XML and
        /// RemainingTimeTicks carries the value instead.
        /// </summary>
        [XmlIgnore]
        public TimeSpan RemainingTime { get; set; }

        /// <summary>
        /// The XML element keeps the name RemainingTime but holds ticks of 100 ns each, so 90
        /// seconds is written as 900000000, and reading it back rebuilds exactly 90 seconds.
        /// </summary>
        [XmlElement("RemainingTime")]
        public long RemainingTimeTicks
        {
            get
            {
                return RemainingTime.Ticks;
            }
            set
            {
                // The setter replaces the whole TimeSpan; a negative tick count gives a negative
                // TimeSpan.
                RemainingTime = new TimeSpan(value);
            }
        }

        public SnapProgressEvent()
        {
        }
    }

    [DataContract]
    public class SnapTotalFileInfoEvent
    {
        /// <summary>
        /// TotalBytes is a long for the same reason as CopiedBytes.
        /// </summary>
        public int TotalFiles { get; set; }
        public long TotalBytes { get; set; }

        public SnapTotalFileInfoEvent()
        {
        }
    }

    [DataContract]
    public class StartBDBackupCommand
    {
        public string BackupSetName { get; set; }
        public string BackupSetDescription { get; set; }
        public string SoftwareVersion { get; set; }
        public string DestinationDirectory { get; set; }

        public StartBDBackupCommand()
        {
        }
    }

    [DataContract]
    public class StartBDBackupCommandResponse
    {
        public bool Success { get; set; }
        public string Error { get; set; }

        public StartBDBackupCommandResponse()
        {
        }
    }

    [DataContract]
    public class StartBDSnapCommand
    {
        public string SnapSetName { get; set; }
        public string SnapSetDescription { get; set; }
        public string SoftwareVersion { get; set; }
        public string DestinationDirectory { get; set; }

        public StartBDSnapCommand()
        {
        }
    }

    [DataContract]
    public class StartBDSnapCommandResponse
    {
        public bool Success { get; set; }
        public string Error { get; set; }

        public StartBDSnapCommandResponse()
        {
        }
    }

    [DataContract]
    public class StartRestoreCommand
    {
        public string BackupSetName { get; set; }
        public string BackupSetDescription { get; set; }
        public string SoftwareVersion { get; set; }
        public string DestinationDirectory { get; set; }

        public StartRestoreCommand()
        {
        }
    }

    [DataContract]
    public class StartRestoreCommandResponse
    {
        public bool Success { get; set; }
        public string Error { get; set; }

        public StartRestoreCommandResponse()
        {
        }
    }
}
