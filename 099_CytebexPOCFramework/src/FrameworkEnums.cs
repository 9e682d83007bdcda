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
        OperatorAllTimerIntervalUpdate = 0,
        OperatorIncTimerIntervalUpdate,
        PatientAllTimerIntervalUpdate,
        PatientIncTimerIntervalUpdate,
        CartridgeLotAllTimerIntervalUpdate
    }

    [DataContract]
    public enum UploadCommandType      { PatientUpload = 0, OperatorUpload, CartridgeLotUpload }

    [DataContract]
    public enum UploadMode             { Full = 0, Partial }

    public enum ValidationCode         { Passed = 0, Failed, NotApplic,
        // the names the test result validators and persisters store (by name)
        Fail, ID_ACCEPTED, ID_REJECTED, INVALID, IQCCODENOTAVAILABLE, Invalid, NOTRANSMIT, OK, Pass, VALID, Valid, WARNING }

    [Serializable]
    public enum WestgardRuleStates     { Unknown = 0, In, Out }

    /// <summary>
    /// Byte-backed, so the values must stay within 0 to 255.
    /// </summary>
    public enum WinMode : byte         { Store = 0, Client }
}
