/*
 * Defines the serializable messages for backup, restore, snapshot and archive work. Start, pause
 * and abort commands are paired with Success/Error responses; prepare requests get back Ready and
 * Owner, and item requests get back lists of BackupSetItem with an Owner. Events report start,
 * progress, totals and completion. BackupSetItem describes one file or directory entry and is the
 * shared unit in every item list, while BackupSetItems is a separate XML-attributed wrapper around
 * such a list. Apart from BackupSetItem's path constructors, which query the file system, the
 * types only hold data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Cytebex.POC.Framework.CommunicatorMessaging.BackupManager
{
    /// <summary>
    /// Abort the Backup while operation is in progress.
    /// </summary>
    [DataContract]
    public class AbortBackupCommand
    {
    }

    /// <summary>
    /// Response for <see cref="AbortBackupCommand"/>
    /// </summary>
    [DataContract]
    public class AbortBackupCommandResponse
    {
        /// <summary>
        /// Same Success/Error shape as the other command responses; Success defaults to false.
        /// </summary>
        [DataMember]
        public bool Success { get; set; }
        [DataMember]
        public string Error { get; set; }
    }

    /// <summary>
    /// Abort the Restore while operation is in progress.
    /// </summary>
    [DataContract]
    public class AbortRestoreCommand
    {
    }

    /// <summary>
    /// Response for <see cref="AbortRestoreCommand"/>
    /// </summary>
    [DataContract]
    public class AbortRestoreCommandResponse
    {
        [DataMember]
        public bool Success { get; set; }
        [DataMember]
        public string Error { get; set; }
    }

    /// <summary>
    /// Abort the Snap while operation is in progress.
    /// </summary>
    [DataContract]
    public class AbortSnapCommand
    {
    }

    /// <summary>
    /// Response for <see cref="AbortSnapCommand"/>
    /// </summary>
    [DataContract]
    public class AbortSnapCommandResponse
    {
        [DataMember]
        public bool Success { get; set; }
        [DataMember]
        public string Error { get; set; }
    }

    /// <summary>
    /// Global event raised when backup operation complete
    /// </summary>
    [DataContract]
    public class BackupCompleteEvent
    {
        #region Public Methods

        #endregion
    }

    /// <summary>
    /// Global event raised when backup progress
    /// </summary>
    [DataContract]
    public class BackupProgressEvent
    {

        /// <summary>
        /// CopiedFiles and CopiedBytes count the work done so far and can be set against the totals
        /// in BackupTotalFileInfoEvent; for example, 250 of 1000 files is a quarter. The byte count
        /// is a long so it can pass int's 2,147,483,647 limit.
        /// </summary>
        [DataMember]
        public int CopiedFiles { get; set; }
        [DataMember]
        public long CopiedBytes { get; set; }

        /// <summary>
        /// Left out of both data-contract and XML serialization because RemainingTimeTicks carries
        /// the same value, and setting either property changes the other.
        /// </summary>
        [IgnoreDataMember, XmlIgnore]
        public TimeSpan RemainingTime { get; set; }

        /// <summary>
        /// Sends the TimeSpan as its tick count, where one tick is 100 nanoseconds: 90 seconds goes
        /// out as 900,000,000, and the setter rebuilds a 90-second TimeSpan from it. The XML
        /// element is still named RemainingTime, while data contracts use the name
        /// RemainingTimeTicks.
        /// </summary>
        [XmlElement("RemainingTime")]
        [DataMember]
        public long RemainingTimeTicks
        {
            get { return RemainingTime.Ticks; }
            set { RemainingTime = new TimeSpan(value); }
        }
    }

    /// <summary>
    /// Unlike the other types in this namespace it is not a [DataContract]; it relies on
    /// [Serializable] and XML attributes.
    /// </summary>
    [Serializable]
    public class BackupSetItems
    {
        #region Private Methods

        #region Constructor

        /// <summary>
        /// The XmlElement attribute writes each BackupSetItem as a direct child element with no
        /// enclosing list element. As a public field, it is picked up by XmlSerializer without
        /// needing a property.
        /// </summary>
        [XmlElement(typeof(BackupSetItem))]
        public List<BackupSetItem> IncludeBackupSetItems;

        /// <summary>
        /// Starts with an empty list so Add works on a new instance; the field stays public and can
        /// still be replaced.
        /// </summary>
        public BackupSetItems()
        {
            IncludeBackupSetItems = new List<BackupSetItem>();
        }

        #endregion
        #endregion

        /// <summary>
        /// Appends without checking for null or duplicates, so adding the same item twice lists it
        /// twice.
        /// </summary>
        [XmlInclude(typeof(BackupSetItem))]
        public void Add(BackupSetItem backupSetItem)
        {
            IncludeBackupSetItems.Add(backupSetItem);
        }
    }

    [DataContract]
    public class BackupTotalFileInfoEvent
    {
        /// <summary>
        /// All the files which has to be copied
        /// </summary>
        [DataMember]
        public int TotalFiles { get; set; }

        /// <summary>
        /// All the data on disk which has to be copied
        /// </summary>
        [DataMember]
        public long TotalBytes { get; set; }
    }

    [DataContract]
    public class BackupStartedEvent
    {

    }

    [DataContract]
    public class AbortManualArchiveCommand
    {

    }

    [DataContract]
    public class AbortManualArchiveCommandResponse
    {
        /// <summary>
        /// Success defaults to false, as on every Success/Error response here.
        /// </summary>
        [DataMember]
        public bool Success { get; set; }
        [DataMember]
        public string Error { get; set; }
    }

    [DataContract]
    public class ManualArchiveDoneEvent
    {
    }

    [DataContract]
    public class ManualArchiveProgressEvent
    {
        /// <summary>
        /// ArchivedTests set against TotalTests gives the progress, for example 30 of 120 is 25
        /// percent; nothing in this type keeps TotalTests above 0, so a receiver computing a ratio
        /// has to handle zero.
        /// </summary>
        [DataMember]
        public int ArchivedTests { get; set; }
        [DataMember]
        public int TotalTests { get; set; }
    }

    [DataContract]
    public class StartRestoreArchiveCommandResponse
    {
        [DataMember]
        public bool Success { get; set; }
        [DataMember]
        public string Error { get; set; }
    }

    [DataContract]
    public class StartRestoreArchiveCommand
    {
        /// <summary>
        /// Archive name, version and destination travel as free strings, with no path or format
        /// check here.
        /// </summary>
        [DataMember]
        public string ArchiveName { get; set; }
        [DataMember]
        public string SoftwareVersion { get; set; }
        [DataMember]
        public string DestinationDirectory { get; set; }
    }

    [DataContract]
    public class StartArchiveCommandResponse
    {
        [DataMember]
        public bool Success { get; set; }
        [DataMember]
        public string Error { get; set; }
    }

    [DataContract]
    public class StartArchiveCommand
    {
        /// <summary>
        /// Same fields as the restore command plus a description, all unchecked strings.
        /// </summary>
        [DataMember]
        public string ArchiveName { get; set; }
        [DataMember]
        public string ArchiveDescription { get; set; }
        [DataMember]
        public string SoftwareVersion { get; set; }
        [DataMember]
        public string DestinationDirectory { get; set; }
    }

    /// <summary>
    /// Response for <see cref="StartRestoreDBCommand"/>
    /// </summary>
    [DataContract]
    public class StartRestoreDBCommandResponse
    {
        [DataMember]
        public bool Success { get; set; }
        [DataMember]
        public string Error { get; set; }
    }

    [DataContract]
    public class StartRestoreDBCommand
    {
    }

    /// <summary>
    /// Response for <see cref="StartBackupDBCommand"/>
    /// </summary>
    [DataContract]
    public class StartBackupDBCommandResponse
    {
        [DataMember]
        public bool Success { get; set; }
        [DataMember]
        public string Error { get; set; }
    }

    /// <summary>
    /// Start offline backup while BackupManager is Ready state.
    /// </summary>
    [DataContract]
    public class StartBackupDBCommand
    {
        /// <summary>
        /// All five settings are free strings, and Type is not limited to any set of values in this
        /// class.
        /// </summary>
        [DataMember]
        public string BackupSetName { get; set; }

        [DataMember]
        public string BackupSetDescription { get; set; }

        [DataMember]
        public string SoftwareVersion { get; set; }

        [DataMember]
        public string DestinationDirectory { get; set; }

        [DataMember]
        public string Type { get; set; }
    }

    [DataContract]
    public class RequestLastBackupSetDateTimeCommandResponse
    {
        /// <summary>
        /// Initialised to new DateTime(), which equals DateTime.MinValue at zero ticks, so a
        /// receiver can only tell this default from a real time by comparing against MinValue.
        /// </summary>
        [DataMember]
        public DateTime LastBackupDateTime { get; set; }

        public RequestLastBackupSetDateTimeCommandResponse()
        {
            LastBackupDateTime = new DateTime();
        }

    }

    [DataContract]
    public class RequestLastBackupSetDateTimeCommand
    {
        /// <summary>
        /// The folder to look in is the command's only content.
        /// </summary>
        [DataMember]
        public string BackupDirectory { get; set; }
    }

    [DataContract]
    public class SnapStartedEvent
    {

        #region Public Methods

        #endregion
    }

    [DataContract]
    public class RestoreStartedEvent
    {
        #region Public Methods


        #endregion
    }

    [DataContract]
    public class DeleteAllBackupSetsCommand
    {
        #region Public Methods

        #endregion
    }

    [DataContract]
    public class DeleteAllBackupSetsCommandResponse
    {
        [DataMember]
        public bool Success { get; set; }
        [DataMember]
        public string Error { get; set; }
    }


    [DataContract]
    public class DeleteBackupSetCommand
    {

        /// <summary>
        /// Names a single set by string, whereas DeleteAllBackupSetsCommand has no members at all.
        /// </summary>
        [DataMember]
        public string BackupSet { get; set; }
    }

    [DataContract]
    public class DeleteBackupSetCommandResponse
    {
        [DataMember]
        public bool Success { get; set; }
        [DataMember]
        public string Error { get; set; }
    }

    [DataContract]
    public class GetAllBackupSetsCommand
    {
        /// <summary>
        /// Path is the only input, and the response returns set names as plain strings.
        /// </summary>
        [DataMember]
        public string Path { get; set; }
    }

    /// <summary>
    /// Response for <see cref="GetAllBackupSetsCommand"/>
    /// </summary>
    [DataContract]
    public class GetAllBackupSetsCommandResponse
    {
        [DataMember]
        public bool Success { get; set; }
        /// <summary>
        /// No constructor, so BackupSets is null until assigned, unlike the item lists elsewhere in
        /// this namespace.
        /// </summary>
        [DataMember]
        public List<string> BackupSets { get; set; }
        [DataMember]
        public string Error { get; set; }
    }

    [DataContract]
    public class HandleRestoreSetItemsCommand
    {
        /// <summary>
        /// Pairs a list of items with a Receiver string; the response type has its own Receiver
        /// field, and nothing here links the two values.
        /// </summary>
        [DataMember]
        public List<BackupSetItem> BackupSetItems { get; set; }

        [DataMember]
        public string Receiver { get; set; }

        public HandleRestoreSetItemsCommand()
        {
            // Starts with an empty list so items can be added straight away.
            BackupSetItems = new List<BackupSetItem>();
        }
    }

    [DataContract]
    public class HandleRestoreSetItemsCommandResponse
    {
        [DataMember]
        public string Receiver { get; set; }
        [DataMember]
        public bool Success { get; set; }
        [DataMember]
        public string Error { get; set; }
    }

    /// <summary>
    /// One file or directory entry; the path constructors set either FileName or DirectoryName,
    /// never both.
    /// </summary>
    [DataContract]
    public class BackupSetItem
    {
        [DataMember]
        public string DirectoryName { get; set; }

        [DataMember]
        public string FileName { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string Version { get; set; }

        [DataMember]
        public string SourceDirectory { get; set; }

        public BackupSetItem()
        {
        }

        /// <summary>
        /// Copies all five values as given, with no file-system check, so DirectoryName and
        /// FileName may both be set.
        /// </summary>
        public BackupSetItem(String dirName, String fileName, String desc, String version, String sourceDir)
        {
            DirectoryName = dirName;
            FileName = fileName;
            Description = desc;
            Version = version;
            SourceDirectory = sourceDir;
        }

        /// <summary>
        /// Classifies the path with File.Exists at construction time. An existing file goes to
        /// FileName; anything else, such as a directory, a missing file, or a null or empty string,
        /// for which File.Exists returns false, goes to DirectoryName. SourceDirectory stays null.
        /// </summary>
        public BackupSetItem(String path, String desc, String version)
        {
            if (File.Exists(path))
            {
                FileName = path;
            }
            else
            {
                DirectoryName = path;
            }

            Description = desc;
            Version = version;
        }

        /// <summary>
        /// Uses the same classification as the three-argument overload but leaves Description and
        /// Version null. The early return keeps DirectoryName null for a file, so an existing file
        /// path sets FileName only and a folder path sets DirectoryName only.
        /// </summary>
        public BackupSetItem(String path)
        {
            if (File.Exists(path))
            {
                FileName = path;
                return;
            }
            DirectoryName = path;
        }
    }

    [DataContract]
    public class IncludeBackupSetItemsEvent
    {
        [DataMember]
        public List<BackupSetItem> BackupSetItems { get; set; }

        /// <summary>
        /// Owner is a free string sent with the list; the constructor creates the list empty so
        /// items can be added before publishing.
        /// </summary>
        [DataMember]
        public string Owner { get; set; }

        public IncludeBackupSetItemsEvent()
        {
            BackupSetItems = new List<BackupSetItem>();
        }
    }

    [DataContract]
    public class IncludeSnapSetItemsEvent
    {
        /// <summary>
        /// Same shape as IncludeBackupSetItemsEvent, reused for snapshots with the same
        /// BackupSetItem type.
        /// </summary>
        [DataMember]
        public List<BackupSetItem> BackupSetItems { get; set; }

        [DataMember]
        public string Owner { get; set; }

        public IncludeSnapSetItemsEvent()
        {
            BackupSetItems = new List<BackupSetItem>();
        }

    }
    [DataContract]
    public class LocalBackupCompleteEvent
    {

    }

    [DataContract]
    public class LocalSnapCompleteEvent
    {

    }

    /// <summary>
    /// Pause backup operation 
    /// </summary>
    [DataContract]
    public class PauseBackupCommand
    {
    }

    /// <summary>
    /// Response for <see cref="PauseBackupCommand"/>
    /// </summary>
    [DataContract]
    public class PauseBackupCommandResponse
    {
        [DataMember]
        public bool Success { get; set; }
        [DataMember]
        public string Error { get; set; }
    }

    /// <summary>
    /// Pause the restore while operation is in progress.
    /// </summary>
    [DataContract]
    public class PauseRestoreCommand
    {
    }

    /// <summary>
    /// Response for <see cref="PauseRestoreCommand"/>
    /// </summary>
    [DataContract]
    public class PauseRestoreCommandResponse
    {
        [DataMember]
        public bool Success { get; set; }
        [DataMember]
        public string Error { get; set; }
    }

    [DataContract]
    public class PrepareForBackupCommand
    {
        /// <summary>
        /// Receiver is the only field; the response answers with Ready and an Owner instead of
        /// Success and Error.
        /// </summary>
        [DataMember]
        public string Receiver { get; set; }
    }
    [DataContract]
    public class PrepareForBackupCommandResponse
    {
        /// <summary>
        /// Ready defaults to false, so a response built without setting it reads as not ready.
        /// </summary>
        [DataMember]
        public bool Ready { get; set; }

        [DataMember]
        public string Owner { get; set; }

    }

    [DataContract]
    public class PrepareForRestoreCommand
    {
        [DataMember]
        public string Receiver { get; set; }
    }
    [DataContract]
    public class PrepareForRestoreCommandResponse
    {
        /// <summary>
        /// Same Ready/Owner reply shape as PrepareForBackupCommandResponse, with the same false
        /// default.
        /// </summary>
        [DataMember]
        public bool Ready { get; set; }

        [DataMember]
        public string Owner { get; set; }

    }

    [DataContract]
    public class PrepareForSnapCommand
    {
        [DataMember]
        public string Receiver { get; set; }
    }
    [DataContract]
    public class PrepareForSnapCommandResponse
    {
        /// <summary>
        /// Same Ready/Owner shape again, for snapshots.
        /// </summary>
        [DataMember]
        public bool Ready { get; set; }

        [DataMember]
        public string Owner { get; set; }
    }

    /// <summary>
    /// Has no members; its reply is RequestBackupSetItemsCommandResponse, which holds an item list
    /// and Owner.
    /// </summary>
    [DataContract]
    public class RequestBackupSetItemsCommand
    {

    }

    [DataContract]
    public class RequestBackupSetItemsCommandResponse
    {
        [DataMember]
        public List<BackupSetItem> BackupSetItems { get; set; }

        [DataMember]
        public string Owner { get; set; }

        public RequestBackupSetItemsCommandResponse()
        {
            // Creates an empty list so a response built with new still carries an empty list
            // rather than null when no items are added.
            BackupSetItems = new List<BackupSetItem>();
        }
    }

    [DataContract]
    public class RequestSnapSetItemsCommand
    {
    }
    [DataContract]
    public class RequestSnapSetItemsCommandResponse
    {
        [DataMember]
        public List<BackupSetItem> BackupSetItems { get; set; }

        [DataMember]
        public string Owner { get; set; }

        public RequestSnapSetItemsCommandResponse()
        {
            // Empty list for the same reason as in RequestBackupSetItemsCommandResponse.
            BackupSetItems = new List<BackupSetItem>();
        }
    }
}
