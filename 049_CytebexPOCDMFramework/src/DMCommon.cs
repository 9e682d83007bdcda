/*
 * Collects shared names and message types for the DM framework. It holds event-name constants,
 * small enums for commands, analyte encoding, field data types, filter data types, filter
 * operators and filter UI controls, and the three built-in role names. RequestDO carries a command
 * with a key, string data and a parameter list; ResponseDO carries the same RequestType,
 * RequestGuid and Command plus an error flag and untyped data. Both are marked for data-contract
 * serialization, so only their [DataMember] members travel under that serializer.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// Every value spells its own constant name. Because they are const, the strings are copied
    /// into each compiled caller, so changing a value means rebuilding those callers.
    /// </summary>
    public static class DMEventName
    {
        public const string SendTestRecordToLISEvent = "SendTestRecordToLISEvent";
        public const string DMSysConfigChangeEvent = "DMSysConfigChangeEvent";

        public const string AddConnectivityEvent = "AddConnectivityEvent";
        public const string DeleteConnectivityEvent = "DeleteConnectivityEvent";
        public const string ChangeConnectivityEvent = "ChangeConnectivityEvent";
        public const string StartConnectivityEvent = "StartConnectivityEvent";
        public const string StopConnectivityEvent = "StopConnectivityEvent";
        public const string RefreshAppCacheMgrEvent = "RefreshAppCacheMgrEvent";

        public const string OnServiceCommError = "OnServiceCommError";
        public const string OnServiceClientCommError = "OnServiceClientCommError";
        public const string OnResponseError = "OnResponseError";

        public const string OnDMQuery = "OnDMQuery";
        public const string OnConnected = "OnConnected";
        public const string OnDisconnected = "OnDisconnected";
        public const string OnDMRegistered = "OnDMRegistered";
        public const string OnDMUnregistered = "OnDMUnregistered";
        public const string OnDMSavePatientData = "OnDMSavePatientData";
        public const string OnDMLoadPatientData = "OnDMLoadPatientData";
        public const string OnDMLoadPatientDataResponse = "OnDMLoadPatientDataResponse";
        public const string OnDMLoadOperatorData = "OnDMLoadOperatorData";
        public const string OnDMLoadOperatorDataResponse = "OnDMLoadOperatorDataResponse";

        public const string AddDeviceEvent = "AddDeviceEvent";
        /// <summary>
        /// Subscribers match on the value, the published event's type name.
        /// </summary>
        public const string DeleteDeviceEvent = "DeleteDeviceEvent";
        public const string ChangeDeviceEvent = "ChangeDeviceEvent";

        public const string ChangeStripLotEvent = "ChangeStripLotEvent";
        public const string ChangeOperatorEvent = "ChangeOperatorEvent";
        public const string ChangePatientADTEvent = "ChangePatientADTEvent";

        public const string OnDMSaveLogFile = "OnDMSaveLogFile";
        public const string OnPatientUpload = "OnPatientUpload";
        public const string DERecordPlaybackEvent = "DERecordPlaybackEvent";
        public const string ADTRecordPlaybackEvent = "ADTRecordPlaybackEvent";
        public const string DENumUnsentAtZeroEvent = "DENumUnsentAtZeroEvent";
        public const string DERecordsAckedEvent = "DERecordsAckedEvent";
    }

    /// <summary>
    /// Its single member Update has the value 0, which is also the default of any unset
    /// DMCommandType field.
    /// </summary>
    public enum DMCommandType
    {
        Update
    }

    /// <summary>
    /// Whether a connection sends analyte codes, and which coding system; the connector builders
    /// compare the connection's CodingType setting with these names.
    /// </summary>
    public enum AnalyteEncodingType
    {
        /// <summary>
        /// NotEnabled is 0, so an unset field of this type reads as NotEnabled.
        /// </summary>
        NotEnabled,
        EnabledWithLoinc,
        EnabledWithSnomed
    }

    /// <summary>
    /// Values are implicit and follow declaration order, from String = 0 to Reference = 9, so
    /// inserting a member renumbers every member after it.
    /// </summary>
    public enum DataType
    {
        String,
        Memo,
        List,
        Integer,
        Float,
        Boolean,
        Date,
        Email,
        Phone,
        Reference
    }

    public enum FilterDataType
    {
        /// <summary>
        /// Members that differ only in case or spelling, such as BOOL, Bool and Boolean, or DATE
        /// and Date, are distinct values with their own numbers, and a case-sensitive parse of a
        /// name picks only the exact spelling. Values follow declaration order starting with str at
        /// 0, so new members go at the end to keep existing numbers.
        /// </summary>
        str,
        strMatch,
        num,
        b,
        dt,
        Date,
        dtOffSet,
        dtOffsetGTEQ,
        dtOffsetRange,
        dtRange,
        dtGT,
        dtLT,
        dtLTAndEQ,
        nText,
        strStartWith,
        BOOL,
        Bool,
        Boolean,
        Char,
        Combo,
        CommaSeperatedText,
        DATE,
        DATE_GREATER_THAN,
        DATE_LESS_THAN,
        DATE_LessThanOrEqual,
        DATE_OFFSET,
        DATE_OFFSET_LESS_THAN,
        DATE_ONLY,
        DATE_RANGE,
        DATE_TIME_RANGE,
        DataKeyList,
        DataObject,
        DateOnly,
        DateRange,
        DateTime,
        DateTimeRange,
        DateTimeType,
        DateType,
        DateWithCalendar,
        DropDownList,
        GUID,
        Int,
        Int64,
        Integer,
        LOOKUP_TABLE,
        List,
        Lookup,
        NTEXT,
        NUMBER,
        None,
        Note,
        Number,
        Numbers,
        Numeric,
        PKID,
        STRING,
        STRING_INPUT,
        STRING_MATCH,
        STRING_STARTSWITH,
        SelectOne,
        String,
        StringRangeFilterOperator,
        Text,
        TextBox,
        Time,
        YesNo
    }

    public enum FilterOperator
    {
        /// <summary>
        /// Pairs that read alike are separate values: LT is 3 and LessThan is 9, EQ is 2 and Equal
        /// is 5. Code that tests one of a pair does not match the other.
        /// </summary>
        GTEQ,
        STEQ,
        EQ,
        LT,
        LTAndEQ,
        Equal,
        GreaterThan,
        GreaterThanOrEqual,
        ItemValues,
        LessThan,
        LessThanOrEqual,
        Like
    }

    public enum FilterUIControlType
    {
        /// <summary>
        /// Lower-case names such as text and select sit beside ComboBox, Combobox and COMBO_BOX,
        /// all distinct values, so a name read from outside must match one spelling exactly.
        /// </summary>
        text,
        select,
        checkbox,
        Date,
        DateRange,
        multiselect,
        selectNoAll,
        DefaultSelect,
        AutoComplete,
        AutoCompleteMultiSelectCombo,
        COMBO_BOX,
        ComboBox,
        ComboList,
        Combobox,
        DROP_DOWN_LIST,
        DatePicker,
        DatePickerDateRange,
        DateRangeMonth,
        DateRangePicker,
        DateTime,
        DateTimeRange,
        Dropdown,
        Grid,
        Label,
        ListSelect,
        Multiple,
        MyComboBox_SingleSelection,
        None,
        OrderYesterdayThisMonth,
        RadioButton,
        Range,
        Select,
        TEXT_BOX,
        TextBox,
        TextEdit,
        YesNo
    }

    /// <summary>
    /// This class define well known user roles.
    /// </summary>
    public class RoleNames
    {
        public static string Administrator
        {
            get { return "Administrator"; }
        }

        public static string POCC
        {
            get { return "POCC"; }
        }

        public static string Operator
        {
            get { return "Operator"; }
        }

        /// <summary>
        /// Filled on the first read of All and then returned as the same list instance, in the
        /// order Administrator, POCC, Operator. Every caller gets that one list, so an item one
        /// caller adds or removes shows up in all later reads.
        /// </summary>
        private static List<string> g_RoleNames;
        public static List<string> All
        {
            get
            {
                if (g_RoleNames == null)
                {
                    g_RoleNames = new List<string>();
                    g_RoleNames.Add(RoleNames.Administrator);
                    g_RoleNames.Add(RoleNames.POCC);
                    g_RoleNames.Add(RoleNames.Operator);
                }
                return g_RoleNames;
            }
        }
    }

    /// <summary>
    ///  class define well known user UICongig type
    /// </summary>
    public sealed class UIConfigType
    {
        /// <summary>
        /// OPERATOR is an instance field, not static, so reading it needs a new UIConfigType(); the
        /// class declares no constructor, so the public parameterless one is used.
        /// </summary>
        public string OPERATOR = "UICONFIG_TYPE_OPERATOR";
    }

    /// <summary>
    /// With [DataContract] on the enum, only members marked [EnumMember] are serialized, by name;
    /// Single and All are both marked.
    /// </summary>
    [DataContract]
    public enum DeviceDestinations
    {
        [EnumMember] Single,
        [EnumMember] All
    }

    [Serializable]
    [DataContract]
    public class RequestDO
    {
        [DataMember(IsRequired = false, Name = "LoginName")]
        public string LoginName { get; set; }

        [DataMember(IsRequired = false, Name = "ServiceType")]
        public string ServiceType { get; set; }

        /// <summary>
        /// ID has no [DataMember], so the data-contract serializer leaves it out and a deserialized
        /// copy holds 0. The [Serializable] path writes all fields, so it still includes ID.
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// IsRequired = true makes the data-contract serializer reject, on deserialization, a
        /// message that lacks RequestType, RequestGuid or Command; the other members may be absent.
        /// </summary>
        [DataMember(IsRequired = true, Name = "RequestType")]
        public string RequestType { get; set; }
        [DataMember(IsRequired = true, Name = "RequestGuid")]
        public string RequestGuid { get; set; }
        [DataMember(IsRequired = true, Name = "Command")]
        public string Command { get; set; }
        [DataMember(IsRequired = false, Name = "Key")]
        public string Key { get; set; }
        [DataMember(IsRequired = false, Name = "Data")]
        public string Data { get; set; }
        [DataMember]
        public List<CommandParameterDO> Parameters { get; set; }
    }
    [Serializable]
    [DataContract]
    public class ResponseDO
    {
        /// <summary>
        /// As in RequestDO, ID is not a data member, so the data-contract serializer leaves it out.
        /// </summary>
        public int ID { get; set; }
        [DataMember(IsRequired = true, Name = "RequestType")]
        public string RequestType { get; set; }
        [DataMember(IsRequired = true, Name = "RequestGuid")]
        public string RequestGuid { get; set; }
        [DataMember(IsRequired = true, Name = "Command")]
        public string Command { get; set; }
        [DataMember]
        public bool Error { get; set; }
        /// <summary>
        /// Declared as object, so the runtime type stored here must be one the serializer knows,
        /// such as a primitive or a declared known type, or serializing the response fails.
        /// </summary>
        [DataMember]
        public Object Data { get; set; }
        [DataMember]
        public Object DetailItem { get; set; }
    }
    /// <summary>
    /// Marked [Serializable] without [DataContract], so serializers that honor [Serializable] write
    /// every field, including the backing field of gridControlDO.
    /// </summary>
    [Serializable]
    public class UIControlDO
    {
        [DataMember]
        public string Title { get; set; }
        public GridControlDO gridControlDO{ get; set; }
    }
}
