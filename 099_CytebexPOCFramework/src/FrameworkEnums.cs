using System;
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Position states start at Unknown = 0, so a default value means the position has not been
    /// reported; TrayPosition in the analyzer module uses a different order, with Unknown last.
    /// </summary>
    [Serializable]
    public enum TrayPositionStates     { Unknown = 0, InPosition, MidwayPosition, OutPosition }

    [Serializable]
    public enum UITestProgressStates   { Unknown = 0, Idle, Busy }

    /// <summary>
    /// Insert starts at 1, so a default-initialized UpdateAction has the value 0 and matches no
    /// named member.
    /// </summary>
    public enum UpdateAction           { Insert = 1, Update, Delete, Transfer }

    /// <summary>
    /// The wire form uses the member names, because no EnumMember values are set; renaming a member
    /// breaks peers.
    /// </summary>
    [DataContract]
    public enum UpdateCommandType
    {
        [EnumMember] OperatorAllTimerIntervalUpdate = 0,
        [EnumMember] OperatorIncTimerIntervalUpdate,
        [EnumMember] PatientAllTimerIntervalUpdate,
        [EnumMember] PatientIncTimerIntervalUpdate,
        [EnumMember] CartridgeLotAllTimerIntervalUpdate,

        // the updates the connectivity manager and the configuration screens send
        [EnumMember] OperatorFull,
        [EnumMember] OperatorIncremental,
        [EnumMember] PatientFull,
        [EnumMember] PatientIncremental,
        [EnumMember] DeviceReport,
        [EnumMember] OperatorCompleteDLDChanged,
        [EnumMember] OperatorIncDLDChanged,
        [EnumMember] PatientCompleteDLDChanged,
        [EnumMember] PatientIncDLDChanged
    }

    [DataContract]
    public enum UploadCommandType      { [EnumMember] PatientUpload = 0, [EnumMember] OperatorUpload, [EnumMember] CartridgeLotUpload,
        // the uploads the connectivity manager and the device and inventory screens send
        [EnumMember] Patient, [EnumMember] Operator, [EnumMember] Controls, [EnumMember] CartridgeLot, [EnumMember] DevicePatientUpload, [EnumMember] DeviceOperatorUpload, [EnumMember] DeviceCartridgeLotUpload }

    [DataContract]
    public enum UploadMode             { [EnumMember] Full = 0, [EnumMember] Partial,
        // the inventory screen's upload that waits for the devices to process it
        [EnumMember] WaitForProcessing }

    public enum ValidationCode         { Passed = 0, Failed, NotApplic,
        // the codes the translators and persisters set, compare and store by name (for example
        // the internal QC results kept as text): each its own member
        Pass, Fail, NotChecked, NotPerformed, Valid, Invalid, VALID, INVALID, OK, NA, NOTRANSMIT, WARNING,
        ID_ACCEPTED, ID_REJECTED, IQCCODENOTAVAILABLE }

    [Serializable]
    public enum WestgardRuleStates     { Unknown = 0, In, Out }

    /// <summary>
    /// Byte-backed, so the values must stay within 0 to 255.
    /// </summary>
    public enum WinMode : byte         { Store = 0, Client }
}
