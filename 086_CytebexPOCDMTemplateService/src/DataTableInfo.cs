using System;

namespace Cytebex.POC.DM.TemplateService
{
    /// <summary>Enum for the type of a comment</summary>
    public enum CommentDefTypes
    {
        /// <summary>The BD patient</summary>
        BD_PATIENT,
        /// <summary>The operator</summary>
        OPERATOR,
        /// <summary>The device</summary>
        DEVICE,
        /// <summary>The BD qc</summary>
        BD_QC,
        /// <summary>The certificate</summary>
        CERTIFICATE
    }

    /// <summary>Enum for the type of the alert</summary>
    public enum AlertTypes
    {
        /// <summary>The invalid patient</summary>
        InvalidPatient,
        /// <summary>The repeated test</summary>
        RepeatedTest,
        /// <summary>The out of range test</summary>
        OutOfRangeTest,
        /// <summary>The LIS rejected</summary>
        LISRejected,
        /// <summary>The invalid certificate</summary>
        InvalidCertificate,
        /// <summary>The expired certificate</summary>
        ExpiredCertificate,
        /// <summary>The certification warning</summary>
        CertificationWarning,
        /// <summary>The new operator</summary>
        NewOperator,
        /// <summary>The device status</summary>
        DeviceStatus,
        /// <summary>The failed qc</summary>
        FailedQC,
        /// <summary>The disconnected LIS</summary>
        disconnectedIS,
        /// <summary>The user defined</summary>
        userDefined,

        /// <summary>The device disconnected</summary>
        DEVICE_DISCONNECTED,
        /// <summary>The device lockout</summary>
        DEVICE_LOCKOUT,
        /// <summary>The device no downloading</summary>
        DEVICE_NO_DOWNLOADING,
        /// <summary>The device unassigned loc</summary>
        DEVICE_UNASSIGNED_LOC,
        /// <summary>The device new sw update</summary>
        DEVICE_NEW_SW_UPDATE,
        /// <summary>The device sp disconnected</summary>
        DEVICE_SP_DISCONNECTED,
        /// <summary>The dynamic device alerts, found by these names among the DM alerts</summary>
        Not_communicating,
        Unassigned,

        /// <summary>The alert names the all-alert count (051) sends to the page, and the alert types of the alert panels (092)</summary>
        INVALID, OOR, REPEAT_TEST, FAILED_QC, CERTIFICATION_EXPIRED, CERTIFICATION_DUE, DEVICE_ALERT, LISREJECTED, USERDEFINED, DISCONNECTEDIS,
        CheckSanpleQuality, InvalidQC, CheckTestCassette, CertificationDue
    }
}
